using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Valvilio.Tests
{
    /// <summary>A user's browser on the site: keeps its cookies, posts the form back as a browser does.
    /// In process, it talks to the site in this process instead (InProcess), where its session can be read.</summary>
    class Browser
    {
        readonly CookieContainer _cookies = new CookieContainer();
        readonly string _session;
        string _user;

        /// <summary>The test classes run in parallel; with the default two connections to the site they would queue.</summary>
        static Browser()
        {
            ServicePointManager.DefaultConnectionLimit = 64;
        }

        public Browser(bool inProcess = false)
        {
            if (inProcess)
                _session = Guid.NewGuid().ToString();
        }

        /// <summary>Signs in through the host's sign-in page (in process: as that user).</summary>
        public void SignIn(string username, string password = "password")
        {
            _user = username;
            if (_session == null)
            {
                Open("Default.aspx?tabid=0&ctl=Login");
                Submit("cmdLogin", "txtUsername", username, "txtPassword", password);
            }
        }

        /// <summary>The session's value under the key, or that value's member named by the expression.</summary>
        public object Session(string key, string expression = null)
        {
            return InProcess.Host.Session(_session, key, expression);
        }
        public void SetSession(string key, object value)
        {
            InProcess.Host.SetSession(_session, key, value);
        }

        public string Html { get; private set; }
        public Uri Address { get; private set; }

        public string Open(string pathAndQuery)
        {
            return Send(new Uri(new Uri(Site.Url), pathAndQuery), null);
        }

        public string Open(int tabId, string query = "")
        {
            return Open("Default.aspx?tabid=" + tabId + query);
        }

        /// <summary>Posts the named fields (name, value, ...) to the address, as another site's form does.</summary>
        public string Post(string pathAndQuery, params string[] namesAndValues)
        {
            return Send(new Uri(new Uri(Site.Url), pathAndQuery), Encode(Enumerable.Range(0, namesAndValues.Length / 2)
                .ToDictionary(i => namesAndValues[2 * i], i => namesAndValues[2 * i + 1])));
        }

        static string Encode(Dictionary<string, string> fields)
        {
            return string.Join("&", fields.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value)));
        }

        /// <summary>The addresses the last request went through, redirects included.</summary>
        public readonly List<Uri> Visited = new List<Uri>();

        string Send(Uri address, string form, bool redirected = false, string contentType = "application/x-www-form-urlencoded")
        {
            if (!redirected)
                Visited.Clear();
            Visited.Add(address);
            if (_session != null)
            {
                string redirect;
                Address = address;
                Html = InProcess.Host.Request(address.Query.TrimStart('?'), form, contentType, _session, _user, out redirect);
                return redirect == null ? Html : Send(new Uri(address, redirect), null, true);
            }
            var request = (HttpWebRequest)WebRequest.Create(address);
            request.CookieContainer = _cookies;
            request.AllowAutoRedirect = false;
            if (form != null)
            {
                request.Method = "POST";
                request.ContentType = contentType;
                byte[] body = Encoding.UTF8.GetBytes(form);
                using (var stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
            }
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                Address = response.ResponseUri;
                Html = reader.ReadToEnd();
                if ((int)response.StatusCode / 100 == 3)
                    return Send(new Uri(address, response.Headers["Location"]), null, true);
                if (response.StatusCode != HttpStatusCode.OK)
                    throw new InvalidOperationException(response.StatusCode + " from " + address + "\n" + Html);
            }
            return Html;
        }

        /// <summary>A tag's attributes, whose quoted values may hold "&gt;".</summary>
        const string Attributes = "(?:[^>\"]|\"[^\"]*\")*";

        static string Attribute(string tag, string name)
        {
            var match = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
        }

        /// <summary>The values the form would post: inputs, checked boxes, selected options, text areas (without the line
        /// break that may open their content).</summary>
        public Dictionary<string, string> Fields()
        {
            var fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input\\b" + Attributes + ">", RegexOptions.IgnoreCase))
            {
                string name = Attribute(input.Value, "name"), type = (Attribute(input.Value, "type") ?? "text").ToLowerInvariant();
                if (name == null || type == "submit" || type == "image" || type == "button" || type == "file"
                    || ((type == "checkbox" || type == "radio") && Attribute(input.Value, "checked") == null))
                    continue;
                fields[name] = Attribute(input.Value, "value") ?? (type == "checkbox" ? "on" : "");
            }
            foreach (Match select in Regex.Matches(Html, "<select\\b[^>]*>.*?</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                var options = Regex.Matches(select.Value, "<option\\b" + Attributes + ">", RegexOptions.IgnoreCase).Cast<Match>().Select(m => m.Value).ToList();
                string chosen = options.FirstOrDefault(o => Attribute(o, "selected") != null) ?? options.FirstOrDefault();
                if (chosen != null)
                    fields[Attribute(select.Value, "name")] = Attribute(chosen, "value");
            }
            foreach (Match area in Regex.Matches(Html, "<textarea\\b([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                fields[Attribute(area.Value, "name")] = WebUtility.HtmlDecode(Regex.Replace(area.Groups[2].Value, "^\r?\n", ""));
            return fields;
        }

        /// <summary>The full name of the form field whose id ends with the given control id.</summary>
        public string Name(string id)
        {
            var match = Regex.Match(Html, "name=\"([^\"]*\\$" + Regex.Escape(id) + "|" + Regex.Escape(id) + ")\"");
            if (!match.Success)
                throw new InvalidOperationException("no field " + id + " on " + Address + "\n" + Html);
            return match.Groups[1].Value;
        }

        public string Value(string id)
        {
            return Fields()[Name(id)];
        }

        /// <summary>The form's values with the given fields changed (control id, value, ...).</summary>
        Dictionary<string, string> Fields(string[] idsAndValues)
        {
            var fields = Fields();
            for (int i = 0; i < idsAndValues.Length; i += 2)
                fields[Name(idsAndValues[i])] = idsAndValues[i + 1];
            return fields;
        }

        const string PostBackLink = "<a [^>]*href=\"javascript:__doPostBack\\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;\\)\"[^>]*>(.*?)</a>";

        /// <summary>Follows the postback link whose text (or image's alternate text, or control name) is the given
        /// one, with the given fields changed.</summary>
        public string Click(string text, params string[] idsAndValues)
        {
            return Follow(Html, text, idsAndValues);
        }

        /// <summary>Follows the postback link of that text in the table row that holds the given text, with the given
        /// fields changed.</summary>
        public string ClickInRow(string rowText, string text, params string[] idsAndValues)
        {
            return Follow(Regex.Matches(Html, "<tr\\b.*?</tr>", RegexOptions.Singleline).Cast<Match>().First(r => r.Value.Contains(rowText)).Value, text, idsAndValues);
        }

        string Follow(string html, string text, string[] idsAndValues)
        {
            foreach (Match link in Regex.Matches(html, PostBackLink))
                if (Regex.Replace(link.Groups[3].Value, "<[^>]*>", "") == text || link.Groups[3].Value.Contains("alt=\"" + text + "\"") || link.Groups[1].Value == text)
                {
                    var fields = Fields(idsAndValues);
                    fields["__EVENTTARGET"] = link.Groups[1].Value;
                    fields["__EVENTARGUMENT"] = link.Groups[2].Value;
                    return PostBack(fields);
                }
            throw new InvalidOperationException("no link " + text + " on " + Address + "\n" + Html);
        }

        /// <summary>Posts the form back as a postback link to the control of that id with that argument does, with the given
        /// fields changed.</summary>
        public string Raise(string id, string argument, params string[] idsAndValues)
        {
            var fields = Fields(idsAndValues);
            fields["__EVENTTARGET"] = PostBackTarget(id);
            fields["__EVENTARGUMENT"] = argument;
            return PostBack(fields);
        }

        /// <summary>The full name of the control of that id that a postback link on the page posts back to; "" when none.</summary>
        string PostBackTarget(string id)
        {
            return Regex.Match(Html, "__doPostBack\\((?:&#39;|')([^&']*\\$" + Regex.Escape(id) + ")(?:&#39;|')").Groups[1].Value;
        }

        /// <summary>Posts the form back, with the given fields changed (control id, value, ...), through the named button.</summary>
        public string Submit(string button, params string[] idsAndValues)
        {
            var fields = Fields(idsAndValues);
            string buttonName = Name(button), tag = Regex.Match(Html, "<input\\b[^>]*name=\"" + Regex.Escape(buttonName) + "\"[^>]*>").Value;
            if (Attribute(tag, "type") == "image")
                fields[buttonName + ".x"] = fields[buttonName + ".y"] = "1";
            else
                fields[buttonName] = Attribute(tag, "value") ?? "";
            return PostBack(fields);
        }

        /// <summary>Posts the form back through the named button (or postback link) as multipart/form-data, with the text as the content of
        /// a file of that name in the file field, and the given fields changed.</summary>
        public string Upload(string button, string fileField, string fileName, string content, params string[] idsAndValues)
        {
            var fields = Fields(idsAndValues);
            string target = PostBackTarget(button);
            if (target != "")
                fields["__EVENTTARGET"] = target;
            else
                fields[Name(button)] = "";
            string boundary = Guid.NewGuid().ToString("N"), part = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"";
            string body = string.Concat(fields.Select(f => part + f.Key + "\"\r\n\r\n" + f.Value + "\r\n")) + part + Name(fileField) +
                "\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n" + content + "\r\n--" + boundary + "--\r\n";
            return Send(new Uri(Address, Attribute(Regex.Match(Html, "<form\\b[^>]*>").Value, "action")), body, false, "multipart/form-data; boundary=" + boundary);
        }

        /// <summary>Posts the form back with the given fields changed, as a list that posts back on change does.</summary>
        public string Change(params string[] idsAndValues)
        {
            return PostBack(Fields(idsAndValues));
        }

        string PostBack(Dictionary<string, string> fields)
        {
            return Send(new Uri(Address, Attribute(Regex.Match(Html, "<form\\b[^>]*>").Value, "action")), Encode(fields));
        }
    }
}
