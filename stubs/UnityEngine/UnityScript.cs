// Stands in for Unity's UnityScript runtime (UnityScript.Lang and Boo.Lang), which no registry serves.
using System;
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

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object Coerce(object value, Type toType) =>
            value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
    }
}
