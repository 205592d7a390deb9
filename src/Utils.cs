using UnityEngine;
using System;

/// <summary>
/// Short forms the games use for their objects: showing, moving, tweening, picking and null checks.
/// </summary>
public class Utils
{
	// A destroyed engine object counts as null, as the engine's own comparison has it.
	public static bool IsNull(UnityEngine.Object _object) { return _object == null; }
	public static bool IsNull(object _object) { return _object == null; }
	public static bool IsNotNull(UnityEngine.Object _object) { return _object != null; }
	public static bool IsNotNull(object _object) { return _object != null; }

	public static void Enable(GameObject _object) { _object.SetActive(true); }
	public static void Disable(GameObject _object) { _object.SetActive(false); }

	// Hiding keeps the object active and only stops drawing it.
	public static void Show(GameObject _object) { _object.renderer.enabled = true; }
	public static void Hide(GameObject _object) { _object.renderer.enabled = false; }

	public static Vector3 GetPosition(GameObject _object) { return _object.transform.position; }
	public static void SetPosition(GameObject _object, Vector3 _position) { _object.transform.position = _position; }
	public static Vector3 GetLocalPosition(GameObject _object) { return _object.transform.localPosition; }
	public static void SetLocalPosition(GameObject _object, Vector3 _position) { _object.transform.localPosition = _position; }
	public static void SetLocalScale(GameObject _object, Vector3 _scale) { _object.transform.localScale = _scale; }
	public static void SetParent(GameObject _object, GameObject _parent) { _object.transform.parent = _parent.transform; }

	// The colour's red, green and blue; the alpha the object has stays.
	public static void SetRGBColor(GameObject _object, Color _color)
	{
		_color.a = _object.renderer.material.color.a;
		_object.renderer.material.color = _color;
	}

	public static void SetTexture(GameObject _object, Texture _texture) { _object.renderer.material.mainTexture = _texture; }

	// Tweens to the local position, then sends the oncomplete message to the target.
	public static void Move(GameObject _object, Vector3 _position, float _time, string _oncomplete, GameObject _oncompleteTarget)
	{
		iTween.MoveTo(_object, iTween.Hash("position", _position, "time", _time, "islocal", true, "oncomplete", _oncomplete, "oncompletetarget", _oncompleteTarget));
	}

	public static void Scale(GameObject _object, Vector3 _scale, float _time, string _oncomplete, GameObject _oncompleteTarget)
	{
		iTween.ScaleTo(_object, iTween.Hash("scale", _scale, "time", _time, "oncomplete", _oncomplete, "oncompletetarget", _oncompleteTarget));
	}

	// Stops the object's tweens and its particles.
	public static void Stop(GameObject _object)
	{
		iTween.Stop(_object);
		if (_object.particleSystem != null) _object.particleSystem.Stop();
	}

	public static GameObject PickObject(Vector2 _screenPosition) { return SampleBase.PickObject(_screenPosition); }
	public static Vector3 GetWorldPos(Vector2 _screenPosition) { return SampleBase.GetWorldPos(_screenPosition); }

	// A selection is valid when something was picked and it has the name.
	public static bool IsSelectionValid(GameObject _object, string _name) { return _object != null && _object.name.Equals(_name); }

	public static void PrintException(Exception _exception) { Debug.LogException(_exception); }
}
