// Stand-in for the UnityScript runtime pieces the scripts use (UnityScript.Lang.Array and
// UnityBuiltins.parseInt); the package is not served.
using System.Collections;

namespace UnityScript.Lang
{
	/// <summary>A growable list: writing past the end extends it with nulls.</summary>
	public class Array : ArrayList
	{
		public Array() { }
		public Array(IEnumerable items) { foreach (object item in items) Add(item); }

		public static implicit operator Array(System.Array items) { return new Array(items); }

		public override object this[int index]
		{
			get { return base[index]; }
			set
			{
				while (Count <= index) Add(null);
				base[index] = value;
			}
		}

		public int length { get { return Count; } }

		public void push(object item) { Add(item); }

		public System.Array ToBuiltin(System.Type type) { return ToArray(type); }
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) { return int.Parse(value); }
	}
}
