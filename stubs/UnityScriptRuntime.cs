// Stand-in for the UnityScript runtime that Unity ships (Boo.Lang and UnityScript.Lang): only the
// helpers the converted scripts call. See README.md and ../shared/HOST.md.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // UnityScript's "+" where one side is a string: both sides joined as text.
        public static string op_Addition(object left, object right) => string.Concat(left, right);

        public static object Coerce(object value, Type toType) =>
            value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
    }
}

namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(Array a) => a.Length;
    }
}
