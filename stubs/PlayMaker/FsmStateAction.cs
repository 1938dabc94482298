// Stand-in for PlayMaker's FsmStateAction (an action of an FSM state; Finish marks it done).
namespace HutongGames.PlayMaker
{
	public abstract class FsmStateAction
	{
		public Fsm Fsm { get; set; }
		public bool Finished { get; private set; }

		public virtual void Reset() { }
		public virtual void OnEnter() { }
		public void Finish() { Finished = true; }
	}
}
