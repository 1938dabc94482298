// Stand-in for PlayMaker's variable types (FsmFloat, FsmBool, FsmString, FsmGameObject, FsmObject, FsmOwnerDefault, FsmEvent).
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public abstract class NamedVariable { public string Name; }

	/// <summary>
	/// There is no implicit conversion from float here, unlike PlayMaker's FsmFloat.
	/// </summary>
	public class FsmFloat : NamedVariable { public float Value; }

	public class FsmBool : NamedVariable
	{
		public bool Value;
		public static implicit operator FsmBool(bool value) { return new FsmBool { Value = value }; }
	}

	public class FsmString : NamedVariable
	{
		public string Value;
		public static implicit operator FsmString(string value) { return new FsmString { Value = value }; }
	}

	public class FsmGameObject : NamedVariable { public GameObject Value; }

	public class FsmObject : NamedVariable { public Object Value; }

	public class FsmOwnerDefault { public FsmGameObject GameObject; }

	public class FsmEvent
	{
		public string Name;
		public FsmEvent(string name) { Name = name; }
	}
}
