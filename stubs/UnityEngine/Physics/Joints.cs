// Stand-in for Unity's joints (HingeJoint, ConfigurableJoint) and their settings (spring, motor, limit); values are kept, nothing is simulated.
using System;

namespace UnityEngine
{
	public struct JointSpring
	{
		public float spring, damper, targetPosition;
	}

	public struct JointMotor
	{
		public float targetVelocity, force;
	}

	public struct SoftJointLimit
	{
		public float limit;
	}

	public enum ConfigurableJointMotion { Locked = 0, Limited = 1, Free = 2 }

	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor, axis = Vector3.right;
	}

	public class HingeJoint : Joint
	{
		public bool useSpring, useMotor;
		public JointSpring spring;
		public JointMotor motor;
	}

	public class ConfigurableJoint : Joint
	{
		public ConfigurableJointMotion xMotion;
		public SoftJointLimit linearLimit;
	}
}
