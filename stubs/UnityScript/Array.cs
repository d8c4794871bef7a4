// Stand-in for UnityScript.Lang.Array: a growable list of objects.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        private readonly List<object> items = new List<object>();

        public Array()
        {
        }

        public Array(params object[] elements)
        {
            items.AddRange(elements);
        }

        public int length { get { return items.Count; } }

        public object this[int i]
        {
            get { return items[i]; }
            set
            {
                while (items.Count <= i) items.Add(null);
                items[i] = value;
            }
        }

        public void Add(object value)
        {
            items.Add(value);
        }

        public int Push(object value)
        {
            items.Add(value);
            return items.Count;
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
