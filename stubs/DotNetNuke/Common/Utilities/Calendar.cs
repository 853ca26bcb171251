// Stand-in for the DotNetNuke host: the popup date chooser of a text box.
using System.Globalization;
using System.Web.UI.WebControls;

namespace DotNetNuke.Common.Utilities
{
    public static class Calendar
    {
        /// <summary>The client script that asks for a date (in the culture's short date form) and writes it
        /// into the text box.</summary>
        public static string InvokePopupCal(TextBox field)
        {
            string format = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            return "var f=document.getElementById('" + field.ClientID + "'),d=prompt('Date (" + format + ")',f.value);" +
                "if(d!=null)f.value=d;return false;";
        }
    }
}
