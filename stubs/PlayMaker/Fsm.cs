// Stand-in for PlayMaker's Fsm (named variables and events; there is no state graph, so an event is recorded, not followed).
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public class Fsm
	{
		public GameObject GameObject;
		public readonly FsmVariables Variables = new FsmVariables();
		public string LastEvent;

		public void Event(string eventName) { LastEvent = eventName; }
		public void Event(FsmEvent fsmEvent) { if (fsmEvent != null) Event(fsmEvent.Name); }

		public FsmGameObject GetFsmGameObject(string name) { return Variables.GetFsmGameObject(name); }
		public FsmFloat GetFsmFloat(string name) { return Variables.GetFsmFloat(name); }

		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
		{
			if (ownerDefault == null || ownerDefault.GameObject == null) return GameObject;
			return ownerDefault.GameObject.Value;
		}
	}
}
