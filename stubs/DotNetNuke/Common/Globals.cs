// Stand-in for the DotNetNuke host: page addresses. A page is Default.aspx?tabid=T; a module's other
// control is Default.aspx?tabid=T&ctl=KEY&mid=M.
using System;
using System.Collections;
using System.Data;
using System.Web;
using DotNetNuke.Data;
using DotNetNuke.Entities.Tabs;

namespace DotNetNuke.Common
{
    public static class Globals
    {
        /// <summary>The portal's pages; with includeNoneSpecified, first an entry "&lt;None Specified&gt;" whose
        /// TabID is that text, which is what the modules take for "no page chosen".</summary>
        public static ArrayList GetPortalTabs(int portalId, bool includeNoneSpecified, bool includeHidden, bool includeDeleted, bool includeURL,
            bool checkViewPermission)
        {
            var tabs = new ArrayList();
            if (includeNoneSpecified)
                tabs.Add(new { TabID = "<None Specified>", TabName = "<None Specified>" });
            foreach (DataRow row in Db.Table("SELECT TabID, TabName FROM Tabs WHERE PortalID = @p0 AND (IsVisible OR @p1) AND (NOT IsDeleted OR @p2) " +
                "ORDER BY TabID", portalId, includeHidden, includeDeleted).Rows)
                tabs.Add(new TabInfo { TabID = Convert.ToInt32(row["TabID"]), TabName = row["TabName"].ToString() });
            return tabs;
        }

        /// <summary>The control of that key on the current page.</summary>
        public static string NavigateURL(string controlKey)
        {
            int tabId;
            int.TryParse(HttpContext.Current.Request.QueryString["tabid"], out tabId);
            return NavigateURL(tabId, controlKey);
        }

        public static string NavigateURL(int tabId)
        {
            return NavigateURL(tabId, "");
        }

        /// <summary>The page's address; each further parameter "key=value", or a key and its value as two
        /// parameters (as DNN's page addresses pair them).</summary>
        public static string NavigateURL(int tabId, string controlKey, params string[] additionalParameters)
        {
            string url = VirtualPathUtility.ToAbsolute("~/Default.aspx") + "?tabid=" + tabId;
            if (!string.IsNullOrEmpty(controlKey))
                url += "&ctl=" + HttpUtility.UrlEncode(controlKey);
            for (int i = 0; i < additionalParameters.Length; i++)
            {
                string parameter = additionalParameters[i];
                if (!parameter.Contains("=") && i + 1 < additionalParameters.Length && !additionalParameters[i + 1].Contains("="))
                    parameter += "=" + HttpUtility.UrlEncode(additionalParameters[++i]);
                url += "&" + parameter;
            }
            return url;
        }
    }
}
