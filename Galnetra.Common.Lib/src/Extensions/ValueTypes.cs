/*
 * Converts between strings and yes/no values. "yes", "true" and "t" in any case, and exactly "1",
 * count as true, and every other string counts as false. A null string throws at ToLower.
 */
using System;

namespace Galnetra.Common.Lib.Extensions
{
    public static class ValueTypes
    {
        public static bool ToBool(this string str)
        {
            return str.ToLower() == "yes" || str.ToLower() == "true" || str == "1" || str.ToLower() == "t";
        }

        /// <summary>
        /// The same test as ToBool, returned as 1 or 0.
        /// </summary>
        public static int ToBit(this string str)
        {
            return Convert.ToInt32(str.ToLower() == "yes" || str.ToLower() == "true" || str == "1" || str.ToLower() == "t");
        }

        public static string ToYesNo(this bool arg)
        {
            if (arg == false)
                return "No";
            return "Yes";
        }

        public static string ToYesNo(this string arg)
        {
            if (!(arg.ToLower() == "yes" || arg.ToLower() == "true" || arg == "1" || arg.ToLower() == "t"))
                return "No";
            return "Yes";
        }
    }
}
