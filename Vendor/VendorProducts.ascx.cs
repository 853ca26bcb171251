/*
 * Lists, adds, edits and deletes the products allotted to vendors in a DotNetNuke portal.
 * Page_Load works out the vendor from the query string or from the signed-in registrant's login
 * and keeps it in ViewState. It then fills the vendor and product drop-downs, each with a
 * "-Select-" row of value 0, and binds the grid. The editor form is shared by adding and updating.
 * BindProductEdit loads a record and sets VendorProductId, and btnAddProduct_Click updates when
 * that ID is above 0 and adds otherwise. ButtonStyles keeps the navigation button highlight in
 * step with whichever view of mvMain is active.
 */
using DotNetNuke.Common;
using DotNetNuke.Security;
using DotNetNuke.Services.Log.EventLog;
using Valvilio.DNN.Modules.BuyNow;
using System;
using System.Data;
using System.Globalization;
using System.Web.Profile;
using System.Web.UI.WebControls;

namespace Valvilio.DNN.Modules.Vendor {
  /// <summary>
  /// VendorProducts View Control for the Vendor
  /// </summary>
  /// <remarks>
  /// </remarks>
  public partial class VendorProducts : DotNetNuke.Entities.Modules.PortalModuleBase {
    private DotNetNuke.Services.Log.EventLog.EventLogController objEventLog = new DotNetNuke.Services.Log.EventLog.EventLogController();

    /// <summary>
    /// All vendor and vendor-product reads and writes go through sc; pc is used only to list the
    /// products for ddlProduct.
    /// </summary>
    private ValvilioController sc = new ValvilioController();
    private ProductsController pc = new ProductsController();

    #region Private Properties

    /// <summary>
    /// Returns 0 when no vendor was stored or the stored value does not parse, which matches the
    /// "-Select-" value. Page_Load writes the same "VendorID" key straight into ViewState.
    /// </summary>
    private int VendorId {
      get {
        int iVendorId = 0;
        if (ViewState["VendorID"] != null) {
          Int32.TryParse(ViewState["VendorID"].ToString(), out iVendorId);
        }
        return iVendorId;
      }
      set {
        ViewState.Add("VendorID", value);
      }
    }

    /// <summary>
    /// 0 means the form adds a new record. A positive value, set by BindProductEdit, makes
    /// btnAddProduct_Click update that record instead. It is put back to 0 after an update and by
    /// clearTextBoxes.
    /// </summary>
    private int VendorProductId {
      get {
        int iVendorProductId = 0;
        if (ViewState["VendorProductID"] != null) {
          Int32.TryParse(ViewState["VendorProductID"].ToString(), out iVendorProductId);
        }
        return iVendorProductId;
      }
      set {
        ViewState.Add("VendorProductID", value);
      }
    }

    #endregion

    #region Event Handlers

    /// -----------------------------------------------------------------------------
    /// <summary>
    /// Page_Load runs when the control is loaded.
    /// </summary>
    /// <remarks>
    /// </remarks>
    /// -----------------------------------------------------------------------------
    protected void Page_Load(System.Object sender, System.EventArgs e) {
      // "Reset" matches no button name, so every button is greyed first. The first-load branch or
      // the event handler that runs afterwards then highlights the right one.
      ButtonStyles("Reset");
      if (!Page.IsPostBack) {
        mvMain.SetActiveView(viewEditProduct);

        ButtonStyles("btnEditProductNav");
        int iVendorID = 0;
        // A VendorID in the request wins over the role checks. If it does not parse, 0 is stored
        // and looked up.
        if (Request["VendorID"] != null) {
          Int32.TryParse(Request["VendorID"], out iVendorID);
          ViewState.Add("VendorID", iVendorID);
          VendorInfo vi = sc.GetVendorByID(Convert.ToInt32(ViewState["VendorID"]));
          if (vi != null)
            lblVendorName.Text = vi.VendorName + ": " + vi.FirstName1 + " " + vi.LastName1 + " ";
        }
        else if (RoleManager.IsAdministrator()) {
          // Column 3 of the grid is shown only to administrators who arrive without a VendorID.
          grdVendorProduct.Columns[3].Visible = true;
        }
        else if (PortalSecurity.IsInRole("SCRegistrant")) {
          //get current user id
          //get vendor id
          //apply vendor id
          VendorInfo vi = sc.GetVendorByDNNLogin(UserInfo.Username);
          // When no vendor matches the login, nothing is stored. Convert.ToInt32 of the missing
          // value then gives 0 for the lookup below.
          if (vi != null)
            ViewState.Add("VendorID", vi.VendorID);

          vi = sc.GetVendorByID(Convert.ToInt32(ViewState["VendorID"]));
          if (vi != null)
            lblVendorName.Text = vi.VendorName + ": " + vi.FirstName1 + " " + vi.LastName1 + " ";
          grdVendorProduct.Columns[1].HeaderText = "Registrant Name";

        }

        DataSet ds = sc.ListVendor(PortalId);
        DataTable dtVendor = ds.Tables[0];
        // The placeholder row carries value "0", which BindProductGrid reads as "no vendor
        // chosen". Both vendor drop-downs bind to the same DataSet, so they show the same list.
        DataRow drVendorSelect = dtVendor.NewRow();

        drVendorSelect["vendorname"] = "-Select-";
        drVendorSelect["vendorid"] = "0";
        dtVendor.Rows.InsertAt(drVendorSelect, 0);

        ddlVendor.DataSource = ds;
        ddlVendor.DataBind();
        ddlVendor1.DataSource = ds;
        ddlVendor1.DataBind();

        ds = pc.ListProducts(PortalId);
        DataTable dtProduct = ds.Tables[0];
        DataRow drProductSelect = dtProduct.NewRow();

        drProductSelect["modelname"] = "-Select-";
        drProductSelect["productid"] = "0";
        dtProduct.Rows.InsertAt(drProductSelect, 0);
        ddlProduct.DataSource = ds;
        ddlProduct.DataBind();

        // The grid is bound only on first load; after that, handlers rebind it when data or the
        // filter changes.
        BindProductGrid();
      }
      // The calendar popup script is attached on every request, postbacks included.
      string strDateScript = DotNetNuke.Common.Utilities.Calendar.InvokePopupCal(txtReturnDate);
      calendar.Attributes.Add("OnClick", strDateScript);
    }

