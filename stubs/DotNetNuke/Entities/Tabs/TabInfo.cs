// Stand-in for the DotNetNuke host: the site's pages (table Tabs).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DotNetNuke.Data;

namespace DotNetNuke.Entities.Tabs
{
    public class TabInfo
    {
        public int TabID { get; set; }
        public string TabName { get; set; }
    }

    public class TabController
    {
        /// <summary>The portal's page of that name, or null.</summary>
        public TabInfo GetTabByName(string tabName, int portalId)
        {
            var rows = Db.Table("SELECT TabID, TabName FROM Tabs WHERE TabName = @p0 AND PortalID = @p1 AND NOT IsDeleted", tabName, portalId).Rows;
            return rows.Count == 0 ? null : new TabInfo { TabID = Convert.ToInt32(rows[0]["TabID"]), TabName = rows[0]["TabName"].ToString() };
        }

        /// <summary>The portal's pages but the excluded one; with includeNoneSpecified, first "&lt;None Specified&gt;" (TabID -1).</summary>
        public static List<TabInfo> GetPortalTabs(int portalId, int excludeTabId, bool includeNoneSpecified, bool includeHidden)
        {
            var tabs = Db.Table("SELECT TabID, TabName FROM Tabs WHERE PortalID = @p0 AND TabID <> @p1 AND (IsVisible OR @p2) AND NOT IsDeleted ORDER BY TabID",
                portalId, excludeTabId, includeHidden).AsEnumerable().Select(r => new TabInfo { TabID = (int)r["TabID"], TabName = (string)r["TabName"] }).ToList();
            if (includeNoneSpecified)
                tabs.Insert(0, new TabInfo { TabID = -1, TabName = "<None Specified>" });
            return tabs;
        }
    }
}
