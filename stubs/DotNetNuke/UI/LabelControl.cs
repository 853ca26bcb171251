// Stand-in for the DotNetNuke host: the caption of a settings field.
using System.Web;
using System.Web.UI;

namespace DotNetNuke.UI.UserControls
{
    public class LabelControl : UserControl
    {
        public string Text { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<label>" + HttpUtility.HtmlEncode(Text) + "</label>");
        }
    }
}
