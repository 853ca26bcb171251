// Stand-in for the DotNetNuke host: page addresses. A page is Default.aspx?tabid=T; a module's other
// control is Default.aspx?tabid=T&ctl=KEY&mid=M.
using System.Web;

namespace DotNetNuke.Common
{
    public static class Globals
    {
        public static string NavigateURL(int tabId)
        {
            return NavigateURL(tabId, "");
        }

        public static string NavigateURL(int tabId, string controlKey, params string[] additionalParameters)
        {
            string url = VirtualPathUtility.ToAbsolute("~/Default.aspx") + "?tabid=" + tabId;
            if (!string.IsNullOrEmpty(controlKey))
                url += "&ctl=" + HttpUtility.UrlEncode(controlKey);
            foreach (string parameter in additionalParameters)
                url += "&" + parameter;
            return url;
        }
    }
}
