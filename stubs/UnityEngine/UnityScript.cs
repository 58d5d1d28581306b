// Stands in for Unity's UnityScript runtime (UnityScript.Lang), which no registry serves.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items;
        public Array(params object[] values) { items = new List<object>(values); }
        public object this[int index] => items[index];
    }
}