    protected void btnAddProduct_Click(object sender, EventArgs e) {

      VendorProductInfo vrp = new VendorProductInfo();

      vrp.VendorID = Convert.ToInt32(ddlVendor1.SelectedValue);

      vrp.ReturnShipper = txtReturnShipper.Text;
      vrp.ReturnNotes = txtReturnNotes.Text;
      vrp.AdjustedNotes = txtAdjustedNotes.Text;
      vrp.Comments = txtComments.Text;
      vrp.PortalID = PortalId;

      // Empty or non-numeric quantity text is saved as 0, because TryParse leaves 0 when it fails.
      Int32 iQL = 0;
      Int32.TryParse(txtQtyLimit.Text, out iQL);
      vrp.QtyLimit = iQL;
      iQL = 0;
      Int32.TryParse(txtQtyPurchased.Text, out iQL);
      vrp.QtyPurchased = iQL;
      iQL = 0;
      Int32.TryParse(txtQtyRefunded.Text, out iQL);
      vrp.QtyRefunded = iQL;
      iQL = 0;
      Int32.TryParse(txtQtyReturned.Text, out iQL);
      vrp.QtyReturned = iQL;

      // An empty return date is saved as 1 January 1900 rather than left unset.
      if (txtReturnDate.Text != null && txtReturnDate.Text != "") {
        vrp.ReturnDate = Convert.ToDateTime(txtReturnDate.Text);
      }
      else {
        vrp.ReturnDate = Convert.ToDateTime("01/01/1900");
      }

      //Update Item
      if (VendorProductId > 0) {
        // ddlProduct is hidden while editing, so the product comes from hdProductID, which
        // BindProductEdit filled.
        vrp.VendorProductID = VendorProductId;
        vrp.ProductID = Convert.ToInt32(hdProductID.Value);
        sc.UpdateVendorProduct(vrp);
        // Clearing the ID here makes the next save add a new record unless another row is opened
        // for editing.
        VendorProductId = 0;
      }
      else {
        //New Item
        vrp.ProductID = Convert.ToInt32(ddlProduct.SelectedItem.Value);
        vrp.ProductName = ddlProduct.SelectedItem.Text;
        //Check for product
        VendorProductInfo _vpi = sc.GetVendorProductByVIDPID(vrp.VendorID, vrp.ProductID, PortalId);
        if (_vpi == null) {
          sc.AddVendorProduct(vrp);
        }
        else {
          lblMessage.Visible = true;
          lblMessage.Text = "Product already added to event.  Please select a different product.";
          return;
        }
      }

      BindProductGrid();

      clearTextBoxes();
      btnAddProduct.Text = "Add Product";
      btnAddProduct.Visible = true;
      lblMessage.Visible = true;
      lblMessage.Text = "Product Saved Successfully";
      lblEditorTitle.Text = "Add Product";
      mvMain.SetActiveView(viewEditProduct);
      ButtonStyles("btnEditProductNav");
    }

