// Stand-in for Boo.Lang.Runtime.RuntimeServices: the conversions and string concatenation the converted scripts call.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>
        /// Only IConvertible-to-IConvertible conversions are made here and any other value comes
        /// back unchanged, where Boo's Coerce also tries a type's conversion operators.
        /// </summary>
        public static object Coerce(object value, Type toType)
        {
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(toType)) return Convert.ChangeType(value, toType);
            return value;
        }

        public static int UnboxInt32(object value)
        {
            return Convert.ToInt32(value);
        }

        public static string op_Addition(string a, string b)
        {
            return a + b;
        }
    }
}
