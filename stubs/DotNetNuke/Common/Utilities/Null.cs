// Stand-in for the DotNetNuke host: the values that stand for "none".
using System;

namespace DotNetNuke.Common.Utilities
{
    public static class Null
    {
        public static DateTime NullDate { get { return DateTime.MinValue; } }
        public static int NullInteger { get { return -1; } }
        public static string NullString { get { return ""; } }

        /// <summary>Whether the value is the one that stands for "none" of its type.</summary>
        public static bool IsNull(object value)
        {
            return value == null || (value is int && (int)value == NullInteger) || (value is DateTime && (DateTime)value == NullDate);
        }
    }
}
