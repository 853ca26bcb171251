// Stand-in for the DotNetNuke host: one module placed on a page (a row of TabModules with its Modules row).
namespace DotNetNuke.Entities.Modules
{
    public class ModuleInfo
    {
        public int ModuleID { get; set; }
        public int TabID { get; set; }
        public int TabModuleID { get; set; }
        public int PortalID { get; set; }
        public string ModuleName { get; set; }
        public bool IsDeleted { get; set; }
    }
}
