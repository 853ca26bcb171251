// Stand-in for the DotNetNuke host: the values that stand for "none".
using System;

namespace DotNetNuke.Common.Utilities
{
    public static class Null
    {
        public static DateTime NullDate { get { return DateTime.MinValue; } }
    }
}
