// Stand-in for the DotNetNuke host: the site's pages (table Tabs).
namespace DotNetNuke.Entities.Tabs
{
    public class TabInfo
    {
        public int TabID { get; set; }
        public string TabName { get; set; }
    }

    public class TabController
    {
    }
}
