using System;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>Conversions of form, setting and data values that may be missing.</summary>
    public static class ValvilioTools
    {
        /// <summary>The value as a whole number; 0 when it is missing or isn't one.</summary>
        public static int ConvertToInteger(object value)
        {
            return ConvertToInteger(value, 0);
        }

        /// <summary>The value as a whole number; the default when it is missing or isn't one.</summary>
        public static int ConvertToInteger(object value, int defaultValue)
        {
            int result;
            return value == null || value == DBNull.Value || !int.TryParse(value.ToString(), out result) ? defaultValue : result;
        }

        /// <summary>The value as a boolean; false when it is missing or isn't one.</summary>
        public static bool ConvertToBoolean(object value)
        {
            bool result;
            return value != null && bool.TryParse(value.ToString(), out result) && result;
        }

        /// <summary>The value's text; "" when it is missing.</summary>
        public static string ConvertToString(object value)
        {
            return value == null ? "" : value.ToString();
        }

        /// <summary>The value as a date; DateTime.MinValue when it is missing or isn't one.</summary>
        public static DateTime ConvertToDateTime(object value)
        {
            DateTime result;
            return value is DateTime ? (DateTime)value : value == null || !DateTime.TryParse(value.ToString(), out result) ? DateTime.MinValue : result;
        }
    }
}
