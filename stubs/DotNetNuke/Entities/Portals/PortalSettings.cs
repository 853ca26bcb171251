// Stand-in for the DotNetNuke host: the settings of the portal a request is for.
namespace DotNetNuke.Entities.Portals
{
    public class PortalSettings
    {
        public int PortalId { get; set; }
    }
}
