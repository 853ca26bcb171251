/*
 * Renders a product search box for a DotNetNuke portal in one of two layouts, chosen by the
 * SearchLayout module setting, and turns a submitted search into an ordered list of product IDs
 * for a catalog page. Page_Init links a theme stylesheet. On the first request, Page_Load resolves
 * the configured catalog page into its tab ID and tab-module ID, stores both in hidden fields, and
 * binds the chosen layout. On postback, the two click handlers read those hidden fields back and
 * query the products controller. On success they put the comma-separated product IDs and a sort
 * cue in Session and redirect to the catalog page; otherwise they show a localized message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Configuration;
using DotNetNuke;
using DotNetNuke.Common;
using DotNetNuke.Entities;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Security;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Localization;
using Valvilio.DNN.Modules.BuyNow;

namespace Valvilio.DNN.Modules.Search
{
    /// <summary>
    /// Module control whose Settings dictionary supplies every layout, label and option choice;
    /// every setting is read as a string and parsed where needed.
    /// </summary>
    public class Search : DotNetNuke.Entities.Modules.PortalModuleBase
    {
        /// <summary>
        /// These protected fields are assigned by ASP.NET from the markup controls whose IDs match
        /// the field names.
        /// </summary>
        protected ImageButton imgArrowDown;
        protected TextBox txtSearchSingleLayout;
        protected ImageButton ibSearchSL;
        protected Panel pnlSingleRowLayout;
        protected RadioButtonList rblSearchBoxSL;
        protected UpdatePanel UpdatePanel1;
        protected Label lblDD1Label;
        protected DropDownList ddlDD1;
        protected HtmlTableRow trDD1;
        protected Label lblDD2Label;
        protected DropDownList ddlDD2;
        protected HtmlTableRow trDD2;
        protected Label lblCatLabel;
        protected DropDownList ddlCategory;
        protected HtmlTableRow trCategory;
        protected Label lblTBLabel;
        protected TextBox txtSearchTB;
        protected HtmlTableRow trTextBox;
        protected Label lblSortLabel;
        protected DropDownList ddlSort;
        protected HtmlTableRow trSort;
        protected LinkButton IbSearch;
        protected Label lblMessage;
        protected Panel pnlMultiRowLayout;
        /// <summary>
        /// These hidden fields are set only on the first request and come back with each postback,
        /// which is how the search handlers learn the catalog tab and tab-module IDs.
        /// </summary>
        protected HiddenField hdBuyNowTabID;
        protected HiddenField hdBuyNowTabModuleID;
        /// <summary>
        /// Records the single-row option number last submitted.
        /// </summary>
        protected HiddenField hdSearchRBL;

        Valvilio.DNN.Modules.BuyNow.ProductsController pc = new Valvilio.DNN.Modules.BuyNow.ProductsController();
        Valvilio.DNN.Modules.BuyNow.MyToolBox myToolBox = new Valvilio.DNN.Modules.BuyNow.MyToolBox();
        Valvilio.DNN.Modules.BuyNow.License myLicense = new Valvilio.DNN.Modules.BuyNow.License();
        /// <summary>
        /// Fields are recreated on every request, so trial keeps its default of true on postbacks
        /// and is only re-evaluated on the first load.
        /// </summary>
        private bool trial = true;

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        private DotNetNuke.Services.Log.EventLog.EventLogController objEventLog = new DotNetNuke.Services.Log.EventLog.EventLogController();

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            //Begin Set up Style sheet
            System.Web.UI.HtmlControls.HtmlLink hcss = new System.Web.UI.HtmlControls.HtmlLink();

            hcss.Attributes["rel"] = "stylesheet";
            hcss.Attributes["type"] = "text/css";
            // The theme setting is spliced into the file name, so a value of "orange" gives
            // themeorange.css; a missing setting falls back to that same file.
            if (Settings["SearchTheme"] != null)
            {
                hcss.Href = "DesktopModules/Valvilio.BuyNow/theme" + Settings["SearchTheme"].ToString() + ".css";
            }
            else
            {
                hcss.Href = "DesktopModules/Valvilio.BuyNow/themeorange.css";
            }
            Page.Header.Controls.Add(hcss);
            //End Set up Style sheet
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The notice label is added in code only here, so it is absent from postback
                // responses.
                trial = myLicense.CheckLicenseByModule("search");
                if (trial) { ShowTrialVersion(); }

                int iBuyNowPageID = 0;

                // An empty setting or the "<None Specified>" placeholder leaves hdBuyNowTabID
                // blank, which makes GetBuyNowTabModuleID return 0.
                if (Settings["SearchBuyNowPage"] != null && (Settings["SearchBuyNowPage"].ToString() != "" && Settings["SearchBuyNowPage"].ToString() != "<None Specified>"))
                {
                    hdBuyNowTabID.Value = Settings["SearchBuyNowPage"].ToString();
                    int.TryParse(hdBuyNowTabID.Value, out iBuyNowPageID);
                }
                // Must follow the line above, because GetBuyNowTabModuleID reads hdBuyNowTabID.
                hdBuyNowTabModuleID.Value = GetBuyNowTabModuleID().ToString();

                // Any setting value other than "SingleRow" selects the multi-row layout.
                string sLayout = "SingleRow";
                if (Settings["SearchLayout"] != null)
                {
                    sLayout = Settings["SearchLayout"].ToString();
                }
                if (sLayout == "SingleRow")
                {
                    pnlMultiRowLayout.Visible = false;
                    pnlSingleRowLayout.Visible = true;
                    BindSingleRowSearch();
                }
                else
                {
                    //MultiRow
                    pnlMultiRowLayout.Visible = true;
                    pnlSingleRowLayout.Visible = false;
                    BindMultiRowSearchFields();

                }
            }
            // Runs on every request, postbacks included, because attributes added to list items
            // are not kept in view state.
            foreach (ListItem li in rblSearchBoxSL.Items) {
                li.Attributes.Add("onclick", "showDialog();");
            }
        }

        public void BindSingleRowSearch()
        {
            // Only signed-in users keep the drop-down arrow; for them, configured labels replace
            // the texts of the first three radio items, so the list must hold at least three
            // items.
            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {
                if (GetSettingsValue("ShowAllOption") && Settings["AllLabel"] != null)
                {
                    rblSearchBoxSL.Items[0].Text = Settings["AllLabel"].ToString();
                }
                if (GetSettingsValue("ShowPublicOnlyOption") && Settings["PublicOnlyLabel"] != null)
                {
                    rblSearchBoxSL.Items[1].Text = Settings["PublicOnlyLabel"].ToString();
                }
                if (GetSettingsValue("ShowRoleOnlyOption") && Settings["RoleOnlyLabel"] != null)
                {
                    rblSearchBoxSL.Items[2].Text = Settings["RoleOnlyLabel"].ToString(); ;
                }

            }
            else
            {
                imgArrowDown.Visible = false;
            }
        }

        protected void ibSearchSL_Click(object sender, ImageClickEventArgs e)
        {
            int selectedValue = 0;
            // An empty or non-numeric selection parses to 0, and the switch's default also sends
            // any other number to option 0, so only 1 and 2 are passed through as themselves.
            int.TryParse(rblSearchBoxSL.SelectedValue, out selectedValue);
            switch (selectedValue)
            {
                case 0:
                default:
                    SearchSubmitSL(0, txtSearchSingleLayout.Text);
                    break;
                case 1:
                    SearchSubmitSL(1, txtSearchSingleLayout.Text);
                    break;
                case 2:
                    SearchSubmitSL(2, txtSearchSingleLayout.Text);
                    break;
            }
        }

        public void SearchSubmitSL(int categoryID, string tb)
        {
            // The option number travels to the controller as categoryID.
            hdSearchRBL.Value = categoryID.ToString();

            // Options 1 and 2 search even with empty text; option 0 needs some text, otherwise the
            // NoSearchValues message is shown.
            if (categoryID > 0 || !String.IsNullOrEmpty(tb))
            {
                // Anonymous visitors are passed as user 0.
                int userid = 0;
                if (HttpContext.Current.User.Identity.IsAuthenticated)
                {
                    userid = UserId;
                }
                ArrayList alist = pc.ListSearchModuleProductsSL(categoryID, tb, userid, Convert.ToInt32(hdBuyNowTabModuleID.Value), PortalId);
                if (alist.Count > 0)
                {
                    // Keeps the controller's result order; for products 12, 7 and 30 the session
                    // value becomes "12,7,30".
                    CommaDelimitedStringCollection c = new CommaDelimitedStringCollection();
                    foreach (ProductsInfo p in alist)
                    {
                        c.Add(p.ProductID.ToString());
                    }
                    Session["SearchPID"] = c.ToString();
                    Session["SearchModuleSort"] = "SearchModule"; //Give the buynow module the cue that it needs to list the products in the order of precedence that they are listed in the collection string
                    // Requires a catalog page to be configured, since Convert.ToInt32 throws on an
                    // empty string; Response.Redirect then ends the request.
                    int iSetCatalogPageID = Convert.ToInt32(hdBuyNowTabID.Value);
                    Response.Redirect(Globals.NavigateURL(iSetCatalogPageID));
                }
                else { ShowPopupMessageSL(Localization.GetString("NoRecordsFound.Text", this.LocalResourceFile)); }
            }
            else { ShowPopupMessageSL(Localization.GetString("NoSearchValues.Text", this.LocalResourceFile)); }
        }

        public void ShowPopupMessageSL(string message)
        {
            // The message is JavaScript-string encoded so quotes in localized text cannot break
            // the script literal; the fixed key lets only one such script register per response.
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "Search Results Message", "ShowPopupMessageSL('" + HttpUtility.JavaScriptStringEncode(message) + "');", true);
        }

        /*******************************************
         * Start MultiRow
         * ******************************************/
        public void BindMultiRowSearchFields()
        {
            // The values setting is split on commas with no trimming, so "Red, Blue" yields the
            // items "Red" and " Blue", each with text and value equal.
            if (GetSettingsValue("ShowSearchDD1"))
            {
                trDD1.Visible = true;
                if (Settings["SearchDD1Label"] != null && Settings["SearchDD1Values"] != null)
                {
                    lblDD1Label.Text = Settings["SearchDD1Label"].ToString();
                    char[] delimiterChars = { ',' };
                    string text = Settings["SearchDD1Values"].ToString();
                    string[] datavalues = text.Split(delimiterChars);
                    foreach (string s in datavalues)
                    {
                        ddlDD1.Items.Add(s);
                    }
                }

            }
            if (GetSettingsValue("ShowSearchDD2"))
            {
                trDD2.Visible = true;
                if (Settings["SearchDD2Label"] != null && Settings["SearchDD2Values"] != null)
                {
                    lblDD2Label.Text = Settings["SearchDD2Label"].ToString();
                    char[] delimiterChars = { ',' };
                    string text = Settings["SearchDD2Values"].ToString();
                    string[] datavalues = text.Split(delimiterChars);
                    foreach (string s in datavalues)
                    {
                        ddlDD2.Items.Add(s);
                    }
                }
            }

            if (GetSettingsValue("ShowSearchCatDD"))
            {
                trCategory.Visible = true;
                // Convert.ToString turns a missing setting into an empty label instead of
                // throwing.
                lblCatLabel.Text = Convert.ToString(Settings["SearchCatLabel"]);
                BindCategory();
            }
            if (GetSettingsValue("ShowSearchTB"))
            {
                trTextBox.Visible = true;
                lblTBLabel.Text = Convert.ToString(Settings["SearchTBLabel"]);
            }
            // Sort choices are appended in a fixed order, and the price option adds two entries,
            // ascending then descending.
            if (GetSettingsValue("ShowSortDD"))
            {
                trSort.Visible = true;
                lblSortLabel.Text = Convert.ToString(Settings["SearchSortLabel"]);
                if (GetSettingsValue("ShowSortDD1"))
                {
                    ddlSort.Items.Add(new ListItem(Localization.GetString("SortDropDown1.Text", this.LocalResourceFile), "DD1"));
                }
                if (GetSettingsValue("ShowSortDD2"))
                {
                    ddlSort.Items.Add(new ListItem(Localization.GetString("SortDropDown2.Text", this.LocalResourceFile), "DD2"));
                }
                if (GetSettingsValue("ShowSortCat"))
                {
                    ddlSort.Items.Add(new ListItem(Localization.GetString("SortCategory.Text", this.LocalResourceFile), "Category"));
                }
                if (GetSettingsValue("ShowSortPrice"))
                {
                    ddlSort.Items.Add(new ListItem(Localization.GetString("SortPriceASC.Text", this.LocalResourceFile), "PriceASC"));
                    ddlSort.Items.Add(new ListItem(Localization.GetString("SortPriceDESC.Text", this.LocalResourceFile), "PriceDESC"));
                }
            }
        }

        protected void IbSearch_Click(object sender, EventArgs e)
        {
            int c = Convert.ToInt32(ddlCategory.SelectedValue);
            // "0" is the sentinel for an unset filter, both for the dropdown value that means no
            // choice and for the empty text box; SearchSubmit tests for the same value.
            string sdd1 = "0";
            string sdd2 = "0";
            string tb = "0";

            if (ddlDD1.SelectedValue != "0")
            {
                // Builds a quoted LIKE pattern with single quotes doubled, so O'Neil becomes
                // '%O''Neil%'; the strings are handed to the controller as ready-made fragments.
                sdd1 = "'%" + ddlDD1.SelectedValue.Replace("'", "''") + "%'";
            }
            if (ddlDD2.SelectedValue != "0")
            {
                sdd2 = "'%" + ddlDD2.SelectedValue.Replace("'", "''") + "%'";
            }
            if (txtSearchTB.Text != "")
            {
                tb = "'%" + txtSearchTB.Text.Replace("'", "''") + "%'";
            }
            string s = "";

            // The clause uses the table aliases sk, p and c as written. Any other value, including
            // an empty selection when the sort row is hidden, orders by p.ModelName.
            switch (ddlSort.SelectedValue)
            {
                case "DD1":
                    s = " order by sk.SearchModuleDD1";
                    break;
                case "DD2":
                    s = " order by sk.SearchModuleDD2";
                    break;
                case "PriceASC":
                    s = " order by p.UnitCost ASC";
                    break;
                case "PriceDESC":
                    s = " order by p.UnitCost DESC";
                    break;
                case "Category":
                    s = " order by c.CategoryName";
                    break;
                default:
                    s = " order by p.ModelName";
                    break;
            }

            SearchSubmit(sdd1, sdd2, c, tb, s);
        }

        public void SearchSubmit(string dd1, string dd2, int categoryID, string tb, string sort)
        {
            // Searches only when at least one filter moved off its "0" sentinel or a positive
            // category was picked.
            if (dd1 != "0" || dd2 != "0" || categoryID > 0 || tb != "0")
            {
                ArrayList alist = pc.ListSearchModuleProducts(categoryID, dd1, dd2, tb, Convert.ToInt32(hdBuyNowTabModuleID.Value), PortalId, sort);
                if (alist.Count > 0)
                {
                    CommaDelimitedStringCollection c = new CommaDelimitedStringCollection();
                    foreach (ProductsInfo p in alist)
                    {
                        c.Add(p.ProductID.ToString());
                    }
                    Session["SearchPID"] = c.ToString();
                    Session["SearchModuleSort"] = "SearchModule"; //Give the buynow module the cue that it needs to list the products in the order of precedence that they are listed in the collection string
                    int iSetCatalogPageID = Convert.ToInt32(hdBuyNowTabID.Value);
                    Response.Redirect(Globals.NavigateURL(iSetCatalogPageID));
                }
                else
                {
                    // The multi-row layout reports results in the label rather than through the
                    // popup script used by the single-row layout.
                    lblMessage.Visible = true;
                    lblMessage.Text = Localization.GetString("NoRecordsFound.Text", this.LocalResourceFile);
                }
            }
            else
            {
                lblMessage.Visible = true;
                lblMessage.Text = Localization.GetString("NoSearchValues.Text", this.LocalResourceFile);
            }
        }

        private void BindCategory()
        {
            // Relies on Page_Load having already filled hdBuyNowTabModuleID before
            // BindMultiRowSearchFields calls this.
            ddlCategory.DataSource = pc.ListCatSubCats(Convert.ToInt32(hdBuyNowTabModuleID.Value), PortalId);
            ddlCategory.DataTextField = "CategoryName";
            ddlCategory.DataValueField = "CategoryID";
            ddlCategory.DataBind();
        }
        /*******************************************
         * End MultiRow
         * ******************************************/


        private int GetBuyNowTabModuleID()
        {
            // Maps the catalog tab to the module with this name on that tab, then to its
            // tab-module ID; it writes that ID to the hidden field itself and returns it, or
            // returns 0 when no tab is set.
            string sBuyNowAssemblyName = "Valvilio.BuyNow";
            int iBuyNowPageID = 0;

            if (hdBuyNowTabID.Value != null)
            {
                int.TryParse(hdBuyNowTabID.Value, out iBuyNowPageID);
            }
            if (iBuyNowPageID != 0)
            {
                //using the above retrieve the moduleid to get the tabmoduleid
                int iBuyNowModuleID = GetModuleIdByName(iBuyNowPageID, sBuyNowAssemblyName);
                ModuleController mc = new ModuleController();
                // Looked up by module ID alone; GetModuleIdByName throws before this point when no
                // module matches.
                ModuleInfo mi = mc.GetModule(iBuyNowModuleID);
                hdBuyNowTabModuleID.Value = mi.TabModuleID.ToString();
                return mi.TabModuleID;
            }
            else { return 0; }
        }

        public int GetModuleIdByName(int tabId, string moduleName)
        {
            ModuleController ctlModules = new ModuleController();
            ModuleController cntl = new ModuleController();
            Dictionary<int, ModuleInfo> modules = cntl.GetTabModules(tabId);

            foreach (ModuleInfo module in modules.Values)
            {
                // Matches names case-insensitively, skips deleted modules, and returns the first
                // match; with no match, the ApplicationException below propagates out of Page_Load
                // because nothing here catches it.
                if (String.Compare(module.ModuleName, moduleName, true) == 0 && !module.IsDeleted) return module.ModuleID;
            }
            throw new ApplicationException(string.Format("Can't get ModuleId for given module name '{0}'", moduleName));
        }

        public System.Globalization.NumberFormatInfo GetMyCurrency()
        {
            // A missing session entry returns null, and an entry of another type throws
            // InvalidCastException.
            return (System.Globalization.NumberFormatInfo)Session["CurrencyFormat"];
        }

        private bool GetSettingsValue(string key)
        {
            bool value = false;

            // A missing key, or text that bool.TryParse rejects such as "yes", yields false;
            // "True" and "true" both yield true.
            if (!String.IsNullOrEmpty(key) && Settings[key] != null)
            {
                bool.TryParse(Settings[key].ToString(), out value);
            }
            return value;
        }

        private void ShowTrialVersion()
        {
            // Appended last to this control's Controls, so the notice renders after the module's
            // markup.
            Label lbl = new Label();
            lbl.Style["font-size"] = "small";
            lbl.Visible = true;
            lbl.CssClass = "";
            lbl.BackColor = System.Drawing.Color.Yellow;
            lbl.ForeColor = System.Drawing.Color.Blue;

            lbl.Text = "To request a license key <a href=\"http://www.vendor.example/forums/licenserequest.aspx\" >click here</a>.  To purchase Valvilio Cart Search Module visit <a href=\"https://www.vendor.example/buynow.aspx\" >vendor.example</a>. Thank you for using Valvilio Cart.";

            this.Controls.Add(lbl);
        }

        internal static bool SafeDNNVersion(out int major)
        {
            // Reads the version of the assembly that defines Globals and returns its major part,
            // such as 7 for a 7.x build, with true; a null version gives 0 and false.
            Version version = System.Reflection.Assembly.GetAssembly(typeof(DotNetNuke.Common.Globals)).GetName().Version;
            if (version != null)
            {
                major = version.Major;
                return true;
            }
            else
            {
                major = 0;
                return false;
            }
        }
    }
}
