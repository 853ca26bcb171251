/*
 * Shows a signed-in customer's orders in a grid that is paged, sorted and searched on the server,
 * and shows each order's line items, payment history and totals when a row is chosen. From the
 * same page a bill-me-later order can be paid, either by a PayPal standard redirect or by manual
 * card entry. When an order's status is edited to Shipped, a payment authorized earlier is
 * captured through Authorize.Net. Paging, sort, filter and total count live in ViewState, while
 * page size and currency format live in Session. Page_Load must run first on every request: it
 * puts the store page id into a hidden field that the later handlers read back. Order lines must
 * be bound before totals are computed, because row binding adds each line into the shared
 * totalPrice field.
 */
namespace Valvilio.DNN.Modules.MyAccount
{
    using System;
    using DotNetNuke;
    using DotNetNuke.Common;
    using DotNetNuke.Common.Utilities;
    using DotNetNuke.Entities.Modules;
    using DotNetNuke.Entities.Users;
    using DotNetNuke.Framework;
    using DotNetNuke.Security;
    using DotNetNuke.Services.Exceptions;
    using DotNetNuke.Services.Localization;
    using System.Data;
    using System.Collections;
    using DotNetNuke.Services.Log.EventLog;
    using Valvilio.DNN.Modules.BuyNow;
    using System.Net;
    using System.Collections.Specialized;
    using System.IO;
    using System.Configuration;
    using Microsoft.VisualBasic;
    using System.Globalization;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    
        public partial class MyAccountManageOrders : PortalModuleBase
        {
            #region Private member

            EventLogController objEventLog = new EventLogController();
            ProductsController objProCon = new ProductsController();
            private StoreOrdersInfo objStoreOrder = new StoreOrdersInfo();
            private RegistrationController objRegistrationController = new RegistrationController();
            MyToolBox scToolBox = new MyToolBox();
            SCMail myMail = new SCMail();
            GetSCInfo myInfo = new GetSCInfo();
            PaymentGateway paymentGateway = new PaymentGateway();
            /// <summary>
            /// Running subtotal of the order lines. grdOrderDetails_RowDataBound adds to it while
            /// bindOrderDetails binds, and ShowOrderDetails reads it afterwards. The page builds a
            /// new control instance for each request, so it starts at zero each time.
            /// </summary>
            private decimal totalPrice = 0;
            /// <summary>
            /// MoreRecords value taken from the first order row that carries one. While it is zero,
            /// grdOrders_RowCreated keeps recomputing the pager; once it is set, later rows skip
            /// that work.
            /// </summary>
            private int iMore = 0;
            /// <summary>
            /// Zero-based offset of the first record on the current page, shown in lblResult. The
            /// field "to" below is the end offset for full pages.
            /// </summary>
            private int from = 0;
            private int to = 0;

            #endregion

            #region Event Handlers

            /// <summary>
            /// Adds the theme stylesheet to the page head. A MyAccountTheme value is placed between
            /// "theme" and ".css", so a setting of "blue" loads themeblue.css. Without the setting,
            /// the orange theme is used.
            /// </summary>
            protected void Page_Init(object sender, EventArgs e)
            {
                HtmlLink cssLink = new HtmlLink();
                cssLink.Attributes["rel"] = "stylesheet";
                cssLink.Attributes["type"] = "text/css";
                if (Settings["MyAccountTheme"] != null)
                {
                    cssLink.Href = "DesktopModules/Valvilio.BuyNow/theme" + Settings["MyAccountTheme"].ToString() + ".css";

                }
                else
                {
                    cssLink.Href = "DesktopModules/Valvilio.BuyNow/themeorange.css";

                }
                this.Page.Header.Controls.Add(cssLink);
            }

            /// <summary>
            /// Runs before every handler on both first loads and postbacks. It resolves the store
            /// page, binds orders on the first visit, finishes a pending PayPal return, caches the
            /// store currency format and sets up the tax rows for the configured tax mode.
            /// </summary>
            protected void Page_Load(object sender, System.EventArgs e)
            {
                Localization.LocalizeGridView(ref grdPayHist, LocalResourceFile);
                Localization.LocalizeGridView(ref grdOrderDetails, LocalResourceFile);
                Localization.LocalizeGridView(ref grdOrders, LocalResourceFile);
                LoadJQuery();
                int nTabID = 0;
                // The setting can be missing, empty, the "<None Specified>" placeholder or text
                // that is not a number. In each of these cases nTabID stays 0.
                if (Settings["MyAccountBuyNowPage"] != null && (Settings["MyAccountBuyNowPage"].ToString() != "" && Settings["MyAccountBuyNowPage"].ToString() != "<None Specified>"))
                {
                    int.TryParse(Settings["MyAccountBuyNowPage"].ToString(), out nTabID);
                }
                // With no store page the load stops here. Only the configuration message shows,
                // and no grid, currency or tax setup happens.
                if (nTabID <= 0)
                {
                    lblPayMessage.Text = Localization.GetString("lblConfigureSettingsMsg.Text", LocalResourceFile);
                    return;
                }
                // Kept in a hidden field so that postback handlers such as lkBuy_Click,
                // ibSubmitPayment_Click and GetBuyNowSettings can read the store page id back.
                this.hdBuyNowTabID.Value = nTabID.ToString();

                // The order grid is bound only on the first request. Postbacks rebind it through
                // the paging, sorting, search and edit handlers instead.
                if (!Page.IsPostBack)
                {
                    if (Context.User.Identity.IsAuthenticated)
                    {
                        // The page size goes into Session through the Records property, so a size
                        // chosen in the dropdown carries over to later visits in the same session.
                        this.Records = Convert.ToInt32(ddlRecords.SelectedValue);
                        bindgrdOrders();
                    }
                    else
                    {
                        // Anonymous visitors get only the sign-in link. The search and pager areas
                        // are hidden because there is no customer whose orders could be listed.
                        searchContainer.Visible = false;
                        orderNavContainer.Visible = false;
                        lbSignIn.Visible = true;
                    }
                }

                //integration of the 'Pay Pal' 
                if (Session["BankHosted_Redirect"] != null && (Session["BankHosted_Redirect"].ToString().Length > 1))
                {
                    // The flag is removed before processing, so a refresh of the returned page
                    // does not process the same PayPal return a second time.
                    string bankHostedRedirect = Session["BankHosted_Redirect"].ToString();
                    Session.Remove("BankHosted_Redirect");
                    //Process the payment
                    CheckBankHostedRedirect(bankHostedRedirect);
                }

                //Get the Culture of the Store to disply the Controls accordingly.
                if ((Session["CurrencyFormat"] == null) && (scToolBox.GetValvilioSettingString(nTabID, "StoreCurrency") != null))
                {
                    // The store currency setting is read as a culture name, and its
                    // NumberFormatInfo is cached in Session once for the session. GetMyCurrency
                    // returns that cached value for all money formatting and parsing below.
                    string storeCurrency = scToolBox.GetValvilioSettingString(nTabID, "StoreCurrency");
                    // The CultureInfo constructor throws for a name it does not recognise, so the
                    // setting must hold a valid culture name.
                    System.Globalization.NumberFormatInfo nfi = new System.Globalization.CultureInfo(storeCurrency).NumberFormat;
                    Session["CurrencyFormat"] = nfi;
                }

                //provide / prepare controls to display EUVAT 
                string st = scToolBox.GetValvilioSettingString(nTabID, "ValvilioTax");
                // The tax mode is kept in a hidden field so that ShowOrderDetails can choose the
                // tax rows and the total formula on a later postback.
                hdValvilioTax.Value = st;
                // Store-wide EU VAT shows a single rate row and hides order-detail column 4.
                // Per-product mode, below, shows that column, and ShowOrderDetails decides which
                // of the three rate rows appear.
                if (st == "EUVAT")   //Store Level EUVAT
                {
                    Session["EUVATEnable"] = true;
                    trOtherTax.Visible = false;     //hide the Other TAX 
                    trEUVAT0.Visible = true;
                    trEUVAT1.Visible = false;
                    trEUVAT2.Visible = false;
                    grdOrderDetails.Columns[4].Visible = false;
                }
                else if (st == "EUVATBYPRODUCT")
                {
                    Session["EUVATEnable"] = false;
                    trOtherTax.Visible = false;     //hide the Other TAX 
                    grdOrderDetails.Columns[4].Visible = true;
                }
                else  //other tax 
                {
                    // Any other mode, including an unset one, shows only the plain tax row.
                    trOtherTax.Visible = true;
                }
            }

            #endregion

            #region DropDown List Events

