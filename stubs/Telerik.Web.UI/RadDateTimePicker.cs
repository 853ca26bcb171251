// Stand-in for the Telerik RadDateTimePicker: the browser's date and time field, whose posted value
// becomes SelectedDate (empty: none).
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadDateTimePicker : WebControl, IPostBackDataHandler
    {
        const string Format = "yyyy-MM-ddTHH:mm";

        public RadDateTimePicker() : base(HtmlTextWriterTag.Input) { }

        public DateTime? SelectedDate
        {
            get { return (DateTime?)ViewState["SelectedDate"]; }
            set { ViewState["SelectedDate"] = value; }
        }

        public void Clear()
        {
            SelectedDate = null;
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "datetime-local");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (SelectedDate.HasValue)
                writer.AddAttribute(HtmlTextWriterAttribute.Value, SelectedDate.Value.ToString(Format, CultureInfo.InvariantCulture));
            base.AddAttributesToRender(writer);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            DateTime date;
            SelectedDate = DateTime.TryParse(postCollection[postDataKey], CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : (DateTime?)null;
            // This always returns false, so a change is never reported, whereas RadDateTimePicker
            // raises SelectedDateChanged when the posted date differs.
            return false;
        }

        public void RaisePostDataChangedEvent() { }
    }
}
