// Stand-in for PlayMaker's ActionHelpers (finds an object's FSM by name).
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public static class ActionHelpers
	{
		public static PlayMakerFSM GetGameObjectFsm(GameObject go, string fsmName)
		{
			foreach (PlayMakerFSM fsm in go.GetComponents<PlayMakerFSM>())
				if (fsm.FsmName == fsmName) return fsm;
			return null;
		}
	}
}
