// Small working replacement for the maker's Java-style types, which can't be had: only the members the game calls.
namespace java.util
{
	public class Vector
	{
		private System.Collections.Generic.List<object> list_ = new System.Collections.Generic.List<object>();

		public int Size()
		{
			return list_.Count;
		}

		public object ElementAt(int index)
		{
			return list_[index];
		}

		public object FirstElement()
		{
			return list_[0];
		}

		public void AddElement(object obj)
		{
			list_.Add(obj);
		}

		public bool RemoveElement(object obj)
		{
			return list_.Remove(obj);
		}

		public void RemoveElementAt(int index)
		{
			list_.RemoveAt(index);
		}

		public void RemoveAllElements()
		{
			list_.Clear();
		}
	}
}

namespace java.lang
{
	public class JInteger
	{
		private int value_;

		public JInteger(int value)
		{
			value_ = value;
		}

		public int IntValue()
		{
			return value_;
		}
	}

	public class JString
	{
		public static string ValueOf(int value)
		{
			return value.ToString();
		}
	}
}
