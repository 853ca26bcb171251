using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Configuration;
using System.Web.Hosting;
using System.Web.SessionState;
using System.Web.UI;

namespace Valvilio.Tests
{
    /// <summary>
    /// The site in an ASP.NET application domain of this process (scripts/test.sh prepares its folder,
    /// VALVILIO_INPROCESS: the test site with these assemblies in bin/). A request runs through the host's
    /// page (Default.aspx) with a session and a signed-in user that the test holds, for what a request
    /// leaves only in the session.
    /// </summary>
    public class InProcess : MarshalByRefObject
    {
        static readonly Lazy<InProcess> _host = new Lazy<InProcess>(() => (InProcess)ApplicationHost.CreateApplicationHost(typeof(InProcess), "/",
            Environment.GetEnvironmentVariable("VALVILIO_INPROCESS") ?? "/tmp/valvilio-test-inprocess"));
        readonly Dictionary<string, SessionStateItemCollection> _sessions = new Dictionary<string, SessionStateItemCollection>();

        public static InProcess Host
        {
            get { return _host.Value; }
        }

        class WorkerRequest : SimpleWorkerRequest
        {
            readonly byte[] _body;
            readonly string _contentType;

            public WorkerRequest(string query, string form, string contentType, TextWriter output) : base("Default.aspx", query, output)
            {
                _body = form == null ? null : Encoding.UTF8.GetBytes(form);
                _contentType = contentType;
            }

            public override string GetHttpVerbName() { return _body == null ? "GET" : "POST"; }
            public override byte[] GetPreloadedEntityBody() { return _body; }
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }

            public override string GetKnownRequestHeader(int index)
            {
                if (_body != null && index == HeaderContentType)
                    return _contentType;
                if (_body != null && index == HeaderContentLength)
                    return _body.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }
        }

        /// <summary>One request to Default.aspx with that query (and form of that content type, for a post), in the named session,
        /// as the user of that name (null: a visitor). Returns the page, or the address it redirects to. The tests
        /// of several classes run at once, and their requests here one after the other.</summary>
        public string Request(string query, string form, string contentType, string session, string user, out string redirect)
        {
            lock (_sessions)
            {
                SessionStateItemCollection items;
                if (!_sessions.TryGetValue(session, out items))
                    _sessions[session] = items = new SessionStateItemCollection();
                var output = new StringWriter();
                var context = new HttpContext(new WorkerRequest(query, form, contentType, output));
                SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(session, items,
                    new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
                context.User = new GenericPrincipal(user == null ? new GenericIdentity("") : new GenericIdentity(user, "Forms"), new string[0]);
                HttpContext.Current = context;
                // The culture of the site's configuration, which ASP.NET's request pipeline would set.
                var globalization = (GlobalizationSection)WebConfigurationManager.GetSection("system.web/globalization");
                Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo(globalization.Culture);
                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(globalization.UICulture);
                try
                {
                    ((IHttpHandler)PageParser.GetCompiledPageInstance("~/Default.aspx", HttpRuntime.AppDomainAppPath + "Default.aspx", context)).ProcessRequest(context);
                }
                catch (Exception e)
                {
                    // Not every exception of System.Web crosses application domains.
                    throw new InvalidOperationException(e.ToString());
                }
                context.Response.Flush();
                redirect = context.Response.RedirectLocation;
                return output.ToString();
            }
        }

        /// <summary>Puts the value into the session under the key, as another part of the shop would.</summary>
        public void SetSession(string session, string key, object value)
        {
            lock (_sessions)
            {
                SessionStateItemCollection items;
                if (!_sessions.TryGetValue(session, out items))
                    _sessions[session] = items = new SessionStateItemCollection();
                items[key] = value;
            }
        }

        /// <summary>The session's value under the key, or that value's member named by the expression.</summary>
        public object Session(string session, string key, string expression)
        {
            lock (_sessions)
            {
                object value = _sessions[session][key];
                return expression == null || value == null ? value : DataBinder.Eval(value, expression);
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
