// Stand-in for the UnityScript.Lang runtime: the JavaScript-style Array and the enumerator helper that translated code calls.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : CollectionBase
	{
		public Array() { }
		public int length { get { return Count; } }
		public object this[int index] { get { return InnerList[index]; } }
		public int push(object value) { InnerList.Add(value); return Count; }
		public int Push(object value) { return push(value); }
		public void clear() { InnerList.Clear(); }
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj)
		{
			var enumerable = obj as IEnumerable;
			return enumerable != null ? enumerable.GetEnumerator() : new object[] { obj }.GetEnumerator();
		}
	}
}
