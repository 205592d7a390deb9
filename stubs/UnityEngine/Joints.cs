// Stand-in for the engine (UnityEngine): joints and rigidbody constraints, kept as set (nothing is
// simulated).
using System;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

	public partial class Rigidbody
	{
		public RigidbodyConstraints constraints;
	}

	public struct SoftJointLimit
	{
		public float limit, spring, damper, bounciness;
	}

	public partial class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor, axis = Vector3.right;
	}

	public partial class CharacterJoint : Joint
	{
		public Vector3 swingAxis = Vector3.up;
		public SoftJointLimit lowTwistLimit, highTwistLimit, swing1Limit, swing2Limit;
	}
}