            /// <summary>
            /// Fetches one page of the current customer's orders. It passes PageNum, Records,
            /// Sortfield, SortOrder, Filter and the search text to ListMyAccountOrdersByFilter. It
            /// then clears the details and payment history grids so that no earlier selection stays
            /// on screen next to a new list.
            /// </summary>
            public void bindgrdOrders()
            {
                //Get the Current User as Customer from Customer Table
                CustomerInfo customer = objRegistrationController.GetCustomer(UserInfo.Username);
                // A user with no customer record, or with customer id 0, gets the no-orders
                // message and no grid binding.
                if (customer != null && customer.CustomerID > 0)
                {
                    ArrayList a = new ArrayList();
                    a = objProCon.ListMyAccountOrdersByFilter(this.PageNum, this.Records, this.Sortfield, this.SortOrder, this.Filter, txtSearch.Text, customer.CustomerID, PortalId);

                    // An empty page produces no data rows, so grdOrders_RowCreated never runs its
                    // pager logic. This branch writes "0-0 of 0" and disables all four pager links
                    // itself.
                    if (a.Count == 0)
                    {
                        this.to = 0;
                        this.from = 0;
                        this.TotalRecords = 0;
                        lblResult.Text = from.ToString() + "-" + TotalRecords.ToString() + " of " + TotalRecords.ToString();

                        lbFirst.Enabled = false;
                        lbPrev.Enabled = false;
                        lbNext.Enabled = false;
                        lbLast.Enabled = false;
                        dvPayMessage.Visible = true;
                        lblPayMessage.Text = Localization.GetString("lblNoOrdersMsg.Text", LocalResourceFile);
                    }
                    // Binding raises grdOrders_RowCreated for each row. The first data row sets
                    // TotalRecords and the pager state from the MoreRecords and TotalRecords
                    // columns.
                    grdOrders.DataSource = a;
                    grdOrders.DataBind();
                    grdOrderDetails.DataSource = null;
                    grdOrderDetails.DataBind();
                    grdPayHist.DataSource = null;
                    grdPayHist.DataBind();
                    lblPaymentHistory.Visible = false;
                    lblOrderDetail.Visible = false;
                    tblSubTotal.Visible = false;

                    lbSignIn.Visible = false;
                }
                else
                {
                    dvPayMessage.Visible = true;
                    lblPayMessage.Text = Localization.GetString("lblNoOrdersMsg.Text", LocalResourceFile);
                    lblPayMessage.CssClass = "ValvilioProdText";
                }
                //hide columns based on settings
                if (Settings["HideShipTo"] != null)
                {
                    // When HideShipTo parses true, the five ship-to columns at indexes 7 to 11 are
                    // hidden.
                    if ((this.grdOrders.Columns.Count > 4))
                    {
                        if (this.GetSettingsValue("HideShipTo"))
                        {
                            grdOrders.Columns[7].Visible = false;
                            grdOrders.Columns[8].Visible = false;
                            grdOrders.Columns[9].Visible = false;
                            grdOrders.Columns[10].Visible = false;
                            grdOrders.Columns[11].Visible = false;
                        }
                    }
                }

                // Column 2 (pay now) is shown only when ShowPayNow parses true. Column 1 (invoice
                // link) is hidden only when HideInvoiceLink parses true. A missing or unparseable
                // setting gives false in both cases.
                if (Settings["ShowPayNow"] != null && this.GetSettingsValue("ShowPayNow"))
                {
                    this.grdOrders.Columns[2].Visible = true;
                }
                else
                {
                    this.grdOrders.Columns[2].Visible = false;
                }
                if (Settings["HideInvoiceLink"] != null && this.GetSettingsValue("HideInvoiceLink"))
                {
                    this.grdOrders.Columns[1].Visible = false;
                }
                else
                {
                    this.grdOrders.Columns[1].Visible = true;
                }
            }
            /// <summary>
            /// Binds the lines of one order. Each bound row runs grdOrderDetails_RowCreated, which
            /// can show a download link, and grdOrderDetails_RowDataBound, which adds to
            /// totalPrice. Callers must therefore call this before reading totalPrice.
            /// </summary>
            public void bindOrderDetails(int orderID)
            {
                lblOrderDetail.Visible = true;
                ArrayList a = objProCon.ListStoreOrderDetailsbyID(orderID);
                // With one or more lines the list is bound directly. An order without lines falls
                // through to the placeholder table below.
                if (a.Count > 0)
                {
                    grdOrderDetails.DataSource = a;
                    grdOrderDetails.DataBind();
                }
                else
                {
                    //empty OrderDetail
                    try
                    {
                        // The placeholder table has the column names the grid's templates bind to
                        // (OrderID, ProductName, Quantity, UnitCost, WebServiceData and Download).
                        // One blank row is added so the grid renders its headers, and that row is
                        // then hidden.
                        DataTable dt = new DataTable();
                        DataColumn dataColumn = new DataColumn();
                        dataColumn.DataType = System.Type.GetType("System.Int32");
                        dataColumn.ColumnName = "OrderID";
                        dt.Columns.Add(dataColumn);

                        dataColumn = new DataColumn();
                        dataColumn.DataType = System.Type.GetType("System.String");
                        dataColumn.ColumnName = "ProductName";
                        dt.Columns.Add(dataColumn);

                        dataColumn = new DataColumn();
                        dataColumn.DataType = System.Type.GetType("System.Int32");
                        dataColumn.ColumnName = "Quantity";
                        dt.Columns.Add(dataColumn);

                        dataColumn = new DataColumn();
                        dataColumn.DataType = System.Type.GetType("System.Int32");
                        dataColumn.ColumnName = "UnitCost";
                        dt.Columns.Add(dataColumn);

                        dataColumn = new DataColumn();
                        dataColumn.DataType = System.Type.GetType("System.String");
                        dataColumn.ColumnName = "WebServiceData";
                        dt.Columns.Add(dataColumn);

                        dataColumn = new DataColumn();
                        dataColumn.DataType = System.Type.GetType("System.String");
                        dataColumn.ColumnName = "Download";
                        dt.Columns.Add(dataColumn);

                        DataRow dr = dt.NewRow();
                        dt.Rows.Add(dr);
                        grdOrderDetails.DataSource = dt;
                        grdOrderDetails.DataBind();
                        grdOrderDetails.Rows[0].Visible = false;
                    }
                    catch (Exception exc)
                    {
                        // Any failure while building the placeholder goes to the DotNetNuke module
                        // exception handler instead of ending the request.
                        Exceptions.ProcessModuleLoadException(this, exc);
                    }
                }

                //hide columns based on settings
                if (Settings["ShowWSField"] != null)
                {
                    // Column 6 follows ShowWSField, and an unparseable value hides it.
                    bool wsfield = false;
                    bool.TryParse(Settings["ShowWSField"].ToString(), out wsfield);
                    grdOrderDetails.Columns[6].Visible = wsfield;
                }
                if (Settings["HideDownloadLink"] != null)
                {
                    // HideDownloadLink also targets column 6 and is applied after ShowWSField. A
                    // true value therefore hides the column even when ShowWSField has just shown
                    // it.
                    bool downloadvisible = false;
                    bool.TryParse(Settings["HideDownloadLink"].ToString(), out downloadvisible);
                    if ((this.grdOrderDetails.Columns.Count > 6))
                    {
                        if ((downloadvisible == true))
                        {
                            grdOrderDetails.Columns[6].Visible = false;
                        }
                    }
                }
            }
            /// <summary>
            /// Binds the payment history of an order. The loop leaves the status of the last
            /// history row in ViewState["phStatus"], and grdOrderDetails_RowCreated checks that
            /// status before it shows download links. This must run before the order lines are
            /// bound.
            /// </summary>
            private void BindPaymentHistoryDetails(int orderID)
            {
                ArrayList paymentHistoryList = objProCon.GetAuthCode(orderID);
                if (paymentHistoryList != null && paymentHistoryList.Count > 0)
                {
                    foreach (PaymentHistoryInfo ph in paymentHistoryList)
                    {
                        ViewState["phStatus"] = ph.Status;
                    }
                    lblPaymentHistory.Visible = true;
                }
                grdPayHist.DataSource = paymentHistoryList;
                grdPayHist.DataBind();
            }

