// Stand-in for the DotNetNuke host: the page behind Website/Default.aspx.
//   Default.aspx?tabid=T                  every module placed on page T, each from its view control
//   Default.aspx?tabid=T&ctl=KEY&mid=M    only module M, from its control registered under KEY;
//                                         KEY "Settings" hosts its settings control with an Update button
// Controls are registered in the table ModuleControls (module name, control key, .ascx path).
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Common;
using DotNetNuke.Data;
using DotNetNuke.Entities.Modules;

namespace DotNetNuke.Framework
{
    public class CDefault : Page
    {
    }

    public class DefaultPage : CDefault
    {
        protected PlaceHolder Menu;
        protected PlaceHolder ContentPane;
        ModuleSettingsBase _settingsControl;
        int _tabId;

        static string ControlSrc(string moduleName, string controlKey)
        {
            var rows = Db.Table("SELECT ControlSrc FROM ModuleControls WHERE ModuleName = @p0 AND ControlKey = @p1",
                moduleName, controlKey ?? "").Rows;
            return rows.Count == 0 ? null : "~/" + rows[0]["ControlSrc"];
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            foreach (DataRow tab in Db.Table("SELECT TabID, TabName FROM Tabs WHERE IsVisible AND NOT IsDeleted ORDER BY TabID").Rows)
                Menu.Controls.Add(new HyperLink { Text = tab["TabName"].ToString(), NavigateUrl = Globals.NavigateURL(Convert.ToInt32(tab["TabID"])), CssClass = "menu" });

            int.TryParse(Request.QueryString["tabid"], out _tabId);
            string controlKey = Request.QueryString["ctl"];
            int moduleId;
            int.TryParse(Request.QueryString["mid"], out moduleId);
            foreach (ModuleInfo module in new ModuleController().GetTabModules(_tabId).Values.Where(m => !m.IsDeleted))
            {
                if (controlKey != null && module.ModuleID != moduleId)
                    continue;
                string src = ControlSrc(module.ModuleName, controlKey);
                if (src == null)
                    continue;
                var control = (PortalModuleBase)LoadControl(src);
                control.ID = "ctr" + module.ModuleID;
                control.ModuleConfiguration = module;
                ContentPane.Controls.Add(control);
                if (controlKey == "Settings")
                {
                    _settingsControl = (ModuleSettingsBase)control;
                    var update = new Button { ID = "cmdUpdate", Text = "Update" };
                    update.Click += Update_Click;
                    ContentPane.Controls.Add(update);
                    ContentPane.Controls.Add(new HyperLink { Text = "Cancel", NavigateUrl = Globals.NavigateURL(_tabId) });
                }
                else if (controlKey == null && ControlSrc(module.ModuleName, "Settings") != null)
                {
                    ContentPane.Controls.Add(new HyperLink { Text = "Settings", CssClass = "settings",
                        NavigateUrl = Globals.NavigateURL(_tabId, "Settings", "mid=" + module.ModuleID) });
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            if (_settingsControl != null && !IsPostBack)
                _settingsControl.LoadSettings();
            base.OnLoad(e);
        }

        void Update_Click(object sender, EventArgs e)
        {
            _settingsControl.UpdateSettings();
            Response.Redirect(Globals.NavigateURL(_tabId), false);
        }
    }
}
