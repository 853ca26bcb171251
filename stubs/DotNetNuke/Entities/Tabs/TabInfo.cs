// Stand-in for the DotNetNuke host: the site's pages (table Tabs).
using System;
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
    }
}
