// Stand-in for the Boo runtime's RuntimeServices (the operators decompiled UnityScript calls: +, in, unboxing).
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }

		public static bool op_Member(string lhs, string rhs) { return rhs.IndexOf(lhs, StringComparison.Ordinal) >= 0; }

		public static int UnboxInt32(object value) { return Convert.ToInt32(value); }
	}
}
