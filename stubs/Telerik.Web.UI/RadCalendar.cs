// Stand-in for the Telerik RadCalendar: the month of FocusedDate as a table of days, each cell passed
// to DayRender before it is shown.
using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadCalendarDay
    {
        public DateTime Date { get; internal set; }
    }

    public class RadCalendar : WebControl
    {
        public RadCalendar() : base(HtmlTextWriterTag.Table) { }

        public DateTime FocusedDate
        {
            get { return (DateTime)(ViewState["FocusedDate"] ?? DateTime.Today); }
            set { ViewState["FocusedDate"] = value; }
        }

        public event Calendar.DayRenderEventHandler DayRender;

        protected override void RenderContents(HtmlTextWriter writer)
        {
            var first = new DateTime(FocusedDate.Year, FocusedDate.Month, 1);
            var caption = new TableCell { ColumnSpan = 7, Text = first.ToString("MMMM yyyy", CultureInfo.CurrentCulture) };
            var row = new TableRow();
            row.Cells.Add(caption);
            row.RenderControl(writer);
            // Weeks always start on Sunday here, whereas RadCalendar follows its FirstDayOfWeek
            // setting.
            for (var day = first.AddDays(-(int)first.DayOfWeek); day.Month == first.Month || day < first; day = day.AddDays(7))
            {
                row = new TableRow();
                for (int i = 0; i < 7; i++)
                {
                    var date = day.AddDays(i);
                    // Days of other months stay blank and skip DayRender here, whereas RadCalendar
                    // shows them by default.
                    var cell = new TableCell { Text = date.Month == first.Month ? date.Day.ToString() : "" };
                    if (date.Month == first.Month && DayRender != null)
                        DayRender(this, new Calendar.DayRenderEventArgs(cell, new RadCalendarDay { Date = date }));
                    row.Cells.Add(cell);
                }
                row.RenderControl(writer);
            }
        }
    }
}

namespace Telerik.Web.UI.Calendar
{
    public delegate void DayRenderEventHandler(object sender, DayRenderEventArgs e);

    public class DayRenderEventArgs : EventArgs
    {
        public DayRenderEventArgs(TableCell cell, RadCalendarDay day)
        {
            Cell = cell;
            Day = day;
        }

        public TableCell Cell { get; private set; }
        public RadCalendarDay Day { get; private set; }
    }
}