            /// <summary>
            /// Shows one order's payment history, lines and totals. The history comes first so that
            /// phStatus is set before the lines are bound by ShowOrderDetails.
            /// </summary>
            protected void lkSelect_Click(object sender, EventArgs e)
            {
                dvPayMessage.Visible = true;
                // The clicked link's NamingContainer is the grid row, so the hidden labels of that
                // row hold the order's ids and amounts.
                GridViewRow Row = (GridViewRow)((LinkButton)sender).NamingContainer;
                int orderID = Convert.ToInt32(((Label)Row.FindControl("lblOrderID")).Text);
                BindPaymentHistoryDetails(orderID);
                ShowOrderDetails(sender);
                lblPaymentHistory.Visible = true;
                grdPayHist.Visible = true;

                // The stored index defaults to 0, so the first selection un-highlights row 0.
                // After that the previously chosen row loses its highlight and the current row
                // gains it.
                if (this.PrevOrderRowIndex >= 0)
                {
                    // The stored index is checked against the current row count, because the page
                    // may now hold fewer rows than when that index was saved.
                    GridViewRow PrevRow = PrevOrderRowIndex < grdOrders.Rows.Count ? grdOrders.Rows[PrevOrderRowIndex] : null;
                    if (PrevRow != null)
                        PrevRow.CssClass = "UnSelectedRowStyle";
                    Row.CssClass = "SelectedRowStyle";
                    this.PrevOrderRowIndex = Row.RowIndex;
                }

            }
            /// <summary>
            /// Opens the payment popup for a bill-me-later order. It shows the order's totals,
            /// fills the address fields from the row's labels and records the gateway and module
            /// ids in hidden fields for ibSubmitPayment_Click.
            /// </summary>
            protected void lkBuy_Click(object sender, EventArgs e)
            {
                dvPayMessage.Visible = true;
                ShowOrderDetails(sender);
                int nTabID = 0;
                int.TryParse(hdBuyNowTabID.Value, out nTabID);
                // Without a store page id there is no gateway setting to read, so the popup is
                // never opened.
                if (nTabID <= 0)
                {
                    return;
                }
                //get the moduleID of the Module BuyNow from the Page BuyNow Tabid/Pageid
                int moduleID = scToolBox.GetModuleIdByName(nTabID, "Valvilio.BuyNow");
                ModuleController moduleController = new ModuleController();
                ModuleInfo moduleInfo = moduleController.GetModule(moduleID);

                // The TabModuleID saved here is later passed to SendMail as the module whose
                // settings build the order email.
                hdBuyNowTabModuleID.Value = moduleInfo.TabModuleID.ToString();
                string gateway = scToolBox.GetValvilioSettingString(nTabID, "Gateway");
                hdGateway.Value = gateway;
                // For PayPal standard, ibSubmitPayment_Click uses none of the card fields, so the
                // rows for card number, expiry and security code are hidden.
                if (gateway == "PAYPALSTD")
                {
                    trCreditCardNumber.Visible = false;
                    trCreditCardMessage.Visible = false;
                    trSpacer2.Visible = false;
                    trExpirationDate.Visible = false;
                    trSecurityCode.Visible = false;
                }

                GridViewRow Row = (GridViewRow)((LinkButton)sender).NamingContainer;
                txtName.Text = ((Label)Row.FindControl("lblFirstName")).Text + " " + ((Label)Row.FindControl("lblLastName")).Text;
                txtAddress.Text = ((Label)Row.FindControl("lblShipAddress1")).Text;
                txtCity.Text = ((Label)Row.FindControl("lblCity")).Text;
                txtZip.Text = ((Label)Row.FindControl("lblShipZipCode")).Text;
                // Countries are bound before the row's country is selected, and states are bound
                // after it, so that BindState lists the states of the selected country. Countries
                // are matched by value (code) and states by text.
                BindCountry();
                string country = ((Label)Row.FindControl("lblCountry")).Text;
                ddlCountry.ClearSelection();
                if (ddlCountry.Items.FindByValue(country) != null)
                {
                    ddlCountry.Items.FindByValue(country).Selected = true;
                }
                BindState();
                SetYear();
                string state = ((Label)Row.FindControl("lblState")).Text;
                ddlState.ClearSelection();
                if (ddlState.Items.FindByText(state) != null)
                {
                    ddlState.Items.FindByText(state).Selected = true;
                }
                // The state is also copied into the free-text box, which BindState shows instead
                // of the dropdown for countries that have no state list.
                txtState.Text = state;

                if (this.PrevOrderRowIndex >= 0)
                {
                    GridViewRow PrevRow = PrevOrderRowIndex < grdOrders.Rows.Count ? grdOrders.Rows[PrevOrderRowIndex] : null;
                    if (PrevRow != null)
                        PrevRow.CssClass = "UnSelectedRowStyle";
                    Row.CssClass = "SelectedRowStyle";
                    this.PrevOrderRowIndex = Row.RowIndex;
                }
                //Hide the Payment History
                lblPaymentHistory.Visible = false;
                grdPayHist.Visible = false;

                ClientScriptManager cs = Page.ClientScript;
                // A startup script calls showPayPopup on the client once the page has loaded,
                // which opens the payment popup.
                cs.RegisterStartupScript(GetType(), "load", "<script type=\"text/javascript\">\nshowPayPopup();\n</script>");
            }
            /// <summary>
            /// Computes and displays the totals of the clicked order. It binds the lines first so
            /// that totalPrice is filled, then reads discount, tax, shipping, handling and
            /// surcharge from the row's labels. It also copies the ids and totals into hidden
            /// fields for payment.
            /// </summary>
            private void ShowOrderDetails(object sender)
            {
                GridViewRow Row = (GridViewRow)((LinkButton)sender).NamingContainer;
                int orderID = Convert.ToInt32(((Label)Row.FindControl("lblOrderID")).Text);
                this.bindOrderDetails(orderID);

                decimal discount = new decimal(0);
                // Label text that does not parse leaves the amount at 0. A discount of 0 also
                // leaves its row in whatever visibility it had before.
                decimal.TryParse(((Label)Row.FindControl("lblDiscount")).Text, out discount);
                if (discount > 0)
                {
                    trDiscount.Visible = true;
                    lblDiscount.Text = string.Format(GetMyCurrency(), "{0:c}", discount);
                }
                decimal tax = new decimal(0);
                decimal.TryParse(((Label)Row.FindControl("lblTax")).Text, out tax);
                lblTax.Text = string.Format(GetMyCurrency(), "{0:c}", tax);     //base tax , for Valvilio Tax None 

                // Store-wide EU VAT: the invoice rate is a percentage, so 20 becomes 0.20 and is
                // shown as a one-decimal percent. The amount shown is the order's own tax.
                if (hdValvilioTax.Value == "EUVAT")
                {
                    //retrieve the EUVAT rate from the orderinvoice
                    InvoiceToInfo objInvoiceTo = objRegistrationController.GetInvoiceToForOrder(orderID);
                    if (objInvoiceTo != null)
                    {
                        lblEUVATLabel0.Text = string.Format(GetMyCurrency(), Localization.GetString("EUVATLabel.Text", LocalResourceFile), (objInvoiceTo.EUVATRate / 100).ToString("P1"));
                        lblEUVATAmount0.Text = lblTax.Text;
                    }
                    trEUVAT0.Visible = true;
                }
                else if (hdValvilioTax.Value == "EUVATBYPRODUCT")
                {
                    //retrieve the EUVAT rate from the orderinvoice
                    InvoiceToInfo objInvoiceTo = objRegistrationController.GetInvoiceToForOrder(orderID);
                    if (objInvoiceTo != null)
                    {
                        trEUVAT0.Visible = false;
                        trEUVAT1.Visible = false;
                        trEUVAT2.Visible = false;

                        // Per-product EU VAT: the tax is rebuilt as the sum of up to three rate
                        // bands whose rate is above zero. Amounts of 5.00 and 1.50 give a tax of
                        // 6.50, and that sum replaces the row's tax in both the label and the
                        // total.
                        tax = new decimal(0);
                        if (objInvoiceTo.EUVATRate0 > 0)
                        {
                            trEUVAT0.Visible = true;
                            lblEUVATLabel0.Text = string.Format(GetMyCurrency(), Localization.GetString("EUVATLabel.Text", LocalResourceFile), (objInvoiceTo.EUVATRate0 / 100).ToString("P1"));
                            lblEUVATAmount0.Text = string.Format(GetMyCurrency(), "{0:C}", objInvoiceTo.EUVATAmount0);
                            tax = tax + objInvoiceTo.EUVATAmount0;
                        }
                        if (objInvoiceTo.EUVATRate1 > 0)
                        {
                            trEUVAT1.Visible = true;
                            lblEUVATLabel1.Text = string.Format(GetMyCurrency(), Localization.GetString("EUVATLabel.Text", LocalResourceFile), (objInvoiceTo.EUVATRate1 / 100).ToString("P1"));
                            lblEUVATAmount1.Text = string.Format(GetMyCurrency(), "{0:C}", objInvoiceTo.EUVATAmount1);
                            tax = tax + objInvoiceTo.EUVATAmount1;
                        }
                        if (objInvoiceTo.EUVATRate2 > 0)
                        {
                            trEUVAT2.Visible = true;
                            lblEUVATLabel2.Text = string.Format(GetMyCurrency(), Localization.GetString("EUVATLabel.Text", LocalResourceFile), (objInvoiceTo.EUVATRate2 / 100).ToString("P1"));
                            lblEUVATAmount2.Text = string.Format(GetMyCurrency(), "{0:C}", objInvoiceTo.EUVATAmount2);
                            tax = tax + objInvoiceTo.EUVATAmount2;
                        }
                        lblTax.Text = string.Format(GetMyCurrency(), "{0:c}", tax);     //rewrite & sum the tax field
                    }
                }
                // Shipping and handling are shown as one combined amount, but they are still added
                // separately in the total below.
                decimal shipping = new decimal(0);
                decimal.TryParse(((Label)Row.FindControl("lblShipping")).Text, out shipping);
                decimal handling = new decimal(0);
                decimal.TryParse(((Label)Row.FindControl("lblHandling")).Text, out handling);
                lblShipTotal.Text = string.Format(GetMyCurrency(), "{0:c}", shipping + handling);

                decimal surcharge = new decimal(0);
                decimal.TryParse(((Label)Row.FindControl("lblSurcharge")).Text, out surcharge);
                if (surcharge > 0)
                {
                    trSurcharge.Visible = true;
                    lblSurcharge.Text = string.Format(GetMyCurrency(), "{0:c}", surcharge);
                }

                //calculate the total
                lblSubTotal.Text = string.Format(GetMyCurrency(), "{0:c}", totalPrice);
                // The subtotal and total are kept in hidden fields. ibSubmitPayment_Click passes
                // them to the gateway and the order email, and also puts them in the PayPal return
                // URL.
                hdSubTotal.Value = totalPrice.ToString();
                // Total is subtotal + tax + shipping + handling + surcharge - discount. For
                // example, 100 + 20 + 5 + 2 + 0 - 10 = 117. The VATProdInclusive mode leaves tax
                // out of the sum.
                if ((hdValvilioTax.Value == "EUVAT") || (hdValvilioTax.Value == "EUVATBYPRODUCT"))
                {
                    lblOrderTotal.Text = string.Format(GetMyCurrency(), "{0:c}", (totalPrice + tax + shipping + handling + surcharge - discount));
                    hdTotal.Value = (totalPrice + tax + shipping + handling + surcharge - discount).ToString();
                }
                else if ((hdValvilioTax.Value != null) && (hdValvilioTax.Value == "VATProdInclusive"))
                {
                    lblOrderTotal.Text = string.Format(GetMyCurrency(), "{0:c}", (totalPrice + shipping + handling + surcharge - discount));
                    hdTotal.Value = (totalPrice + shipping + handling + surcharge - discount).ToString();
                }
                else
                {
                    lblOrderTotal.Text = string.Format(GetMyCurrency(), "{0:c}", (totalPrice + tax + shipping + handling + surcharge - discount));
                    hdTotal.Value = (totalPrice + tax + shipping + handling + surcharge - discount).ToString();
                }
                tblSubTotal.Visible = true;
                // These ids identify the order, customer and payment record to
                // ibSubmitPayment_Click on the next postback.
                hdOrderID.Value = ((Label)Row.FindControl("lblOrderID")).Text;
                hdCustomerID.Value = ((Label)Row.FindControl("lblCustomerID")).Text;
                hdPayHistID.Value = ((Label)Row.FindControl("lblPayHistID")).Text;
                grdOrderDetails.Visible = true;
            }
            /// <summary>
            /// For the row being edited, the status dropdown is preselected from the stored order.
            /// For every bound data row, the pay link is shown when the status is BillMeLater.
            /// </summary>
            protected void grdOrders_RowDataBound(object sender, GridViewRowEventArgs e)
            {
                // GridView combines the Alternate and Edit flags when the row being edited is an
                // alternating row, so both states are tested.
                if (e.Row.RowState == (DataControlRowState.Alternate | DataControlRowState.Edit) || e.Row.RowState == DataControlRowState.Edit)
                {
                    string id = ((Label)e.Row.FindControl("lblOrderID1")).Text;
                    DropDownList ddl = (DropDownList)e.Row.FindControl("ddlStatus");
                    StoreOrdersInfo a = objProCon.GetStoreOrders(System.Convert.ToInt32(id));
                    ddl.ClearSelection();
                    // A stored status that has no matching dropdown text leaves nothing selected.
                    if (ddl.Items.FindByText(a.Status) != null)
                    {
                        ddl.Items.FindByText(a.Status).Selected = true;
                    }
                }
                if (e.Row.RowType == DataControlRowType.DataRow && e.Row.DataItem != null)
                {
                    Label l = (Label)e.Row.FindControl("lblStatus");
                    if (l.Text == "BillMeLater")
                    {
                        // Only the BillMeLater status turns on the pay link. Other rows keep the
                        // visibility set in the markup.
                        Control c = e.Row.FindControl("lkBuy");
                        c.Visible = true;
                    }
                }
            }
            /// <summary>
            /// Marks every data row as unselected, then works out the pager state from the first
            /// row that carries a MoreRecords value. The rows expose the MoreRecords and
            /// TotalRecords columns returned by the order query.
            /// </summary>
            protected void grdOrders_RowCreated(object sender, GridViewRowEventArgs e)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    e.Row.CssClass = "UnSelectedRowStyle";
                }
                if (iMore == 0)
                {
                    if (e.Row.RowType == DataControlRowType.DataRow)
                    {
                        object mr = DataBinder.Eval(e.Row.DataItem, "MoreRecords");
                        object tr = DataBinder.Eval(e.Row.DataItem, "TotalRecords");
                        if (mr != null)
                        {
                            iMore = System.Convert.ToInt32(mr.ToString());
                            this.TotalRecords = System.Convert.ToInt32(tr.ToString());
                        }

                    }
                    // The pager is enabled only when there are more records or the page is not the
                    // first. First and Prev are off on page 1, and Next and Last are off when
                    // nothing follows.
                    if (iMore > 0 || PageNum > 1)
                    {
                        if (PageNum == 1)
                        {
                            lbFirst.Enabled = false;
                            lbPrev.Enabled = false;
                            lbNext.Enabled = true;
                            lbLast.Enabled = true;
                        }
                        else
                        {
                            if (iMore > 0 && PageNum > 1)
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
                                lbNext.Enabled = false;
                                lbLast.Enabled = false;
                            }
                        }

                        if (PageNum == 1)
                        {
                            this.from = 0;
                        }
                        else
                        {
                            // The offset is zero-based. With a page size of 10 on page 3, from is
                            // 20 and to is 30.
                            this.from = ((PageNum - 1) * Convert.ToInt32(this.ddlRecords.SelectedItem.Value));
                        }

                        this.to = PageNum * Convert.ToInt32(this.ddlRecords.SelectedItem.Value);

                        // On the last page the label ends at the total. With 25 records and page
                        // 3, it reads "20-25 of 25"; on a full middle page it reads "20-30 of 57".
                        if (iMore == 0)
                        {
                            this.lblResult.Text = from.ToString() + "-" + TotalRecords + " of " + TotalRecords;
                        }
                        else
                        {
                            this.lblResult.Text = from.ToString() + "-" + to.ToString() + " of " + TotalRecords;
                        }
                    }
                    else
                    {
                        // Everything fits on the first page, so the label reads "0-N of N" and all
                        // pager links are disabled.
                        lblResult.Text = from.ToString() + "-" + TotalRecords.ToString() + " of " + TotalRecords.ToString();
                        lbFirst.Enabled = false;
                        lbPrev.Enabled = false;
                        lbNext.Enabled = false;
                        lbLast.Enabled = false;
                    }
                }
            }
            /// <summary>
            /// A changed EditIndex takes effect only after a rebind, so both edit handlers call
            /// bindgrdOrders again.
            /// </summary>
            protected void grdOrders_RowEditing(object sender, GridViewEditEventArgs e)
            {
                grdOrders.EditIndex = e.NewEditIndex;
                bindgrdOrders();
            }
            protected void grdOrders_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
            {
                grdOrders.EditIndex = -1;
                bindgrdOrders();
            }
            /// <summary>
            /// Saves the status chosen in the edit row. When the AuthOnly setting is true and an
            /// order that was not BillMeLater becomes Shipped, the authorized payment is captured
            /// through ProcessTransaction.
            /// </summary>
            protected void grdOrders_RowUpdating(object sender, GridViewUpdateEventArgs e)
            {
                GridViewRow row = grdOrders.Rows[e.RowIndex];
                int id = Convert.ToInt32(grdOrders.DataKeys[e.RowIndex].Value);
                // The order id is written to the event log as an admin alert before anything is
                // changed.
                objEventLog.AddLog("grdOrders_RowUpdating", id.ToString(), PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);
                objStoreOrder = objProCon.GetStoreOrders(id);

                string st = ((DropDownList)row.FindControl("ddlStatus")).SelectedItem.Text;
                string oldStatus = objStoreOrder.Status;
                objStoreOrder.Status = st;
                // The new status is saved before the capture, so a failed capture must write the
                // old status back, as the block below does.
                objProCon.UpdateStoreOrders(objStoreOrder);
                grdOrders.EditIndex = -1;
                bool authOnly = false;
                if (Settings["AuthOnly"] != null)
                {
                    // Convert.ToBoolean throws on text other than true or false, so AuthOnly must
                    // hold a boolean value when present.
                    authOnly = Convert.ToBoolean(Settings["AuthOnly"]);
                }
                if (oldStatus != "BillMeLater" && st == "Shipped")
                {
                    if (authOnly)
                    {
                        PaymentStatusInfo ps = ProcessTransaction(id);
                        // A capture the gateway does not approve leaves the order as it was, with
                        // the gateway's answer shown.
                        if (ps.Status != "True")
                        {
                            objStoreOrder.Status = oldStatus;
                            objProCon.UpdateStoreOrders(objStoreOrder);
                            dvPayMessage.Visible = true;
                            lblPayMessage.Text = ps.Notes;
                        }
                    }
                }
                bindgrdOrders();
            }
            /// <summary>
            /// Each sort request flips the direction, whether or not the same column was sorted
            /// last, and returns to page 1.
            /// </summary>
            protected void grdOrders_Sorting(Object sender, GridViewSortEventArgs e)
            {
                this.Sortfield = e.SortExpression.ToString();
                if (this.SortOrder == "ASC")
                {
                    this.SortOrder = "DESC";
                }
                else
                {
                    this.SortOrder = "ASC";
                }
                this.PageNum = 1;
                this.bindgrdOrders();
            }
            /// <summary>
            /// Submits payment for the order chosen in lkBuy_Click. All ids and amounts come from
            /// the hidden fields set there and in ShowOrderDetails.
            /// </summary>
            protected void ibSubmitPayment_Click(object sender, EventArgs e)
            {
                // The return URL carries CustomerID, OrderID, PayHistID, BuyNowTabModuleID, Total
                // and SubTotal as query parameters. CheckBankHostedRedirect reads those same names
                // when PayPal sends the customer back.
                string returnURL = EditUrl("OrderID", hdOrderID.Value, "MyAccountManageOrders", "CustomerID=" + hdCustomerID.Value, "PayHistID=" + hdPayHistID.Value, "BuyNowTabModuleID=" + hdBuyNowTabModuleID.Value, "Total=" + hdTotal.Value, "SubTotal=" + hdSubTotal.Value);
                int customerID = Convert.ToInt32(hdCustomerID.Value);
                int orderID = Convert.ToInt32(hdOrderID.Value);
                int payhistID = Convert.ToInt32(hdPayHistID.Value);
                CustomerInfo customer = myInfo.GetCustomerInfo(customerID);
                if (customer != null)
                {
                    // The gateway value was saved by lkBuy_Click. Any value other than PAYPALSTD
                    // or MANUAL does nothing.
                    switch (hdGateway.Value)
                    {
                        case "PAYPALSTD":
                            // PayPal standard hands the customer off to PayPal with the total and
                            // return URL. The result is handled on the return load through
                            // CheckBankHostedRedirect.
                            paymentGateway.RedirectPayPalStandard(Convert.ToInt32(hdBuyNowTabID.Value), customer, Convert.ToInt32(hdOrderID.Value), Convert.ToDecimal(hdTotal.Value), returnURL);
                            break; ;
                        case "MANUAL":
                            // The manual gateway gets the card number and an expiry made of the
                            // month value followed by the two-digit year value that SetYear gives
                            // each year item.
                            paymentGateway.ProcessManual(Convert.ToInt32(hdBuyNowTabID.Value), customer, orderID, Convert.ToDecimal(hdTotal.Value), txtAccountNumber.Text, ddlExpireMonth.SelectedValue + ddlExpireYear.SelectedValue);
                            // After a manual payment the order email is sent, the order list is
                            // rebound to show the new state, and the form is cleared.
                            myMail.SendMail(Convert.ToInt32(hdBuyNowTabModuleID.Value), customer, myInfo.GetOrderInfo(orderID, Convert.ToDecimal(hdTotal.Value), Convert.ToDecimal(hdSubTotal.Value)), myInfo.GetAccountInfo(payhistID), GetEmailLabels(), GetBuyNowSettings(), UserInfo, objRegistrationController.GetInvoiceToForOrder(orderID), "Order");
                            bindgrdOrders();
                            grdOrderDetails.Visible = false;
                            ClearPaymentForm();
                            dvPayMessage.Visible = true;
                            lblPayMessage.Text = Localization.GetString("PaymentSuccessMsg.Text", LocalResourceFile);
                            break; ;
                    }

                }
            }
            /// <summary>
            /// Hides the order lines and their heading when the payment popup is cancelled. The
            /// totals and payment history are left as they are.
            /// </summary>
            protected void ibCancel_Click(object sender, EventArgs e)
            {
                grdOrderDetails.Visible = false;
                lblOrderDetail.Visible = false;
            }
            /// <summary>
            /// Resets the payment form. The state dropdown goes back to the "0" placeholder that
            /// BindState inserts at the top, and the country dropdown goes back to "0" as well.
            /// </summary>
            public void ClearPaymentForm()
            {
                txtAccountNumber.Text = "";
                txtAddress.Text = "";
                txtCity.Text = "";
                txtCVV2.Text = "";
                txtName.Text = "";
                txtState.Text = "";
                txtZip.Text = "";
                ddlCountry.SelectedValue = "0";
                ddlState.SelectedValue = "0";
            }
            /// <summary>
            /// Shows a product's download link on an order line only when the stored payment status
            /// is "true" or "approved", compared without regard to case. DataItem is set only while
            /// the grid is being data-bound, so the link is set on binding requests only.
            /// </summary>
            protected void grdOrderDetails_RowCreated(object sender, GridViewRowEventArgs e)
            {
                //In case of download type
                if ((e.Row.RowType == DataControlRowType.DataRow) && (e.Row.DataItem != null))
                {
                    Control lb = e.Row.FindControl("lnkDownloadNow");
                    try
                    {
                        if (ViewState["phStatus"] != null)
                        {
                            if (ViewState["phStatus"].ToString().ToLower() == "true" || ViewState["phStatus"].ToString().ToLower() == "approved")
                            {
                                StoreOrderDetailsInfo soDetails = e.Row.DataItem as StoreOrderDetailsInfo;
                                if (soDetails != null)
                                {
                                    ProductsInfo product = new ProductsInfo();
                                    product = objProCon.GetProducts(soDetails.ProductID);
                                    if ((product != null) && !string.IsNullOrEmpty(product.DownloadUrl) && (lb != null))
                                    {
                                        // With AutoGUID the line's GUID is appended straight onto
                                        // the product's download URL, with no separator added,
                                        // which makes the link unique to that order line.
                                        var urlToShow = product.DownloadUrl;
                                        if (product.AutoGUID)
                                            urlToShow = string.Format("{0}{1}", urlToShow, soDetails.OrderDetailGUID);

                                        ((HtmlAnchor)lb).HRef = urlToShow;
                                        lb.Visible = true;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure is logged as an admin alert and the row renders without a
                        // link, so one bad product does not stop the grid.
                        objEventLog.AddLog("Cannot Display Product URL ", ex.Message, PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);
                    }
                } 
            }

            /// <summary>
            /// Formats each line's unit cost in the store currency and adds its extended price to
            /// totalPrice, which ShowOrderDetails later uses as the subtotal.
            /// </summary>
            protected void grdOrderDetails_RowDataBound(object sender, GridViewRowEventArgs e)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    Label lblUnitCost = (Label)e.Row.FindControl("lblUnitCost");
                    decimal bal = Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "UnitCost"));
                    lblUnitCost.Text = bal.ToString("C", this.GetMyCurrency());
                }

                // Calculate the Total Price
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    Label lblExtendedPrice = (Label)e.Row.FindControl("lblExtendedPrice");
                    // The extended price is parsed back from the label's text as currency with the
                    // store format. That text must be in the same format, or decimal.Parse throws.
                    decimal decPrice = decimal.Parse(lblExtendedPrice.Text, System.Globalization.NumberStyles.Currency, this.GetMyCurrency());
                    totalPrice = totalPrice + decPrice;
                }
            }
            /// <summary>
            /// Formats each payment amount in the store currency held in Session.
            /// </summary>
            protected void grdPayHist_RowDataBound(object sender, GridViewRowEventArgs e)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    Label lblAmt = (Label)e.Row.FindControl("lblAmount");
                    decimal bal = Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "Amount"));
                    lblAmt.Text = bal.ToString("C", this.GetMyCurrency());
                }
            }
            /// <summary>
            /// A new page size is stored in Session and the list returns to page 1. The search
            /// field chosen in ddlSearch becomes the filter only when search text is present.
            /// </summary>
            protected void ddlRecords_SelectedIndexChanged(object sender, EventArgs e)
            {
                this.Records = System.Convert.ToInt32(ddlRecords.SelectedValue);
                this.PageNum = 1;
                if (txtSearch.Text != "")
                {
                    this.Filter = ddlSearch.SelectedItem.Text;
                }
                else { this.Filter = null; }
                this.bindgrdOrders();

            }
            protected void btnSearch_Click(object sender, EventArgs e)
            {
                if (txtSearch.Text != "")
                {
                    this.Filter = ddlSearch.SelectedItem.Text;
                }
                else { this.Filter = null; }
                this.PageNum = 1;
                this.bindgrdOrders();
            }
            /// <summary>
            /// Every pager handler changes only PageNum and rebinds. The pager buttons are
            /// re-enabled or disabled by grdOrders_RowCreated during that bind.
            /// </summary>
            protected void lbFirst_Click(object sender, EventArgs e)
            {
                this.PageNum = 1;
                bindgrdOrders();
            }
            protected void lbPrev_Click(object sender, EventArgs e)
            {
                this.PageNum = this.PageNum - 1;
                bindgrdOrders();

            }
            protected void lbNext_Click(object sender, EventArgs e)
            {
                this.PageNum = this.PageNum + 1;
                this.bindgrdOrders();

            }
            protected void lbLast_Click(object sender, EventArgs e)
            {
                // The last page is TotalRecords divided by the page size, rounded up. 20 records
                // at 10 per page give page 2, and 25 records give page 3.
                if (this.TotalRecords % this.Records == 0)
                {
                    this.PageNum = this.TotalRecords / this.Records;
                }
                else
                {
                    this.PageNum = this.TotalRecords / this.Records + 1;
                }
                bindgrdOrders();
                // These are disabled after the bind, which ensures they are off on the last page
                // whatever grdOrders_RowCreated set.
                lbNext.Enabled = false;
                lbLast.Enabled = false;
            }
            #endregion
            #region Drop-down boxes

            /// <summary>
            /// Returns true when the selected country, or an empty country code when nothing is
            /// selected, has at least one state row.
            /// </summary>
            private bool HasStates()
            {
                string strCountry = string.Empty;
                if (ddlCountry.SelectedItem != null)
                {
                    strCountry = ddlCountry.SelectedItem.Value;
                }
                DataSet ds = objProCon.GetStates(strCountry);
                if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Binds countries with the country name as text and the code as value. Country lookups
            /// elsewhere match on the code.
            /// </summary>
            private void BindCountry()
            {
                ddlCountry.ClearSelection();
                DataSet ds = objProCon.GetCountry();
                if (ds != null)
                {
                    ddlCountry.DataSource = ds;
                    ddlCountry.DataTextField = "Country";
                    ddlCountry.DataValueField = "Code";
                    ddlCountry.DataBind();
                }
            }
            /// <summary>
            /// Binds the states of the selected country, using US when nothing or the "0"
            /// placeholder is selected. With states, it adds a "0" placeholder at the top and uses
            /// the dropdown with the state and zip validators. Without states, it shows the
            /// free-text box and turns both validators off.
            /// </summary>
            private void BindState()
            {
                string strCountry = "US";
                if (ddlCountry.SelectedItem != null && ddlCountry.SelectedItem.Value != "0")
                {
                    strCountry = ddlCountry.SelectedItem.Value;
                }
                DataSet ds = objProCon.GetStates(strCountry);
                if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
                {
                    DataTable dt = ds.Tables[0];
                    DataRow row = dt.NewRow();
                    row["State"] = Localization.GetString("Select_State.Text", this.LocalResourceFile);
                    row["StateCode"] = "0";
                    dt.Rows.InsertAt(row, 0);

                    ddlState.DataSource = ds;
                    ddlState.DataTextField = "State";
                    ddlState.DataValueField = "StateCode";
                    ddlState.DataBind();
                    ddlState.Visible = true;
                    rfvState.Enabled = true;
                    rfvState.Visible = true;
                    txtState.Visible = false;
                    rfvZip.Visible = true;
                    rfvZip.Enabled = true;
                    ddlState.Focus();
                }
                else
                {
                    ddlState.Visible = false;
                    rfvState.Enabled = false;
                    rfvState.Visible = false;
                    txtState.Visible = true;
                    rfvZip.Visible = false;
                    rfvZip.Enabled = false;
                }
            }
            /// <summary>
            /// A country change rebinds the state list so it matches the new country.
            /// </summary>
            protected void ddlCountry_SelectedIndexChanged(object sender, EventArgs e)
            {
                BindState();
                txtState.Focus();
            }
            #endregion

            /// <summary>
            /// Captures an authorized payment for an order through Authorize.Net. It takes the auth
            /// code, amount, expiry and encrypted card number from the order's first payment
            /// history row, posts a CAPTURE_ONLY request and maps the delimited reply to a
            /// PaymentStatusInfo.
            /// </summary>
            private PaymentStatusInfo ProcessTransaction(int orderID)
            {
                // The URL comes from the AuthorizeNet.Url app setting, with the live gateway as
                // the default. TestMode switches to the test gateway; Convert.ToBoolean turns a
                // missing setting into false.
                string url = ConfigurationSettings.AppSettings["AuthorizeNet.Url"] ?? "https://secure.authorize.net/gateway/transact.dll";
                bool TestModes = Convert.ToBoolean(Settings["TestMode"]);
                if (TestModes.ToString() == "True")
                {
                    url = "https://test.authorize.net/gateway/transact.dll";
                }
                objEventLog.AddLog("GateWay", "Processing Transaction", PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);
                objEventLog.AddLog("Order ID", orderID.ToString(), PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);
                //Get  Authorized Order
                ArrayList alist = objProCon.GetAuthCode(orderID);
                PaymentHistoryInfo ph = new PaymentHistoryInfo();
                objEventLog.AddLog("Count", alist.Count.ToString(), PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);
                if (alist.Count > 0)
                {
                    // Only the first history row is used for the auth code and card data.
                    ph = (PaymentHistoryInfo)alist[0];

                    objEventLog.AddLog("ProcessTransaction,CostomerID", ph.CustomerID.ToString(), PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);
                    objEventLog.AddLog("ProcessTransaction,AuthCode", ph.AuthCode.ToString(), PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);
                }
                CustomerInfo pi = new CustomerInfo();
                objEventLog.AddLog("ProcessTransaction,CostomerID", ph.CustomerID.ToString(), PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);
                pi = objRegistrationController.GetCustomerByID(ph.CustomerID);
                objEventLog.AddLog("ProcessTransaction,CostomerID", ph.CustomerID.ToString(), PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);
                // The stored card number is encrypted; Account decrypts it with the configured key
                // before it is sent.
                string acc = Account(ph.AcctNo);

                //Setup the collection of Post Name Value Pairs
                NameValueCollection nvc = new NameValueCollection();
                PaymentStatusInfo ps = new PaymentStatusInfo();
                // The request asks for a delimited reply with "~" between fields and an apostrophe
                // around each field, so the reply looks like 'a'~'b'~'c'. The split below depends
                // on both characters.
                nvc.Add("x_version", "1.0");
                nvc.Add("x_delim_data", "True");
                nvc.Add("x_relay_response", "False");
                nvc.Add("x_login", (string)Settings["MerchantID"]);
                nvc.Add("x_tran_key", (string)Settings["RegKey"]);
                nvc.Add("x_delim_char", "~");
                nvc.Add("x_encap_char", "'"); //apostrophe

                nvc.Add("x_first_name", pi.FirstName);
                nvc.Add("x_last_name", pi.LastName);
                nvc.Add("x_address", pi.Address1);
                nvc.Add("x_city", pi.City);
                nvc.Add("x_state", pi.State);
                nvc.Add("x_zip", pi.Zip);
                nvc.Add("x_country", "");
                nvc.Add("x_phone", pi.HomePhone);
                nvc.Add("x_invoice_num", orderID.ToString());
                nvc.Add("x_amount", ph.Amount.ToString());
                objEventLog.AddLog("Transacion Notes", ph.Amount.ToString(), PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);
                nvc.Add("x_type", "CAPTURE_ONLY");
                nvc.Add("x_auth_code", ph.AuthCode);
                objEventLog.AddLog("Transacion Notes", ph.AuthCode, PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);
                nvc.Add("x_card_num", acc);
                nvc.Add("x_exp_date", ph.ExpRoute);
                try
                {
                    objEventLog.AddLog("Before PostEx", "Calling PostEx", PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);

                    // Create the encoding object through which to read the response. Windows-1252 supports special accented characters.
                    Encoding enc = Encoding.GetEncoding(1252);
                    // Create a new StreamReader for ease of reading in the response
                    StreamReader loResponseStream = new StreamReader(PostEx(url, nvc).GetResponseStream(), enc);
                    // Read back the response into a string
                    string lcPostResponseOrig = loResponseStream.ReadToEnd();
                    objEventLog.AddLog("Transacion String", lcPostResponseOrig.ToString(), PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);
                    // Close the response streamreader so we free up resources
                    loResponseStream.Close();
                    //'Response from Authorize.Net is broken into an array
                    //' ' and ~ encapsulate all response fields
                    String[] myarray = Strings.Split(lcPostResponseOrig.TrimStart("'".ToCharArray()), "'~'");

                    // After the leading apostrophe is trimmed and the text is split on "'~'",
                    // field 0 is the response code. A code of "1" gives the Status "True" that
                    // grdOrders_RowUpdating checks. Fields 3, 4 and 6 are the reason text, auth
                    // code and transaction id.
                    ps.Status = Convert.ToString(myarray[0] == "1");
                    ps.AuthCode = myarray[4];
                    ps.TransID = myarray[6];
                    ps.Notes = myarray[3];
                    // The result is also kept in Session["PaymentStatusInfo"] as well as being
                    // returned.
                    Session["PaymentStatusInfo"] = ps;          //store the result temporarily
                    objEventLog.AddLog("Transacion Notes", ps.Notes, PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);
                }
                catch (Exception ex)
                {
                    objEventLog.AddLog("Error ", ex.Message, PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);
                    // Any error while posting or parsing gives the status "false", which is not
                    // "True", so the caller reverts the order status and shows the error message.
                    ps.Status = "false";    
                    ps.Notes = ex.Message;
                }
                return ps;
            }

            /// <summary>
            /// Uses HttpWebRequest instead of WebClient.
            /// This overload support the setting of the ContentLength and 
            /// ContentType properties of the HttpWebRequest.
            /// </summary>
            /// <param name="url">The URL to post to.</param>
            /// <param name="values">Parameters to sent to the Authorize.Net. In the form of Name Value Pairs</param>
            /// <returns>The web response</returns>
            public WebResponse PostEx(string url, NameValueCollection values)
            {
                // Sends the values as a form-encoded POST. Each key and value is URL-encoded and
                // joined with "&", for example x_version=1.0&x_type=CAPTURE_ONLY. The UTF-8 byte
                // count is set as the content length before the body is written.
                objEventLog.AddLog("In PostEx", url, PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);
                WebRequest req = null;
                // We need to count how many bytes we're sending.
                // Append all parameters to be sent in a string
                StringBuilder builder = null;
                string[] keys = null;
                Stream os = null;
                byte[] bytes = null;
                try
                {
                    req = WebRequest.Create(url);
                    req.Method = "POST";
                    req.ContentType = "application/x-www-form-urlencoded";
                    objEventLog.AddLog("Values", values.Count.ToString(), PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);
                    // With no values, the content length is 0 and no body stream is opened.
                    if (values.Count == 0)
                        req.ContentLength = 0; // No parameters, no need to send more
                    else
                    {
                        builder = new StringBuilder();
                        keys = values.AllKeys;
                        foreach (string nextKey in keys)
                        {
                            if (builder.Length > 0)
                                builder.Append("&");
                            builder.Append(HttpUtility.UrlEncode(nextKey));
                            builder.Append("=");
                            builder.Append(HttpUtility.UrlEncode(values[nextKey]));
                        }
                        // Encode the parameters as form data:
                        bytes = System.Text.Encoding.UTF8.GetBytes(builder.ToString());
                        req.ContentLength = bytes.Length;
                        // Write the values to the request stream:
                        os = req.GetRequestStream();
                        os.Write(bytes, 0, bytes.Length);
                        os.Close();
                    }
                    return req.GetResponse();
                }
                catch (Exception httpException)
                {
                    // Any failure is rethrown as a plain Exception with only the original message,
                    // which ProcessTransaction's catch records as the payment notes.
                    throw (new Exception(httpException.Message));
                }
            }

            /// <summary>
            /// Finishes a payment return that Page_Load found flagged in Session. Only the "PayPal"
            /// value is handled. The ids and totals come from the query string that
            /// ibSubmitPayment_Click built into the return URL.
            /// </summary>
            public void CheckBankHostedRedirect(string bankHostedRedirect)
            {
                string paymentMessage = Localization.GetString("PaymentSuccessMsg.Text", LocalResourceFile);
                switch (bankHostedRedirect)
                {
                    case "PayPal":
                        // Convert.ToInt32 on a missing query parameter gives 0.
                        int customerID = Convert.ToInt32(Request.QueryString["CustomerID"]);
                        int orderID = Convert.ToInt32(Request.QueryString["OrderID"]);
                        int payhistID = Convert.ToInt32(Request.QueryString["PayHistID"]);
                        // The gateway decides whether the return counts as paid. Only a true
                        // result sends the order email and shows the success message.
                        bool status = this.paymentGateway.HandlePayPalReturn(customerID, orderID, payhistID, paymentMessage);
                        if (status)
                        {
                            myMail.SendMail(Convert.ToInt32(Request.QueryString["BuyNowTabModuleID"]), myInfo.GetCustomerInfo(customerID), myInfo.GetOrderInfo(orderID, Convert.ToDecimal(Request.QueryString["Total"]), Convert.ToDecimal(Request.QueryString["SubTotal"])), myInfo.GetAccountInfo(payhistID), GetEmailLabels(), GetBuyNowSettings(), UserInfo, objRegistrationController.GetInvoiceToForOrder(orderID), "Order");
                            lblPayMessage.Text = paymentMessage;
                        }
                        else
                        {
                            lblPayMessage.Text = Localization.GetString("PaymentFailMsg.Text", LocalResourceFile);
                        }
                        break;
                    default: break;
                }
                // The message area is shown for every call, even when the redirect value matched
                // no gateway.
                dvPayMessage.Visible = true;
            }

            #region Private Property Accessors
            #region ItemsToShowOnThePage

            /// <summary>
            /// Index of the highlighted order row, kept in ViewState across postbacks. The getter
            /// returns 0 when nothing is stored or the value does not parse.
            /// </summary>
            private int PrevOrderRowIndex
            {
                get
                {
                    int rt = 0;
                    if (ViewState["PrevOrderRowIndex"] != null)
                    {
                        int.TryParse(ViewState["PrevOrderRowIndex"].ToString(), out rt);
                    }
                    return rt;
                }
                set
                {
                    ViewState.Add("PrevOrderRowIndex", value);
                }
            }
            #endregion
            #region GetEmailLinkInfo
            /// <summary>
            /// Builds the localized captions that SendMail uses for the columns and total lines of
            /// the order email.
            /// </summary>
            private EmailLabelInfo GetEmailLabels()
            {
                EmailLabelInfo e = new EmailLabelInfo();
                e.ProductName = Localization.GetString("Product_Name.Header", LocalResourceFile);
                e.Sku = Localization.GetString("Sku.Text", LocalResourceFile);
                e.Quantity = Localization.GetString("Quantity.Header", LocalResourceFile);
                e.UnitCost = Localization.GetString("UnitCost.Header", LocalResourceFile);
                e.RequestQuote = Localization.GetString("RequestQuote.Text", LocalResourceFile);
                e.ShipMethod = Localization.GetString("ShipMethod.Text", LocalResourceFile);
                e.SubTotal = Localization.GetString("SubTotal.Text", LocalResourceFile);
                e.Discount = Localization.GetString("Discount.Text", LocalResourceFile);
                e.Shipping = Localization.GetString("Shipping.Text", LocalResourceFile);
                e.Handling = Localization.GetString("Handling.Text", LocalResourceFile);
                e.SNH = Localization.GetString("SNH.Text", LocalResourceFile);
                e.Tax = Localization.GetString("Tax.Text", LocalResourceFile);
                e.VAT = Localization.GetString("VAT.Text", LocalResourceFile);
                e.GSTIncl = Localization.GetString("GSTIncl.Text", LocalResourceFile);
                e.VATTotal = Localization.GetString("VATTotal.Text", LocalResourceFile);
                e.GSTTotal = Localization.GetString("GSTTotal.Text", LocalResourceFile);
                e.PST = Localization.GetString("PSTText", LocalResourceFile);
                e.Surcharge = Localization.GetString("Surcharge.Text", LocalResourceFile);
                e.Total = Localization.GetString("Total.Text", LocalResourceFile);
                e.EUVAT = Localization.GetString("EUVATLabel.Text", LocalResourceFile);
                e.EUVATID = Localization.GetString("EUVATID.Text", LocalResourceFile);
                e.ProductVATRate = Localization.GetString("ProductVATRate.Text", LocalResourceFile);
                return e;
            }
            /// <summary>
            /// Reads the store page's display and email settings, using the tab id that Page_Load
            /// saved in the hidden field. A missing id reads the settings of tab 0.
            /// </summary>
            private BuyNowSettingsInfo GetBuyNowSettings()
            {
                BuyNowSettingsInfo buyNowSetting = new BuyNowSettingsInfo();
                int buyNowTabID = 0;
                int.TryParse(hdBuyNowTabID.Value, out buyNowTabID);
                buyNowSetting.ShowProductSKU = scToolBox.GetSCSettingBool(buyNowTabID, "ShowProductSKU");
                buyNowSetting.ShowSurcharge = scToolBox.GetSCSettingBool(buyNowTabID, "ShowSurcharge");
                buyNowSetting.EmailLink = scToolBox.GetSCSettingBool(buyNowTabID, "EmailLink");
                buyNowSetting.EmailDescription = scToolBox.GetSCSettingBool(buyNowTabID, "EmailDescription");
                buyNowSetting.HidePrice = scToolBox.GetSCSettingBool(buyNowTabID, "HidePrice");
                buyNowSetting.EmailManufacturer = scToolBox.GetSCSettingBool(buyNowTabID, "EmailManufacturer");
                buyNowSetting.HideSubTotal = scToolBox.GetSCSettingBool(buyNowTabID, "HideSubTotal");
                buyNowSetting.HideShipping = scToolBox.GetSCSettingBool(buyNowTabID, "HideShipping");
                buyNowSetting.CombineSH = scToolBox.GetSCSettingBool(buyNowTabID, "CombineSH");
                buyNowSetting.EnableWebService = scToolBox.GetSCSettingBool(buyNowTabID, "EnableWebService");
                buyNowSetting.ThirdPartyEmail = scToolBox.GetValvilioSettingString(buyNowTabID, "ThirdPartyEmail");
                buyNowSetting.SendFromEmail = scToolBox.GetValvilioSettingString(buyNowTabID, "SendFromEmail");
                buyNowSetting.SendToEmail = scToolBox.GetValvilioSettingString(buyNowTabID, "SendToEmail");
                buyNowSetting.ValvilioTax = scToolBox.GetValvilioSettingString(buyNowTabID, "ValvilioTax");
                buyNowSetting.VATGST = scToolBox.GetValvilioSettingString(buyNowTabID, "VATGST");
                return buyNowSetting;
            }

            /// <summary>
            /// Decrypts a stored account number. The key is the EncryptionKeyPrefix app setting
            /// followed by a fixed suffix, so it must match the key the number was encrypted with.
            /// </summary>
            public string Account(string AccNo)
            {
                Valvilio.DNN.Modules.BuyNow.Encryption enc = new Valvilio.DNN.Modules.BuyNow.Encryption();
                string ConfigEncryptionKeyPrefix = ConfigurationSettings.AppSettings["EncryptionKeyPrefix"];
                //Decrypt the account number

                string encryptionKey = ConfigEncryptionKeyPrefix + "<ENCRYPTION_KEY_SUFFIX>";
                return enc.DecryptData(encryptionKey, AccNo);
            }
            /// <summary>
            /// Fills the expiry year list with sixteen years, from the current year to fifteen
            /// years ahead. Each item shows the four-digit year as text and has the two-digit year
            /// as its value.
            /// </summary>
            private void SetYear()
            {
                ddlExpireYear.Items.Clear();
                DateTime myDt = DateTime.Now;
                for (int i = 0; i <= 15; i++)
                {
                    myDt = DateTime.Now.AddYears(i);
                    ddlExpireYear.Items.Add(new ListItem(myDt.ToString("yyyy"), myDt.ToString("yy")));
                }
            }

            #endregion
            /// <summary>
            /// Create Hyperlink Dynamically
            /// </summary>
            protected string BuildPrintInvoiceLink(object objOrederID)
            {
                // Links to the MyAccountInvoice control for the given order id.
                return EditUrl("OrderID", Convert.ToString(objOrederID), "MyAccountInvoice");
            }
            #region Non control events
            /// <summary>
            /// Sends an anonymous visitor to sign in. A MyAccountLoginURL setting longer than four
            /// characters wins. Otherwise the visitor goes to the portal login tab, or to the Login
            /// control on the home tab when there is no login tab or an override parameter is
            /// present, with the current URL as the return address.
            /// </summary>
            protected void lbSignIn_Click(object sender, EventArgs e)
            {
                if ((Settings["MyAccountLoginURL"] != null) && (Settings["MyAccountLoginURL"].ToString().Length > 4))
                {
                    Response.Redirect(Settings["MyAccountLoginURL"].ToString());
                    return;
                }
                if (((PortalSettings != null) && (Request.Url != null)))
                {
                    int tabId = PortalSettings.ActiveTab.TabID;
                    string logintab = "Login";
                    string url = Request.RawUrl;
                    // Any existing returnurl part is cut off first, so return addresses do not
                    // nest inside each other.
                    if (url.IndexOf("?returnurl=", StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        url = url.Substring(0, url.IndexOf("?returnurl=", StringComparison.OrdinalIgnoreCase));
                    }
                    url = HttpUtility.UrlEncode(url);
                    if ((!Null.IsNull(PortalSettings.LoginTabId) && String.IsNullOrEmpty(Request.QueryString["override"])))
                    {
                        logintab = string.Empty;
                        tabId = PortalSettings.LoginTabId;
                    }
                    else if ((!Null.IsNull(PortalSettings.HomeTabId)))
                    {
                        tabId = PortalSettings.HomeTabId;
                    }
                    Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(tabId, logintab, "returnUrl=" + url));

                }
            }
            #endregion
            public void LoadJQuery()
            {
                // Asks DotNetNuke to load jQuery, then adds the popup plugin both as a registered
                // client include, once per page, and as a script tag in the page head.
                jQuery.RequestRegistration();
                string SiteRoot = Page.ResolveUrl("~/");
                if (!Page.ClientScript.IsClientScriptIncludeRegistered("jquery.bpopup-0.5.1.min.js"))
                {
                    Page.ClientScript.RegisterClientScriptInclude("jquery.bpopup-0.5.1.min.js", ResolveClientUrl(SiteRoot + "DesktopModules/Valvilio.BuyNow/js/jquery.bpopup-0.5.1.min.js"));
                }

                HtmlGenericControl btmBodyJQuery1 = new HtmlGenericControl("script");
                btmBodyJQuery1.Attributes.Add("type", "text/javascript");
                btmBodyJQuery1.Attributes.Add("src", SiteRoot + "DesktopModules/Valvilio.BuyNow/js/jquery.bpopup-0.5.1.min.js");
                this.Page.Header.Controls.Add(btmBodyJQuery1);

                // Keeps the scroll position across postbacks, so choosing a row low in the grid
                // does not jump back to the top.
                this.Parent.Page.MaintainScrollPositionOnPostBack = true;
            }
            /// <summary>
            /// Reads a module setting as a boolean. A missing key, an empty key or text that does
            /// not parse gives false.
            /// </summary>
            private bool GetSettingsValue(string key)
            {
                bool isChecked = false;

                if (!string.IsNullOrEmpty(key) && Settings[key] != null)
                {
                    bool.TryParse(Settings[key].ToString(), out isChecked);
                }

                return isChecked;
            }

            /// <summary>
            /// Returns the store number format cached by Page_Load. It is null when no store
            /// currency is set, and formatting with a null provider falls back to the current
            /// culture.
            /// </summary>
            public NumberFormatInfo GetMyCurrency()
            {
                return ((NumberFormatInfo)Session["CurrencyFormat"]);
            }
            protected void lkBack_Click(object sender, EventArgs e)
            {
                // Returns to the current page with no query parameters.
                Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
            }
            protected void Page_UnLoad(object sender, System.EventArgs e)
            {
            }

            #region Properties

            //Abstracting the ViewState
            public int PageNum
            {
                // The current page number is kept in ViewState and defaults to 1. The pager
                // handlers change only this value before rebinding.
                get
                {
                    object o = this.ViewState["Page"];
                    if (o == null)
                    {
                        return 1;
                    }
                    return Convert.ToInt32(o);
                }
                set
                {
                    this.ViewState["Page"] = value;
                }
            }
            public int Records
            {
                // The page size is kept in Session, so it holds across postbacks and later visits
                // in the session, and defaults to 10.
                get
                {
                    object o = Session["Records"];
                    if (o == null)
                    {
                        return 10;
                    }
                    return Convert.ToInt32(o);
                }
                set
                {
                    Session["Records"] = value;
                }
            }
            public string Sortfield
            {
                // The sort column defaults to CustomerID and the direction defaults to ASC.
                // grdOrders_Sorting flips the direction on each header click.
                get
                {
                    object o = this.ViewState["SortField"];
                    if (o == null)
                    {
                        return "CustomerID";
                    }
                    return Convert.ToString(o);
                }
                set
                {
                    this.ViewState["SortField"] = value;
                }
            }
            public string SortOrder
            {
                get
                {
                    object o = this.ViewState["SortOrder"];
                    if (o == null)
                    {
                        return "ASC";
                    }
                    return Convert.ToString(o);
                }
                set
                {
                    this.ViewState["SortOrder"] = value;
                }
            }
            public string Filter
            {
                // The filter defaults to "ALL". The search handlers set it to null when there is
                // no search text, which brings this default back.
                get
                {
                    object o = this.ViewState["Filter"];
                    if (o == null)
                    {
                        return "ALL";
                    }
                    return Convert.ToString(o);
                }
                set
                {
                    this.ViewState["Filter"] = value;
                }
            }
            public int TotalRecords
            {
                get
                {
                    // The total is set by grdOrders_RowCreated from the first data row.
                    // Convert.ToInt32 gives 0 before it is set.
                    return Convert.ToInt32(this.ViewState["TotalRecords"]);
                }
                set
                {
                    this.ViewState["TotalRecords"] = value;
                }
            }

            #endregion

            /// <summary>
            /// Loads the store's EU VAT options into Session, using the same store page setting as
            /// Page_Load. EUVATEnable is first set to false and becomes true only in the two EU VAT
            /// modes.
            /// </summary>
            private void GetEUVATSettings()
            {
                int buyNowTabID = 0;
                if (Settings["MyAccountBuyNowPage"] != null && (Settings["MyAccountBuyNowPage"].ToString() != "" && Settings["MyAccountBuyNowPage"].ToString() != "<None Specified>"))
                {
                    int.TryParse(Settings["MyAccountBuyNowPage"].ToString(), out buyNowTabID);
                }
                if (buyNowTabID <= 0)
                {
                    return;
                }

                //get the EUVAT information and store it in the Session
                bool b = false;
                Session["EUVATEnable"] = b; //set the default value to False , if the store is not set to EUVAT , the value won't be checked
                if ((scToolBox.GetValvilioSettingString(buyNowTabID, "ValvilioTax") == "EUVAT") || (scToolBox.GetValvilioSettingString(buyNowTabID, "ValvilioTax") == "EUVATBYPRODUCT"))
                {
                    b = true;
                    Session["EUVATEnable"] = b;
                    if (scToolBox.GetSCSettingBool(buyNowTabID, "EUVATInputPricesVATInc") == true)
                    {
                        Session["EUVATInputPricesVATInc"] = true;
                    }
                    else
                    {
                        Session["EUVATInputPricesVATInc"] = false;
                    }

                    //Price Show Option for EUVAT
                    int i = 0;
                    // A price show option that does not parse is stored as 0.
                    int.TryParse(scToolBox.GetValvilioSettingString(buyNowTabID, "EUVATPriceShowOption"), out i);
                    Session["EUVATPriceShowOption"] = i;

                    //EUVAT Rate
                    decimal euvatRate = new decimal(0);
                    // The rate is parsed with the invariant culture, so "20.5" means 20.5 under
                    // any site culture. Text that does not parse is stored as 0.
                    decimal.TryParse(scToolBox.GetValvilioSettingString(buyNowTabID, "EUVATRate"), System.Globalization.NumberStyles.Float,
                        System.Globalization.CultureInfo.InvariantCulture, out euvatRate);
                    Session["EUVATRate"] = euvatRate;

                }
            }
            /// <summary>
            /// Formats a percentage rate for the grid: 21 becomes 0.21 and is shown as a percent
            /// with one decimal. A value that does not parse is shown as zero percent.
            /// </summary>
            protected string FormatTaxRate(object taxRate)
            {
                double rate = 0;
                double.TryParse(taxRate.ToString(), out rate);
                return (rate / 100).ToString("P1");
            }
        #endregion
    }

}
