// Stand-in for the DotNetNuke host: a module's failure is shown in place of the module and written
// to the server's error output.
using System;
using System.Web;
using System.Web.UI;
using DotNetNuke.Entities.Modules;

namespace DotNetNuke.Services.Exceptions
{
    public static class Exceptions
    {
        public static void ProcessModuleLoadException(PortalModuleBase ctrl, Exception exc)
        {
            Console.Error.WriteLine(exc);
            ctrl.Controls.Add(new LiteralControl("<div class=\"dnnFormMessage dnnFormWarning\">Error: this module is currently unavailable. " +
                HttpUtility.HtmlEncode(exc.Message) + "</div>"));
        }
    }
}
