// Stand-in for PlayMaker's PlayMakerFSM component (holds one named Fsm).
using UnityEngine;
using HutongGames.PlayMaker;

public class PlayMakerFSM : MonoBehaviour
{
	public string FsmName = "FSM";
	Fsm fsm;

	public Fsm Fsm
	{
		get
		{
			if (fsm == null) fsm = new Fsm { GameObject = gameObject };
			return fsm;
		}
	}

	public FsmVariables FsmVariables { get { return Fsm.Variables; } }
}
