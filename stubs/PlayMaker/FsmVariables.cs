// Stand-in for PlayMaker's FsmVariables (an FSM's named variables; a name not yet declared is created on first use).
using System.Collections.Generic;

namespace HutongGames.PlayMaker
{
	public class FsmVariables
	{
		readonly Dictionary<string, NamedVariable> variables = new Dictionary<string, NamedVariable>();

		T Get<T>(string name) where T : NamedVariable, new()
		{
			NamedVariable v;
			if (!variables.TryGetValue(name, out v)) variables[name] = v = new T { Name = name };
			return (T)v;
		}

		public FsmGameObject GetFsmGameObject(string name) { return Get<FsmGameObject>(name); }
		public FsmFloat GetFsmFloat(string name) { return Get<FsmFloat>(name); }
		public FsmObject GetFsmObject(string name) { return Get<FsmObject>(name); }
		public FsmBool GetFsmBool(string name) { return Get<FsmBool>(name); }
	}
}
