// Stand-in for the AjaxControlToolkit Rating: a row of stars showing CurrentRating out of MaxRating;
// a click on a star (a postback) sets the rating and raises Changed.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class RatingEventArgs : EventArgs
    {
        public RatingEventArgs(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }

    public delegate void RatingEventHandler(object sender, RatingEventArgs e);

    public class Rating : Panel, IPostBackEventHandler
    {
        public int CurrentRating
        {
            get { return (int)(ViewState["CurrentRating"] ?? 0); }
            set { ViewState["CurrentRating"] = value; }
        }

        public int MaxRating
        {
            get { return (int)(ViewState["MaxRating"] ?? 5); }
            set { ViewState["MaxRating"] = value; }
        }

        public bool ReadOnly
        {
            get { return (bool)(ViewState["ReadOnly"] ?? false); }
            set { ViewState["ReadOnly"] = value; }
        }

        public event RatingEventHandler Changed;

        protected override void RenderContents(HtmlTextWriter writer)
        {
            for (int star = 1; star <= MaxRating; star++)
            {
                // Stars are fixed text characters here, whereas the toolkit's Rating draws them
                // through its StarCssClass, FilledStarCssClass and EmptyStarCssClass properties,
                // which this stub lacks.
                string text = star <= CurrentRating ? "&#9733;" : "&#9734;";
                if (ReadOnly)
                    writer.Write("<span class=\"ratingStar\">" + text + "</span>");
                else
                    writer.Write("<a class=\"ratingStar\" title=\"" + star + "\" href=\"" + Page.ClientScript.GetPostBackClientHyperlink(this, star.ToString()) + "\">" + text + "</a>");
            }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            CurrentRating = int.Parse(eventArgument);
            if (Changed != null)
                Changed(this, new RatingEventArgs(eventArgument));
        }
    }
}