    public void BindProductGrid() {
      int iVendor = 0;

      // The grid filter is chosen in this order: the ddlVendor choice, then the vendor in
      // ViewState, then every vendor product in the portal. For example, with ddlVendor at "0" and
      // VendorID 7 stored, vendor 7's products are listed.
      if (ddlVendor.SelectedValue != "0") {
        iVendor = Convert.ToInt32(ddlVendor.SelectedValue);
        grdVendorProduct.DataSource = sc.ListVendorProductsByVID(iVendor, PortalId);
      }
      else if (ViewState["VendorID"] != null) {
        Int32.TryParse(ViewState["VendorID"].ToString(), out iVendor);
        grdVendorProduct.DataSource = sc.ListVendorProductsByVID(iVendor, PortalId);
      }
      else {
        grdVendorProduct.DataSource = sc.ListVendorProducts(PortalId);
      }
      grdVendorProduct.DataBind();
    }

    protected void lkUpdateProduct_Edit(object sender, EventArgs e) {
      LinkButton lnkUpdate = (LinkButton)sender;
      // The link's NamingContainer is its grid row, and that row's index picks the record ID out
      // of DataKeys.
      GridViewRow grdRow = (GridViewRow)lnkUpdate.NamingContainer;

      if (grdVendorProduct.DataKeys[grdRow.RowIndex].Value != null) {

        int lid = 0;
        Int32.TryParse(grdVendorProduct.DataKeys[grdRow.RowIndex].Value.ToString(), out lid);

        BindProductEdit(lid);
        btnAddProduct.Text = "Update Product";
        btnAddProduct.Visible = true;
        lblMessage.Visible = false;
        ddlProduct.Visible = false;
        lblProductName.Visible = true;

        ButtonStyles("btnEditProductNav");
        mvMain.SetActiveView(viewAddProduct);
        // The vendor comes from the row's lblVendorID label, not from the loaded record. It
        // preselects ddlVendor1 so that saving keeps the same vendor.
        int _vendorId = Convert.ToInt32(((Label)grdRow.FindControl("lblVendorID")).Text);
        ddlVendor1.SelectedValue = _vendorId.ToString();
      }

    }

    void BindProductEdit(Int32 vendorProductId) {
      // Fills the editor from one stored record, writing the return date with the short date
      // pattern "d".
      VendorProductInfo vrpi = sc.GetVendorProductByID(vendorProductId);
      hdProductID.Value = vrpi.ProductID.ToString();
      lblProductName.Text = vrpi.ProductName;
      txtQtyLimit.Text = vrpi.QtyLimit.ToString();
      txtQtyPurchased.Text = vrpi.QtyPurchased.ToString();
      txtQtyRefunded.Text = vrpi.QtyRefunded.ToString();
      txtQtyReturned.Text = vrpi.QtyReturned.ToString();
      txtReturnDate.Text = vrpi.ReturnDate.ToString("d", GetMyCurrency());
      txtReturnShipper.Text = vrpi.ReturnShipper.ToString();
      txtReturnNotes.Text = vrpi.ReturnNotes.ToString();
      txtAdjustedNotes.Text = vrpi.AdjustedNotes.ToString();

      txtComments.Text = vrpi.Comments;
      // Setting the ID last is what turns the next save into an update.
      VendorProductId = vendorProductId;
      lblEditorTitle.Text = "Edit Product";

    }

    protected void grdVendorProduct_RowDataBound(object sender, GridViewRowEventArgs e) {

      if (e.Row.RowType == DataControlRowType.DataRow)
      {
        Label lblProductID = (Label)e.Row.FindControl("lblProductID");
        // Looks up how many units have been ordered for this row's vendor and product. When
        // nothing is returned, qtyCount stays 0 and lblQtyCount keeps its bound text.
        VendorProductInfo vrp = sc.GetOrderCountByVID(Convert.ToInt32(((Label)e.Row.FindControl("lblVendorID")).Text), Convert.ToInt32(lblProductID.Text));
        decimal qtyCount = 0;
        if (vrp != null)
        {
          if (vrp.QtyCount > 0)
          {
            qtyCount = vrp.QtyCount;
          }

          Label lblQtyCount = (Label)e.Row.FindControl("lblQtyCount");
          lblQtyCount.Text = qtyCount.ToString();
        }
        Label lblQtyRemain = (Label)e.Row.FindControl("lblQtyRemaining");
        Label lblQtyLimit = (Label)e.Row.FindControl("lblQtyLimit");
        Label lblQtyPurchased = (Label)e.Row.FindControl("lblQtyPurchased");
        Label lblQtyRefunded = (Label)e.Row.FindControl("lblQtyRefunded");
        // Remaining is the limit minus orders minus net purchases. For example, a limit of 100, 20
        // ordered, 30 purchased and 5 refunded gives 100 - (20 + 25) = 55.
        decimal qtyRemaining = (Convert.ToDecimal(lblQtyLimit.Text)) - (qtyCount + (Convert.ToDecimal(lblQtyPurchased.Text) - Convert.ToDecimal(lblQtyRefunded.Text)));
        lblQtyRemain.Text = qtyRemaining.ToString();
      }
    }

