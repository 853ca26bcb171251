// Stand-in for the DotNetNuke host: namespaces that the modules import. Each holds the host type of
// that name that the modules use; those that only are imported hold no type of use.
namespace DotNetNuke.Entities.Profile { internal class ImportedOnly { } }
namespace DotNetNuke.Entities.Modules.Actions { internal class ImportedOnly { } }
namespace DotNetNuke.UI.Skins.Controls { internal class ImportedOnly { } }
namespace DotNetNuke.Services.FileSystem { internal class ImportedOnly { } }
namespace DotNetNuke.Common.Lists { internal class ImportedOnly { } }
namespace DotNetNuke.Security.Permissions { internal class ImportedOnly { } }
namespace DotNetNuke.Entities.Content { internal class ImportedOnly { } }
namespace DotNetNuke.UI.Utilities { internal class ImportedOnly { } }
namespace DotNetNuke.Framework.JavaScriptLibraries { internal class ImportedOnly { } }
