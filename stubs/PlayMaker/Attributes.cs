// Stand-in for PlayMaker's action attributes (ActionCategory, RequiredField, CheckForComponent) and the ActionCategory enum; [Tooltip] binds to UnityEngine's.
using System;

namespace HutongGames.PlayMaker
{
	public enum ActionCategory { Animation }

	public sealed class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(string category) { }
		public ActionCategoryAttribute(ActionCategory category) { }
	}

	public sealed class RequiredFieldAttribute : Attribute { }

	public sealed class CheckForComponentAttribute : Attribute { public CheckForComponentAttribute(Type type) { } }
}
