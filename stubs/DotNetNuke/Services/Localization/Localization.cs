// Stand-in for the DotNetNuke host: a control's texts, from its App_LocalResources/<control>.resx
// (a key without a dot is looked up as key.Text, as DNN does).
using System.Collections.Concurrent;
using System.Linq;
using System.Web.Hosting;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace DotNetNuke.Services.Localization
{
    public static class Localization
    {
        static readonly ConcurrentDictionary<string, XDocument> Files = new ConcurrentDictionary<string, XDocument>();

        /// <summary>Each column's header text is a key: its text is that of key.Header.</summary>
        public static void LocalizeGridView(ref GridView gridView, string resourceFile)
        {
            foreach (DataControlField column in gridView.Columns)
                if (!string.IsNullOrEmpty(column.HeaderText))
                    column.HeaderText = GetString(column.HeaderText + ".Header", resourceFile) ?? column.HeaderText;
        }

        /// <summary>The text of the key in the resource file (a virtual path without ".resx"), or null.</summary>
        public static string GetString(string key, string resourceFile)
        {
            if (!key.Contains("."))
                key += ".Text";
            var file = Files.GetOrAdd(resourceFile, f => XDocument.Load(HostingEnvironment.MapPath(f + ".resx")));
            return file.Root.Elements("data").Where(d => (string)d.Attribute("name") == key).Select(d => (string)d.Element("value")).FirstOrDefault();
        }
    }
}
