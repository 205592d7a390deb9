// Stand-in for the FingerGestures touch-gesture package, written from its callers: the events and
// delegate types the scripts use, and a recogniser that turns the one finger the Player drives
// (Input's touch) into down, move, up, tap, long-press and drag events.
using UnityEngine;

public class FingerGestures
{
	public delegate void FingerDownEventHandler (int fingerIndex, Vector2 fingerPos);
	public delegate void FingerUpEventHandler (int fingerIndex, Vector2 fingerPos, float timeHeldDown);
	public delegate void FingerMoveEventHandler (int fingerIndex, Vector2 fingerPos);
	public delegate void FingerTapEventHandler (int fingerIndex, Vector2 fingerPos, int tapCount);
	public delegate void FingerLongPressEventHandler (int fingerIndex, Vector2 fingerPos);
	public delegate void FingerDragBeginEventHandler (int fingerIndex, Vector2 fingerPos, Vector2 startPos);
	public delegate void FingerDragMoveEventHandler (int fingerIndex, Vector2 fingerPos, Vector2 delta);
	public delegate void FingerDragEndEventHandler (int fingerIndex, Vector2 fingerPos);
	public delegate void TapEventHandler (Vector2 fingerPos, int tapCount);

	public static event FingerDownEventHandler OnFingerDown;
	public static event FingerUpEventHandler OnFingerUp;
	public static event FingerMoveEventHandler OnFingerMove;
	public static event FingerTapEventHandler OnFingerTap;
	public static event FingerLongPressEventHandler OnFingerLongPress;
	public static event FingerDragBeginEventHandler OnFingerDragBegin;
	public static event FingerDragMoveEventHandler OnFingerDragMove;
	public static event FingerDragEndEventHandler OnFingerDragEnd;
	public static event TapEventHandler OnTap;

	public class LongPressSettings { public float Duration = 1f; }
	public class FingerSettings { public LongPressSettings LongPress = new LongPressSettings (); }
	public class DefaultSettings { public FingerSettings[] Fingers = { new FingerSettings () }; }
	public static DefaultSettings Defaults = new DefaultSettings ();

	/// <summary>How far, in pixels, a finger moves before a press becomes a drag.</summary>
	public const float DragThreshold = 5f;

	static bool down, dragging, longPressed;
	static Vector2 startPos, lastPos;
	static float downTime;

	/// <summary>Hooks the recogniser into the engine's frame; the Player calls it once.</summary>
	public static void Install ()
	{
		EngineHost.BeforeFrame -= Recognise;
		EngineHost.BeforeFrame += Recognise;
		Clear ();
	}

	/// <summary>Drops every handler and the finger's state, as a new run of the app starts.</summary>
	public static void Clear ()
	{
		OnFingerDown = null; OnFingerUp = null; OnFingerMove = null; OnFingerTap = null; OnFingerLongPress = null;
		OnFingerDragBegin = null; OnFingerDragMove = null; OnFingerDragEnd = null; OnTap = null;
		Defaults = new DefaultSettings ();
		down = dragging = longPressed = false;
	}

	static void Recognise ()
	{
		bool pressed = Input.GetMouseButton (0);
		Vector2 pos = Input.mousePosition;
		if (pressed && !down) {
			down = true; dragging = false; longPressed = false;
			startPos = lastPos = pos; downTime = Time.time;
			if (OnFingerDown != null) OnFingerDown (0, pos);
			return;
		}
		if (!down) return;
		if (pos != lastPos) {
			Vector2 delta = pos - lastPos;
			lastPos = pos;
			if (OnFingerMove != null) OnFingerMove (0, pos);
			if (!dragging && !longPressed && Vector2.Distance (pos, startPos) > DragThreshold) {
				dragging = true;
				if (OnFingerDragBegin != null) OnFingerDragBegin (0, pos, startPos);
			} else if (dragging && OnFingerDragMove != null) OnFingerDragMove (0, pos, delta);
		}
		float held = Time.time - downTime;
		if (pressed && !dragging && !longPressed && held >= Defaults.Fingers [0].LongPress.Duration) {
			longPressed = true;
			if (OnFingerLongPress != null) OnFingerLongPress (0, pos);
		}
		if (!pressed) {
			down = false;
			if (OnFingerUp != null) OnFingerUp (0, pos, held);
			if (dragging) { if (OnFingerDragEnd != null) OnFingerDragEnd (0, pos); }
			else if (!longPressed) {
				if (OnFingerTap != null) OnFingerTap (0, pos, 1);
				if (OnTap != null) OnTap (pos, 1);
			}
		}
	}
}
