// Stand-in for UnityScript's runtime Array (UnityScript.Lang.Array: a growable list of objects).
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public int length { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }

		public void Add(object value) { items.Add(value); }
		public int Push(object value) { items.Add(value); return items.Count; }

		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}
}
