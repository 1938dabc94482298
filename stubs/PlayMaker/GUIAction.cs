// Stand-in for PlayMaker's GUIAction (base of GUI actions).
namespace HutongGames.PlayMaker.Actions
{
	public abstract class GUIAction : FsmStateAction { }
}
