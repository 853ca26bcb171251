// Stand-in for the DotNetNuke host: the settings of the portal a request is for.
using DotNetNuke.Entities.Tabs;

namespace DotNetNuke.Entities.Portals
{
    public class PortalSettings
    {
        public int PortalId { get; set; }
        /// <summary>The page being shown.</summary>
        public TabInfo ActiveTab { get; set; }
        /// <summary>The pages to sign in on and to start from; none here (Null.NullInteger): sign-in is Default.aspx?ctl=Login.</summary>
        public int LoginTabId { get; set; } = -1;
        public int HomeTabId { get; set; } = -1;
        /// <summary>The address of the portal's files, ending in "/".</summary>
        public string HomeDirectory { get; set; }
    }
}
