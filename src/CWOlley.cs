using UnityEngine;
using System.Collections;

/// <summary>
/// Olley, the character beside the tracing: plays his hat, bow, blink and no animations on the
/// model's Animation, each for its clip's length before he stands idle again, and shows his idle
/// or teeth frame.
/// </summary>
public class CWOlley : MonoBehaviour
{
	public CWOlleyStates animationState = CWOlleyStates.CWOlleyIdle;
	public Texture idleFrame;
	public Texture teethFrame;

	public void playhatAnimation() { playAnimation("OlleyHat", CWOlleyStates.CWOlleyHatSpin); }
	public void playBowAnimation() { playAnimation("OlleyBow", CWOlleyStates.CWOlleyBowAdjust); }
	public void playBlinkAnimation() { playAnimation("OlleyBlink", CWOlleyStates.CWOlleyBlink); }
	public void playNoAnimation() { playAnimation("OlleyNo", CWOlleyStates.CWOlleyNo); }

	void playAnimation(string animationName, CWOlleyStates state)
	{
		animationState = state;
		animation.Play(animationName);
		CancelInvoke("setIdleFrame");
		Invoke("setIdleFrame", animation[animationName].length);
	}

	public void setIdleFrame()
	{
		CancelInvoke("setIdleFrame");
		animation.Stop();
		renderer.material.mainTexture = idleFrame;
		animationState = CWOlleyStates.CWOlleyIdle;
	}

	public void setTeethFrame()
	{
		renderer.material.mainTexture = teethFrame;
	}
}
