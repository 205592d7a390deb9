// Stand-in for the engine (UnityEngine): the transform hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		internal Vector3 lp = Vector3.zero;
		internal Quaternion lr = Quaternion.identity;
		internal Vector3 ls = Vector3.one;

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler (value); } }

		public Vector3 position {
			get { return parentTransform == null ? lp : parentTransform.TransformPoint (lp); }
			set { lp = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}
		public Quaternion rotation {
			get { return parentTransform == null ? lr : parentTransform.rotation * lr; }
			set { lr = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		/// <summary>
		/// Multiplies the scales component by component and ignores rotation, so under a rotated,
		/// non-uniformly scaled parent the result differs from Unity, whose lossyScale takes that
		/// rotation into account.
		/// </summary>
		public Vector3 lossyScale { get { return parentTransform == null ? ls : Vector3.Scale (parentTransform.lossyScale, ls); } }

		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform parent { get { return parentTransform; } set { SetParent (value, true); } }
		public Transform root { get { Transform t = this; while (t.parentTransform != null) t = t.parentTransform; return t; } }
		public int childCount { get { return children.Count; } }

		public void SetParent (Transform p) { SetParent (p, true); }
		public void SetParent (Transform p, bool worldPositionStays)
		{
			Vector3 wp = position; Quaternion wr = rotation; Vector3 wsc = lossyScale;
			if (parentTransform != null) parentTransform.children.Remove (this);
			parentTransform = p;
			if (p != null) p.children.Add (this);
			if (worldPositionStays) {
				position = wp;
				rotation = wr;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				ls = new Vector3 (Div (wsc.x, ps.x), Div (wsc.y, ps.y), Div (wsc.z, ps.z));
			}
		}
		static float Div (float a, float b) { return b == 0 ? a : a / b; }

		public Vector3 TransformPoint (Vector3 v)
		{
			Vector3 p = lp + lr * Vector3.Scale (ls, v);
			return parentTransform == null ? p : parentTransform.TransformPoint (p);
		}
		public Vector3 TransformPoint (float x, float y, float z) { return TransformPoint (new Vector3 (x, y, z)); }
		public Vector3 InverseTransformPoint (Vector3 v)
		{
			Vector3 p = parentTransform == null ? v : parentTransform.InverseTransformPoint (v);
			p = Quaternion.Inverse (lr) * (p - lp);
			return new Vector3 (Div (p.x, ls.x), Div (p.y, ls.y), Div (p.z, ls.z));
		}
		public Vector3 TransformDirection (Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection (Vector3 d) { return Quaternion.Inverse (rotation) * d; }

		public void Translate (Vector3 t) { Translate (t, Space.Self); }
		public void Translate (Vector3 t, Space relativeTo) { position += relativeTo == Space.World ? t : TransformDirection (t); }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z), Space.Self); }
		public void Translate (float x, float y, float z, Space relativeTo) { Translate (new Vector3 (x, y, z), relativeTo); }
		public void Translate (Vector3 t, Transform relativeTo) { position += relativeTo == null ? t : relativeTo.TransformDirection (t); }
		public void Rotate (Vector3 eulers) { Rotate (eulers, Space.Self); }
		public void Rotate (Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler (eulers);
			if (relativeTo == Space.Self) lr = lr * q;
			else rotation = q * rotation;
		}
		public void Rotate (float x, float y, float z) { Rotate (new Vector3 (x, y, z), Space.Self); }
		public void Rotate (float x, float y, float z, Space relativeTo) { Rotate (new Vector3 (x, y, z), relativeTo); }
		public void Rotate (Vector3 axis, float angle) { Rotate (axis, angle, Space.Self); }
		public void Rotate (Vector3 axis, float angle, Space relativeTo)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			if (relativeTo == Space.Self) lr = lr * q;
			else rotation = q * rotation;
		}
		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt (Vector3 target)
		{
			Vector3 d = (target - position).normalized;
			float yaw = Mathf.Atan2 (d.x, d.z) * Mathf.Rad2Deg, pitch = -Mathf.Asin (Mathf.Clamp (d.y, -1f, 1f)) * Mathf.Rad2Deg;
			rotation = Quaternion.Euler (pitch, yaw, 0);
		}
		public void LookAt (Transform target) { LookAt (target.position); }

		public Transform Find (string name)
		{
			Transform t = this;
			foreach (string part in name.Split ('/')) {
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild (string name) { return Find (name); }
		public Transform GetChild (int index) { return children [index]; }
		public int GetChildCount () { return children.Count; }
		public bool IsChildOf (Transform p) { for (Transform t = this; t != null; t = t.parentTransform) if (t == p) return true; return false; }
		public void DetachChildren () { foreach (Transform c in new List<Transform> (children)) c.SetParent (null, true); }
		/// <summary>
		/// A root always reports 0 here, whereas Unity returns its index among the scene's root
		/// objects.
		/// </summary>
		public int GetSiblingIndex () { return parentTransform == null ? 0 : parentTransform.children.IndexOf (this); }
		/// <summary>
		/// Does nothing for a root, whereas Unity would move it within the scene's root order, and
		/// SetAsFirstSibling below behaves the same way.
		/// </summary>
		public void SetAsLastSibling () { if (parentTransform != null) { parentTransform.children.Remove (this); parentTransform.children.Add (this); } }
		public void SetAsFirstSibling () { if (parentTransform != null) { parentTransform.children.Remove (this); parentTransform.children.Insert (0, this); } }
		public IEnumerator GetEnumerator () { return new List<Transform> (children).GetEnumerator (); }

		// Self first, then depth first, as GetComponentsInChildren walks.
		internal IEnumerable<Transform> SelfAndDescendants ()
		{
			yield return this;
			foreach (Transform c in new List<Transform> (children))
				foreach (Transform d in c.SelfAndDescendants ()) yield return d;
		}
	}
}
