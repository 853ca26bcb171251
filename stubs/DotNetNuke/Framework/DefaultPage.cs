// Stand-in for the DotNetNuke host: the page behind Website/Default.aspx.
//   Default.aspx?tabid=T                  every module placed on page T, each from its view control
//   Default.aspx?tabid=T&ctl=KEY&mid=M    only module M, from its control registered under KEY;
//                                         KEY "Settings" hosts its settings control with an Update button
//   Default.aspx?ctl=Login, ctl=Logout    sign-in (user name and password checked against Users) and out
// Controls are registered in the table ModuleControls (module name, control key, .ascx path).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DotNetNuke.Common;
using DotNetNuke.Data;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Modules.Communications;
using DotNetNuke.Entities.Users;

namespace DotNetNuke.Framework
{
    /// <summary>The page that holds the modules: its title and the description and keywords of its meta tags.</summary>
    public class CDefault : Page
    {
        public string Description { get; set; }
        public string KeyWords { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (!string.IsNullOrEmpty(Description))
                Header.Controls.Add(new HtmlMeta { Name = "description", Content = Description });
            if (!string.IsNullOrEmpty(KeyWords))
                Header.Controls.Add(new HtmlMeta { Name = "keywords", Content = KeyWords });
        }
    }

    public class DefaultPage : CDefault
    {
        protected PlaceHolder Menu;
        protected PlaceHolder ContentPane;
        ModuleSettingsBase _settingsControl;
        TextBox _username, _password;
        int _tabId;
        string _returnUrl;

        static string ControlSrc(string moduleName, string controlKey)
        {
            var rows = Db.Table("SELECT ControlSrc FROM ModuleControls WHERE ModuleName = @p0 AND ControlKey = @p1", moduleName, controlKey ?? "").Rows;
            return rows.Count == 0 ? null : "~/" + rows[0]["ControlSrc"];
        }

        void Add(Control control)
        {
            ContentPane.Controls.Add(control);
        }

        /// <summary>The page is written without indenting: Mono indents the end tag of a text area, which puts the
        /// indent into the text a browser posts back.</summary>
        protected override HtmlTextWriter CreateHtmlTextWriter(System.IO.TextWriter writer)
        {
            return new HtmlTextWriter(writer, "");
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            foreach (DataRow tab in Db.Table("SELECT TabID, TabName FROM Tabs WHERE IsVisible AND NOT IsDeleted ORDER BY TabID").Rows)
                Menu.Controls.Add(new HyperLink { Text = tab["TabName"].ToString(), NavigateUrl = Globals.NavigateURL(Convert.ToInt32(tab["TabID"])), CssClass = "menu" });
            Menu.Controls.Add(Request.IsAuthenticated
                ? new HyperLink { Text = "Logout " + User.Identity.Name, NavigateUrl = Globals.NavigateURL(0, "Logout"), CssClass = "login" }
                : new HyperLink { Text = "Login", NavigateUrl = Globals.NavigateURL(0, "Login"), CssClass = "login" });

            int.TryParse(Request.QueryString["tabid"], out _tabId);
            string controlKey = Request.QueryString["ctl"];
            _returnUrl = Request.QueryString["ReturnUrl"];
            if (controlKey != null && controlKey.Contains("?ReturnUrl="))
            {
                // An address of NavigateURL(key) with "?ReturnUrl=..." appended, as modules build it.
                _returnUrl = controlKey.Substring(controlKey.IndexOf("?ReturnUrl=") + "?ReturnUrl=".Length);
                controlKey = controlKey.Substring(0, controlKey.IndexOf('?'));
            }
            if (controlKey == "Login" || controlKey == "Logout")
            {
                SignInForm(controlKey);
                return;
            }
            int moduleId;
            int.TryParse(Request.QueryString["mid"], out moduleId);
            var controls = new List<PortalModuleBase>();
            foreach (ModuleInfo module in new ModuleController().GetTabModules(_tabId).Values.Where(m => !m.IsDeleted))
            {
                if (controlKey != null && module.ModuleID != moduleId)
                    continue;
                string src = ControlSrc(module.ModuleName, controlKey);
                if (src != null)
                {
                    var control = (PortalModuleBase)LoadControl(src);
                    control.ID = "ctr" + module.ModuleID;
                    control.ModuleConfiguration = module;
                    // Every control goes into the one ContentPane, with a plain Settings link or
                    // an Update button beside it, whereas DotNetNuke puts modules into skin panes
                    // inside containers and offers settings through the module's action menu.
                    Add(control);
                    controls.Add(control);
                }
                if (controlKey == "Settings" && src != null)
                {
                    _settingsControl = (ModuleSettingsBase)controls.Last();
                    var update = new Button { ID = "cmdUpdate", Text = "Update" };
                    update.Click += Update_Click;
                    Add(update);
                    Add(new HyperLink { Text = "Cancel", NavigateUrl = Globals.NavigateURL(_tabId) });
                }
                else if (controlKey == null && ControlSrc(module.ModuleName, "Settings") != null)
                {
                    Add(new HyperLink { Text = "Settings", CssClass = "settings", NavigateUrl = Globals.NavigateURL(_tabId, "Settings", "mid=" + module.ModuleID) });
                }
            }
            foreach (var communicator in controls.OfType<IModuleCommunicator>())
                foreach (var listener in controls.OfType<IModuleListener>())
                    communicator.ModuleCommunication += listener.OnModuleCommunication;
        }

        void SignInForm(string controlKey)
        {
            if (controlKey == "Logout")
            {
                FormsAuthentication.SignOut();
                Response.Redirect(Globals.NavigateURL(_tabId), true);
            }
            _username = new TextBox { ID = "txtUsername" };
            _password = new TextBox { ID = "txtPassword", TextMode = TextBoxMode.Password };
            var login = new Button { ID = "cmdLogin", Text = "Login" };
            login.Click += Login_Click;
            Add(new LiteralControl("<label>User name</label>"));
            Add(_username);
            Add(new LiteralControl("<label>Password</label>"));
            Add(_password);
            Add(login);
        }

        void Login_Click(object sender, EventArgs e)
        {
            // This check ignores the portal and needs only an approved row, whereas DotNetNuke
            // signs users in per portal through its membership provider.
            if (Db.Table("SELECT 1 FROM Users WHERE lower(Username) = lower(@p0) AND Password = @p1 AND Approved",
                _username.Text, UserController.Hash(_password.Text)).Rows.Count == 0)
            {
                Add(new LiteralControl("<div class=\"dnnFormMessage dnnFormValidationSummary\">Login failed.</div>"));
                return;
            }
            FormsAuthentication.SetAuthCookie(_username.Text, false);
            Response.Redirect(_returnUrl ?? Globals.NavigateURL(_tabId), false);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (_settingsControl != null && !IsPostBack)
                _settingsControl.LoadSettings();
            base.OnLoad(e);
        }

        void Update_Click(object sender, EventArgs e)
        {
            if (!IsValid)
                return;
            _settingsControl.UpdateSettings();
            Response.Redirect(Globals.NavigateURL(_tabId), false);
        }
    }
}

namespace DotNetNuke.Framework
{
    public static class jQuery
    {
        /// <summary>Asks for jQuery on the page; the modules' markup here doesn't use it, so nothing is added.</summary>
        public static void RequestRegistration()
        {
        }
    }
}
