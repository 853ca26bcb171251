/*
 * Shows a paged, sortable and searchable grid of vendors for the current module and portal, with
 * links to add, edit, delete and manage products. Each handler changes the paging, sort or filter
 * state and then calls BindVendor, which fetches one page from the controller and rebinds the
 * grid. grdVendor_RowCreated then reads the MoreRecords and TotalRecords columns of the bound rows
 * to set the range label and enable or disable the first, previous, next and last links. Page
 * number, sort field, sort order, filter and total count live in view state, while the page size
 * lives in session state.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DotNetNuke;
using System.Security.Cryptography;
using Valvilio.DNN.Modules.BuyNow;
using DotNetNuke.Security.Roles;
using DotNetNuke.Entities;
using DotNetNuke.Entities.Profile;
using DotNetNuke.Security.Membership;
using DotNetNuke.Services.Localization;

namespace Valvilio.DNN.Modules.Vendor
{
public partial class ManageVendors : DotNetNuke.Entities.Modules.PortalModuleBase
{

#region Private members

	/// <summary>
	/// Controller that every data call here goes through: listing one page of vendors and deleting
	/// a vendor.
	/// </summary>
	private Valvilio.DNN.Modules.BuyNow.ValvilioController sc = new Valvilio.DNN.Modules.BuyNow.ValvilioController();
	private DotNetNuke.Services.Log.EventLog.EventLogController objEventLog = new DotNetNuke.Services.Log.EventLog.EventLogController();

	bool trial = true;			
	/// <summary>
	/// First and last record numbers of the page being shown, used to build the range label such as
	/// "11-20 of 45".
	/// </summary>
	int from =1, to;
    /// <summary>
    /// MoreRecords value read from the bound rows; while it stays 0 the page is treated as having
    /// nothing after it.
    /// </summary>
    int iMore;
#endregion

#region protected members

	protected void Page_Load (object sender, System.EventArgs e)
	{
		// Dropdown items are added only on the first request, because the list keeps its items
		// across postbacks and would otherwise collect duplicates.
		if(! Page.IsPostBack)
		{
			// Copies the selected page size into session state, replacing any size stored from an
			// earlier visit.
			Records = Convert.ToInt32(ddlRecords.SelectedValue);
            // Placeholder entry with value "0" placed ahead of the search field options.
            ddlSearch.Items.Add(new ListItem(Localization.GetString("ddlSelect.Text",this.LocalResourceFile), "0"));
            String type = "Vendor";
            if (Settings["VendorType"] != null)
            {
                type = Settings["VendorType"].ToString();
            }
            // The module's VendorType setting only changes the button caption and the search
            // option's text; every search option carries the same "VendorName" value, so filtering
            // works the same whatever the type. An unknown or missing type falls back to the event
            // wording.
            switch (type)
            { 
                case "Vendor" :
                    btnAddVendor.Text = Localization.GetString("btnAddVendor.Text", this.LocalResourceFile); 
                    ddlSearch.Items.Add(new ListItem(Localization.GetString("ddlVendorName.Text", this.LocalResourceFile), "VendorName"));
                    break;
                case "GiftRegistrant":
                case "WeddingRegistrant":
                    btnAddVendor.Text = Localization.GetString("btnAddRegistrant.Text", this.LocalResourceFile);
                    ddlSearch.Items.Add(new ListItem(Localization.GetString("ddlRegistrantName.Text", this.LocalResourceFile), "VendorName"));
                    break;
                case "Booking" :
                case "Rental" : 
                default  : 
                        btnAddVendor.Text = Localization.GetString("btnAddEvent.Text", this.LocalResourceFile);
                        ddlSearch.Items.Add(new ListItem(Localization.GetString("ddlEventName.Text", this.LocalResourceFile), "VendorName"));
                        break;

            }
		}
        // Rebinds on every request, postbacks included, before any click handler runs; the
        // handlers then rebind again with their updated state.
        BindVendor();
	}

    public void BindVendor()
	{
        ArrayList vendorList = new ArrayList();

        // Fetches just the current page, using the page number, page size, sort, filter and search
        // text together with this module and portal.
        vendorList = sc.ListVendorsByFilter(PageNum, Records, Sortfield, SortOrder, Filter, txtSearch.Text, TabModuleId, PortalId);

        // With no rows, grdVendor_RowCreated never sees a data row to update the counters, so the
        // label and navigation links are reset here.
        if (vendorList.Count == 0)
        {
            to = 0; from = 1; TotalRecords = 0;
            lblResult.Text = from.ToString() + "-" + TotalRecords.ToString() + " of " + TotalRecords.ToString();
            lbFirst.Enabled = false;
            lbPrev.Enabled = false;
            lbNext.Enabled = false;
            lbLast.Enabled = false;
        }
        
        grdVendor.DataSource = vendorList;
        grdVendor.DataBind();
	}

    protected void btnAddVendor_Click(object sender, EventArgs e)
    {
        Response.Redirect(EditUrl("Mode", "Add", "AddVendor"));
    }
 
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // Empty search text clears the filter, and the Filter getter then returns "ALL"; otherwise
        // the chosen search field becomes the filter.
        if (txtSearch.Text != "")
        {
            Filter = ddlSearch.SelectedItem.Value;

        }
        else
        {
            Filter = null;
        }
        // A new search starts from the first page, because the old page number may be past the end
        // of the filtered results.
        PageNum = 1;

        BindVendor();
    }

    protected void lkUpdate_Edit(object sender, EventArgs e)
    {

        LinkButton lb = (LinkButton)sender;
        // The link's naming container is the grid row it sits in, which gives access to that row's
        // hidden vendor ID label.
        GridViewRow selectedRow = (GridViewRow)lb.NamingContainer;
        Label vendorId = (Label)selectedRow.FindControl("lblVendorID");

        Response.Redirect(EditUrl("VendorID", vendorId.Text, "AddVendor", "Mode", "Edit"));
 
    }

    protected void lkEditProducts(object sender, EventArgs e)
    {

        LinkButton lb = (LinkButton)sender;
        GridViewRow selectedRow = (GridViewRow)lb.NamingContainer;
        Label vendorId = (Label)selectedRow.FindControl("lblVendorID");

        Response.Redirect(EditUrl("VendorID", vendorId.Text,  "VendorProducts"));

    }

    protected void grdVendor_RowCreated(object sender, GridViewRowEventArgs e)
    {
 
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Only data rows carry the paging columns. The label and link states are recomputed
            // for every row created, so the values from the last row are the ones left standing.
            object oMore = DataBinder.Eval(e.Row.DataItem, "MoreRecords");
            object oRow = DataBinder.Eval(e.Row.DataItem, "TotalRecords");
            if (oMore != null)
            {
                iMore = Convert.ToInt32(oMore.ToString());
                TotalRecords = Convert.ToInt32(oRow.ToString());
            }
        }
        // Navigation is needed if more records follow or if we are past page one; otherwise
        // everything fits on one page.
        if ((iMore > 0) || (PageNum > 1))
        {
            if (PageNum == 1 )
            {
                lbFirst.Enabled = false;
                lbPrev.Enabled = false;
                lbNext.Enabled = true;
                lbLast.Enabled = true;
 
            }
            else 
                if ((iMore > 0) && (PageNum > 1))
                {
                    lbFirst.Enabled = true;
                    lbPrev.Enabled = true;
                    lbNext.Enabled = true;
                    lbLast.Enabled = true;                                       
                }
            else
                {
                    lbFirst.Enabled = true;
                    lbPrev.Enabled = true;
                    lbNext.Enabled = false ;
                    lbLast.Enabled = false;
                }

            // The range start comes from the page number and page size: page 3 with 10 per page
            // gives from = 21 and to = 30.
            if (PageNum == 1)
                {from = 1;}
            else
                { from = ((PageNum-1) * Convert.ToInt32(ddlRecords.SelectedItem.Value))+ 1 ;}
            to = PageNum *  Convert.ToInt32(ddlRecords.SelectedItem.Value);
            // On the last page the upper bound is the total rather than the computed end, so 25
            // records on page 3 read "21-25 of 25" instead of "21-30".
            if (iMore == 0)
            {
                lblResult.Text = from.ToString() + "-" + TotalRecords.ToString() + " of " + TotalRecords.ToString();
            }
            else
            {
                lblResult.Text = from.ToString() + "-" + to.ToString() + " of " + TotalRecords.ToString();
            }
        }
        else
        {
            from = 1;
            lblResult.Text = from.ToString() + "-" + TotalRecords.ToString() + " of " + TotalRecords.ToString();
            lbFirst.Enabled = false;
            lbPrev.Enabled = false;
            lbNext.Enabled = false;
            lbLast.Enabled = false;
 
        }

    }

    protected void grdVendor_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            LinkButton lkDelete = e.Row.FindControl("lkDelete") as LinkButton;
            if (lkDelete != null)
            {
                // Adds a browser confirm prompt; returning false from onclick cancels the postback
                // and so the delete.
                lkDelete.Attributes.Add("onclick", "javascript:return confirm('Are you sure you want to delete this Vendor?');");
                int V_id = (int)DataBinder.Eval(e.Row.DataItem, "VendorId");
            }
 
        }

    }

    protected void grdVendor_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The vendor ID comes from the grid's data keys at the deleted row's index, which needs
        // DataKeyNames to be set on the grid.
        int vendorId = Convert.ToInt32(grdVendor.DataKeys[e.RowIndex].Value);
        sc.DeleteVendor(vendorId);

        // Rebinds so that the removed row and the updated counts appear.
        BindVendor();

    }

    protected void ddlRecords_SelectedIndexChanged(object sender, EventArgs e)
    {
        Records = Convert.ToInt32(ddlRecords.SelectedValue);
        // Changing the page size resets to page one, since the old page number may no longer exist
        // at the new size.
        PageNum = 1;

        if (txtSearch.Text != "")
        {
            Filter = ddlSearch.SelectedItem.Value;
        }
        else
        {
            Filter = null;
        }

        BindVendor();
    }

    protected void grdVendor_Sorting(object sender, GridViewSortEventArgs e)

    {

        Sortfield = e.SortExpression.ToString();

        // The order flips on every sort click, even when a different column is chosen.
        if (SortOrder == "ASC")
            SortOrder = "DESC";
        else
            SortOrder = "ASC";

        PageNum = 1;

        BindVendor();

    }

    protected void lbFirst_Click(object sender, EventArgs e)
    {
        PageNum = 1;

        BindVendor();
    }

    protected void lbPrev_Click(object sender, EventArgs e)
    {
        // Has no lower bound of its own; it relies on the previous link being disabled on page
        // one.
        PageNum--;

        BindVendor();

    }
    protected void lbNext_Click(object sender, EventArgs e)
    {
        PageNum++;

        BindVendor();

    }

    protected void lbLast_Click(object sender, EventArgs e)
    {

        // The last page is the ceiling of total over page size: 30 records at 10 per page gives 3,
        // and 25 records also gives 2 + 1 = 3.
        if (TotalRecords % Records == 0)
        {
            PageNum = TotalRecords / Records;
        }
        else
        {
         PageNum = (TotalRecords / Records) + 1;
        }
 
        BindVendor();

        // Applied after binding so that these links end up disabled on the last page whatever the
        // row events set.
        lbNext.Enabled = false;
        lbLast.Enabled = false;
    }

    /// <summary>
    /// Current page number, starting at 1, kept in view state so it survives postbacks of this
    /// page.
    /// </summary>
    public int PageNum
    {
        get
        {
            object o = ViewState["Page"];

            if (o == null)
            {
                return 1;
            }
            else
            {
                return Convert.ToInt32(o);
            }

        }

        set
        {
            ViewState["Page"] = value;
        }

    }
    /// <summary>
    /// Page size kept in session state, defaulting to 10, so it carries across requests in the same
    /// session.
    /// </summary>
    public int Records
    {
        get
        {
            object o = Session["Records"];

            if (o == null)
            {
                return 10;
            }
            else
            {
                return Convert.ToInt32(o);
            }

        }

        set
        {
            Session["Records"] = value;
        }

    }

    /// <summary>
    /// Sort column, defaulting to "VendorName".
    /// </summary>
    public string Sortfield
    {
        get
        {
            object o = ViewState["SortField"];

            if (o == null)
            {
                return "VendorName";
            }
            else
            {
                return Convert.ToString(o);
            }

        }

        set
        {
            ViewState["SortField"] = value;
        }

    }
    public string SortOrder
    {
        get
        {

            object o = ViewState["SortOrder"];

            if (o == null)
            {
                return "ASC";
            }
            else
            {
                return Convert.ToString(o);
            }

        }

        set
        {
            ViewState["SortOrder"] = value;
        }

    }

    /// <summary>
    /// Search field to filter on. The getter returns "ALL" whenever nothing is stored, including
    /// after the filter is set to null.
    /// </summary>
    public string Filter
    {
        get
        {

            object o = ViewState["Filter"];

            if (o == null)
            {
                return "ALL";
            }
            else
            {
                return Convert.ToString(o);
            }

        }

        set
        {
            ViewState["Filter"] = value;
        }

    }

    public Int32 TotalRecords
    {
        get
        {
            // Convert.ToInt32 turns a missing entry into 0, so this reads 0 until a bound row
            // supplies a total.
            return Convert.ToInt32(ViewState["TotalRecords"]);
        }

        set
        {
            ViewState["TotalRecords"] = value;
        }

    }

    protected void btnBack_Click(object sender, EventArgs e)
    {
        Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
    }
#endregion

}

}
