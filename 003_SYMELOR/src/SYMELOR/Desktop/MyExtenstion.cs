/*
 * Dictionary lookups that return a fallback instead of throwing on a missing key. A call with only
 * a key binds to the first overload and returns "??"; passing a third argument selects the second
 * overload, which returns that value.
 */
using System.Collections.Generic;

namespace SYMELOR.Desktop
{
    static class MyExtenstion
    {
        public static string GetX(this Dictionary<string, string> dic, string key)
        {
            if (dic.TryGetValue(key, out string value))
            { return value; }
            else
            {
                return "??";
            }
        }
        public static string GetX(this Dictionary<string, string> dic, string key, string defaultValue = null)
        {
            if (dic.TryGetValue(key, out string value))
            { return value; }
            else
            {
                return defaultValue;
            }
        }
    }
}
