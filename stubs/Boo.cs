// Stand-in for the Boo runtime pieces the scripts use (Boo.Lang.Hash and
// Boo.Lang.Runtime.RuntimeServices); Boo.Lang is not served.
using System;
using System.Collections;

namespace Boo.Lang
{
	public class Hash : Hashtable
	{
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>The value itself when it already is of the type (or null), else converted.</summary>
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, toType);
		}

		public static bool EqualityOperator(object lhs, object rhs) { return Equals(lhs, rhs); }

		/// <summary>The "+" of a string and another value: their text joined.</summary>
		public static string op_Addition(object lhs, object rhs) { return string.Concat(lhs, rhs); }
	}
}
