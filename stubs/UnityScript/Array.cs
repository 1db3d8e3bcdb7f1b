// Working replacement for the UnityScript/Boo runtime library (not Unity's code): UnityScript's growable Array.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		private readonly List<object> items = new List<object>();

		public Array(params object[] values)
		{
			if (values != null)
			{
				items.AddRange(values);
			}
		}

		public int length
		{
			get { return items.Count; }
		}

		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (index >= items.Count)
				{
					items.Add(null);
				}
				items[index] = value;
			}
		}

		public int Push(object value)
		{
			items.Add(value);
			return items.Count;
		}

		public object Shift()
		{
			if (items.Count == 0)
			{
				return null;
			}
			object first = items[0];
			items.RemoveAt(0);
			return first;
		}

		public string join(string separator)
		{
			return string.Join(separator, items);
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		public override string ToString()
		{
			return join(",");
		}

		public static implicit operator Array(System.Array values)
		{
			if (values == null)
			{
				return null;
			}
			Array result = new Array();
			foreach (object value in values)
			{
				result.items.Add(value);
			}
			return result;
		}
	}
}
