// Stand-in for Mixamo's AnimationStateMachine (no animation graph: keeps the state, weights and parameters; a change of state asks the transition handler).
using System.Collections.Generic;
using UnityEngine;

public class AnimationStateMachine : MonoBehaviour
{
	public class Values
	{
		readonly Dictionary<string, float> values = new Dictionary<string, float>();
		public float this[string name]
		{
			get { float v; return values.TryGetValue(name, out v) ? v : 0f; }
			set { values[name] = value; }
		}
	}

	public class StateGraph { public readonly Values ControlParams = new Values(); }

	// No clip moves the root here, so the result carries no motion.
	public class RootMotionResult { }

	public readonly StateGraph Graph = new StateGraph();
	public readonly Values ControlWeights = new Values();
	Mixamo.TransitionHandler handler;
	string current = "idle";

	public void SetTransitionHandler(Mixamo.TransitionHandler transitionHandler) { handler = transitionHandler; }

	public void ChangeState(string state)
	{
		if (state == current) return;
		if (handler == null || handler.CanTransitionTo(string.Empty, current, state)) current = state;
	}

	public string GetCurrentState() { return current; }
	public string GetCurrentDestinationState() { return current; }
	public RootMotionResult GetRootMotion() { return new RootMotionResult(); }
}
