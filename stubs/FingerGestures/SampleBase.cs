// Stand-in for the FingerGestures samples' base class, written from its callers: picking the
// object under a screen point and turning a screen point into a world point.
using UnityEngine;

public class SampleBase : MonoBehaviour
{
	/// <summary>The object whose 3D collider, else 2D collider, is under the screen point.</summary>
	public static GameObject PickObject (Vector2 screenPos)
	{
		Ray ray = Camera.main.ScreenPointToRay (screenPos);
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit)) return hit.collider.gameObject;
		RaycastHit2D hit2 = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (screenPos), Vector2.zero);
		return hit2.collider != null ? hit2.collider.gameObject : null;
	}

	/// <summary>The world point under the screen point, on the plane z = 0.</summary>
	public static Vector3 GetWorldPos (Vector2 screenPos)
	{
		Ray ray = Camera.main.ScreenPointToRay (screenPos);
		float t = Mathf.Abs (ray.direction.z) < 1e-6f ? 0f : -ray.origin.z / ray.direction.z;
		return ray.GetPoint (t);
	}
}