    protected void grdVendorProduct_RowDeleting(object sender, GridViewDeleteEventArgs e) {

      GridViewRow grdRow = grdVendorProduct.Rows[e.RowIndex];
      // The record to delete is read from the row's lblVendorProductID label. The grid then leaves
      // edit mode and rebinds, so the row disappears.
      int lid = Convert.ToInt32(((Label)grdRow.FindControl("lblVendorProductID")).Text);
      sc.DeleteVendorProduct(lid);


      grdVendorProduct.EditIndex = -1;
      BindProductGrid();

    }

    protected void ddlVendor_SelectedIndexChanged(object sender, EventArgs e) {
      BindProductGrid();

    }

    protected void btnAddProductNav_Click(object sender, EventArgs e) {
      mvMain.SetActiveView(viewAddProduct);
      ButtonStyles("btnAddProductNav");
      ddlProduct.Visible = true;
      lblProductName.Visible = false;
      btnAddProduct.Text = "Add Product";
      lblEditorTitle.Text = "Add Product";
      lblMessage.Text = "";

      // Preselects the vendor from ViewState; when none is stored, 0 selects the "-Select-" row.
      ddlVendor1.SelectedValue = VendorId.ToString();
    }

    protected void btnEditProductNav_Click(object sender, EventArgs e) {
      mvMain.SetActiveView(viewEditProduct);
      ButtonStyles("btnEditProductNav");
      lblMessage.Text = "";
    }

    /// <summary>
    /// The button whose name equals sTarget turns white and the others grey. Any name outside the
    /// list greys all three. Each button is found inside ButtonRow.
    /// </summary>
    public void ButtonStyles(string sTarget) {
      string[] ctlButton =
          {
            "btnEditProductNav", "btnAddProductNav", "btnAdminMenu"
          };

      foreach (string name in ctlButton) {
        if (sTarget == name) {
          (ButtonRow.FindControl(name) as Button).Style["background-color"] = "#fff";
        }
        else
          (ButtonRow.FindControl(name) as Button).Style["background-color"] = "#ddd";
      }
    }

    /// <summary>
    /// Typed accessor that casts the request's profile to DefaultProfile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile {
      get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }


    protected void btnCancel_Click(object sender, EventArgs e) {
      mvMain.SetActiveView(viewEditProduct);
      ButtonStyles("btnEditProductNav");

    }

    /// <summary>
    /// Typed accessor that casts the running application instance to the site's global class.
    /// </summary>
    protected ASP.global_asax ApplicationInstance {
      get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected void btnBack_Click(object sender, EventArgs e) {
      // Reloads the current tab's page without this control's query values, such as VendorID.
      Response.Redirect(Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
    }

    /// <summary>
    /// Returns the NumberFormatInfo kept in session under "CurrencyFormat", or null when the
    /// session holds none.
    /// </summary>
    public NumberFormatInfo GetMyCurrency() {
      return (NumberFormatInfo)Session["CurrencyFormat"];
    }

    private bool GetSettingsValue(string key) {
      bool returnValue = false;
      if (!string.IsNullOrEmpty(key) && (base.Settings[key] != null)) {
        bool.TryParse(base.Settings[key].ToString(), out returnValue);
      }
      return returnValue;
    }

    /// <summary>
    /// Resets the form for a fresh add: ddlProduct goes back to the placeholder and VendorProductId
    /// to 0.
    /// </summary>
    public void clearTextBoxes() {

      ddlProduct.SelectedValue = "0";
      lblProductName.Text = string.Empty;
      txtQtyLimit.Text = string.Empty;
      txtQtyPurchased.Text = string.Empty;
      txtQtyRefunded.Text = string.Empty;
      txtQtyReturned.Text = string.Empty;
      txtReturnDate.Text = string.Empty;
      txtReturnShipper.Text = string.Empty;
      txtReturnNotes.Text = string.Empty;
      txtAdjustedNotes.Text = string.Empty;
      txtComments.Text = string.Empty;
      VendorProductId = 0;
    }

    #endregion

  }
}
