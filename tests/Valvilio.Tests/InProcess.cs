using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using System.Web.UI;
using DotNetNuke.Entities.Modules;

namespace Valvilio.Tests
{
    /// <summary>
    /// Runs a module control as the host loads it (its module configuration read from the database), in
    /// an ASP.NET application domain of this process, for what a request leaves only in the session.
    /// </summary>
    public class InProcess : MarshalByRefObject
    {
        static InProcess _host;
        readonly Dictionary<string, SessionStateItemCollection> _sessions = new Dictionary<string, SessionStateItemCollection>();

        public static InProcess Host
        {
            get
            {
                if (_host == null)
                {
                    // The application: this folder's assemblies under bin/, this test run's configuration as web.config.
                    string site = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "inprocess");
                    Directory.CreateDirectory(Path.Combine(site, "bin"));
                    foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                        File.Copy(dll, Path.Combine(site, "bin", Path.GetFileName(dll)), true);
                    File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, Path.Combine(site, "web.config"), true);
                    _host = (InProcess)ApplicationHost.CreateApplicationHost(typeof(InProcess), "/", site);
                }
                return _host;
            }
        }

        /// <summary>One GET request with the query through a control of the given type on module M of tab T,
        /// in the named session; returns the session value under sessionKey afterwards.</summary>
        public object Request(Type controlType, int tabId, int moduleId, string query, string session, string sessionKey)
        {
            SessionStateItemCollection items;
            if (!_sessions.TryGetValue(session, out items))
                _sessions[session] = items = new SessionStateItemCollection();
            var context = new HttpContext(new SimpleWorkerRequest("Default.aspx", query, TextWriter.Null));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(session, items,
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            var control = (PortalModuleBase)Activator.CreateInstance(controlType);
            control.ModuleConfiguration = new ModuleController().GetTabModules(tabId)[moduleId];
            var page = new Page();
            page.Controls.Add(control);
            ((IHttpHandler)page).ProcessRequest(context);
            return items[sessionKey];
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
