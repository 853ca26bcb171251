/*
 * A header mini cart that shows the item count and money total of the shopping cart held in
 * session, with a VAT-inclusive total when EU VAT is on, and sends the shopper to the BuyNow
 * module's Cart view on checkout. Page_Init adds the theme stylesheet and text colour from module
 * settings. On first load Page_Load caches the store currency format and copies the EU VAT
 * settings of the BuyNow page's module into session, then it sums the session DataTable on every
 * request. A ProductList module can push a new count and total through OnModuleCommunication.
 * VATRates groups net line totals by rate so VAT can be worked out per rate.
 */
using System;
using System.Web.UI;
using System.Globalization;
using DotNetNuke.Security;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Localization;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Modules.Actions;
using DotNetNuke.Common;
using DotNetNuke.Services.Log.EventLog;
using Valvilio.DNN.Modules.BuyNow;
using System.Web;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Modules.Communications;
using DotNetNuke.Entities.Tabs;
using System.Data.SqlClient;

using DotNetNuke;

namespace Valvilio.DNN.Modules.MiniCart
	{
		public class MiniCart : PortalModuleBase, IModuleListener
		{
            #region ";Properties"

            EventLogController objEventLog = new EventLogController();
            ProductsController objProCon = new ProductsController();
            StoreOrdersInfo objStoreOrder = new StoreOrdersInfo();
            RegistrationController objRegistrationController = new RegistrationController();
            ValvilioController objValvilioController = new ValvilioController();
            /// <summary>
            /// Net line totals grouped by VAT rate; Page_Load replaces this list on every request
            /// before summing, so totals never carry over between postbacks.
            /// </summary>
            List<VATRates> VATRatesList = new List<VATRates>();

            protected System.Web.UI.WebControls.Image Image2;
			protected System.Web.UI.WebControls.Label lblQty;
			protected System.Web.UI.WebControls.Label lblTotalLabel;
			protected System.Web.UI.WebControls.Label lblTotal;
			protected System.Web.UI.WebControls.Label lblTotalEUVATInc;
			protected System.Web.UI.WebControls.LinkButton IbCheckout;
            protected System.Web.UI.HtmlControls.HtmlGenericControl miniCartDiv;

			protected System.Web.Profile.DefaultProfile Profile
				{
				get
					{
					return (System.Web.Profile.DefaultProfile) Context.Profile;
					}
				}
			protected new ASP.global_asax ApplicationInstance //using this allows us not to have to cast the ApplicationInstance to ASP.global_asax throughout the rest of our code
					{
					get
						{
						return (ASP.global_asax) Context.ApplicationInstance;
						}
					}

			/// <summary>
			/// The cart table read from Session["_ProductList"]; Page_Load reads the columns
			/// Quantity, UnitCost and TaxRate from its rows.
			/// </summary>
			public DataTable _ProductList;
            
            #endregion

            #region " Event Handlers "
            protected void Page_Init(object sender, EventArgs e)
				{
				HtmlLink css = new HtmlLink();
				css.Attributes["rel"] = "stylesheet";
                css.Attributes["type"] = "text/css";

                // The MCTheme setting names the stylesheet, so "blue" gives
                // DesktopModules/Valvilio.BuyNow/themeblue.css; with no setting the orange theme
                // is used.
                if (Settings["MCTheme"] != null)
                    {
                    css.Href = "DesktopModules/Valvilio.BuyNow/theme" + Settings["MCTheme"].ToString() + ".css";
                    }
                else
                    {
                    css.Href = "DesktopModules/Valvilio.BuyNow/themeorange.css";
                    }
                Page.Header.Controls.Add(css);

                if (Settings["MCTextColor"] != null)
                    {
                    miniCartDiv.Style.Add("color", Settings["MCTextColor"].ToString());
                    }
				}

			protected void Page_Load(System.Object sender, System.EventArgs e)
				{
				if (!Page.IsPostBack)
					{
					// The currency format is looked up once per session and reused by
					// GetMyCurrency; if the store has no settings it stays unset.
					if (Session["CurrencyFormat"] == null)
                        {
                        StoreSettingsInfo objStoreSet = objValvilioController.GetStoreSettings(PortalId);

                        if (objStoreSet != null)
                            {
                            Session["CurrencyFormat"] = new CultureInfo(objStoreSet.StoreCurrency).NumberFormat;
                            }
                        }

                    //get the EU VAT setting again when loading the module on the non BuyNow Page
                    if ((Settings["MCBuyNowPage"] != null) && (Settings["MCBuyNowPage"].ToString() != "") && ((Settings["MCBuyNowPage"].ToString() != "<None Specified>")))
                        {
                        GetEUVATSettings();
                        }
                    }

				#region ";Total Qty and $$$ in Products List - if exists"

				decimal cartTotal = 0;
				if (Session["_ProductList"] != null)
				{
                    _ProductList = (DataTable)Session["_ProductList"];
					decimal cartQty = 0;

                    decimal lineCost = 0;
                    decimal productVATRate = 0;

                    VATRatesList = new List<VATRates>();

                    if (_ProductList.Rows.Count > 0)
						{
                        foreach (DataRow row in _ProductList.Rows)
							{
                            cartQty = cartQty + Convert.ToDecimal(row["Quantity"]);

                            //calculate line cost based on whether the EU VAT function is enable and whether the input price is gross price or not
                            if (Session["EUVATEnable"] != null && (bool)Session["EUVATEnable"])
                                {
                                // Quantity times unit cost, taken as net unless the VAT-inclusive
                                // price step below removes the VAT.
                                lineCost = Convert.ToDecimal(row["Quantity"]) * Convert.ToDecimal(row["UnitCost"]);

                                // The line's VAT rate: the product's when VAT is by product (0 when it
                                // has none), else the store's.
                                productVATRate = (decimal)Session["EUVATRate"];
                                if (Session["ValvilioTax"].ToString() == "EUVATBYPRODUCT")
                                    {
                                    productVATRate = 0;
                                    // With VAT by product, a row whose TaxRate is null, zero or
                                    // negative is grouped at rate 0.
                                    if (row["TaxRate"] != DBNull.Value && Convert.ToDecimal(row["TaxRate"]) > 0)
                                        {
                                        productVATRate = Convert.ToDecimal(row["TaxRate"]);
                                        }
                                    }

                                //check if the prices were entered as showing VAT
                                if (((bool)Session["EUVATInputPricesVATInc"]))
                                    {
                                    // Removes VAT from gross prices: qty 2 at 12.10 with a 21 rate
                                    // gives 24.20 / 1.21 = 20.00 net.
                                    lineCost = lineCost / (((100 + productVATRate) / 100));
                                    }
                                        
                                #region ";Tax Rate"

                                // Adds the net line cost to the entry for its rate, creating the
                                // entry on first sight, so two lines at 21 of 20.00 and 10.00 give
                                // one entry of 30.00.
                                if (VATRatesList.Find(item => item.Rate == productVATRate) == null)
                                    {
                                    VATRatesList.Add(new VATRates(productVATRate, lineCost));
                                    }
                                else
                                    {
                                    VATRatesList.Find(item => item.Rate == productVATRate).Total += lineCost;
                                    }
                                #endregion
                                }
                            else
                                {
                                lineCost = Convert.ToDecimal(row["Quantity"]) * Convert.ToDecimal(row["UnitCost"]);
                                }

                            cartTotal = cartTotal + lineCost;
							}
						}

					// The quantity is a sum of the Quantity column, so fractional quantities show
					// as decimals.
					lblQty.Text = cartQty.ToString();

                    if (Session["EUVATEnable"] != null && (bool)Session["EUVATEnable"])
                        {
                        //set the price to show net price (in the session, price is stored as net price)
                        lblTotal.Text = cartTotal.ToString("C", GetMyCurrency());
                        lblTotalEUVATInc.Visible = true;

                        decimal vatAmount = 0;

                        // VAT is worked out per rate group: groups 30.00 at 21 and 10.00 at 0 give
                        // 6.30, and the label shows 46.30 from a net total of 40.00.
                        for (int i = 0; i < VATRatesList.Count; i++)
                            {
                            vatAmount = vatAmount + VATRatesList[i].Total * (VATRatesList[i].Rate / 100);
                            }

                        // VATIncLabel.Text from the local resource file is a format string whose
                        // {0} gets the gross total.
                        lblTotalEUVATInc.Text = string.Format(Localization.GetString("VATIncLabel.Text", LocalResourceFile), (cartTotal + vatAmount).ToString("C", GetMyCurrency()));
                        }
                    else
                        {
                        lblTotal.Text = cartTotal.ToString("C", GetMyCurrency());
                        }
				}
			else
				{
				// With no cart in session the total shows zero in the store currency; the quantity
				// label keeps its markup text.
				lblTotal.Text = cartTotal.ToString("C", GetMyCurrency());
				}

				#endregion
				}

			/// <summary>
			/// Called when another module sends a message; only the ProductList sender is handled,
			/// carrying the quantity text in Value and the total in Target.
			/// </summary>
			public void OnModuleCommunication(object s, ModuleCommunicationEventArgs e)
				{
				if (e.Sender == "ProductList")
					{
					lblQty.Text = (string)e.Value;
					// Target is parsed with the current culture and any number style, so a total
					// sent in another culture's format may parse wrongly or throw.
					double val = double.Parse(e.Target, NumberStyles.Any);
					lblTotal.Text = val.ToString("C", GetMyCurrency());
					}
			}

			protected void IbCheckout_Click(object sender, System.EventArgs e)
				{
				// Defaults are written only when the key is absent, so values set earlier in the
				// session are kept.
				if (Session["ShippingTotal"] == null) Session["ShippingTotal"] = "TBD";
				if (Session["ShippingAddress"] == null) Session["ShippingAddress"] = "Empty";

				_ProductList = (DataTable)Session["_ProductList"];
                // When no cart is in session a MyCart is asked to build one, and the session is
                // read again afterwards.
                if (_ProductList == null)
                    {
                    MyCart cart = new MyCart();
                    cart.MakeCart();
                    }
				_ProductList = (DataTable)Session["_ProductList"];

                #region";redirect to the page goto BuyNow"

                if ((Settings["MCBuyNowPage"] != null) && (Settings["MCBuyNowPage"].ToString() != "") && ((Settings["MCBuyNowPage"].ToString() != "<None Specified>")))
                    {
                    // The MCBuyNowPage setting holds a tab id, not a page name; a non-numeric
                    // value makes Convert.ToInt32 throw.
                    int tabId = Convert.ToInt32(Settings["MCBuyNowPage"]);

                    string moduleName = "Valvilio.BuyNow";
                    string controlKey = "Cart";

                    // Redirects with the response ended, so nothing after this call runs.
                    NavigateToOtherTabModuleViewControl(this, tabId, moduleName, controlKey);
                    }
                else
                    {
                    // With no BuyNow page set there is no redirect; instead a client-side alert is
                    // attached to the clicked button.
                    LinkButton lb = (LinkButton)sender;
                    if (lb != null)
                        {
                        lb.Attributes.Add("onclick", "javascript:return alert('Please configure the BuyNow Page Name in the module settings.');");
                        }
                    }

                #endregion
				}
			#endregion

            #region ";Class Methods & Functions"

            /// <summary>
            /// Copies the tax settings of the first BuyNow module on the MCBuyNowPage tab into
            /// session for Page_Load to use. Only when ValvilioTax is EUVAT or EUVATBYPRODUCT are
            /// the rest read; otherwise only the enable flag is stored, as false.
            /// </summary>
            private void GetEUVATSettings()
                {
                int BNC_TabId = Convert.ToInt32(Settings["MCBuyNowPage"]);
                string moduleName = "Valvilio.BuyNow";

                // Throws ApplicationException when the tab holds no BuyNow module that is not
                // deleted.
                int moduleId = GetModuleIdByName(BNC_TabId, moduleName);

                var objectModule = new ModuleController();
                ModuleInfo objectModuleInfo = objectModule.GetModule(moduleId);

                //get the EUVAT settings from the BuyNow page module
                DataSet myset = objValvilioController.GetMyTabModuleSetting(objectModuleInfo.TabModuleID, "ValvilioTax");
                bool EUVATEnable = false;
                Session["EUVatEnable"] = EUVATEnable;

                if ((ValvilioController.SettingValue(myset) == "EUVAT") || (ValvilioController.SettingValue(myset) == "EUVATBYPRODUCT"))
                    {
                    Session["ValvilioTax"] = ValvilioController.SettingValue(myset);
                    EUVATEnable = true;
                    Session["EUVatEnable"] = EUVATEnable;

                    myset = objValvilioController.GetMyTabModuleSetting(objectModuleInfo.TabModuleID, "EUVATBusinessCountry");
                    Session["EUVATBusinessCountry"] = ValvilioController.SettingValue(myset);

                    myset = objValvilioController.GetMyTabModuleSetting(objectModuleInfo.TabModuleID, "EUVATBusinessVATNumber");
                    // The business VAT number is read straight from the first row and stored only
                    // when a row exists, so an earlier session value is otherwise kept.
                    if (myset.Tables[0].Rows.Count > 0)
                        {
                        Session["EUVATBusinessVATNumber"] = myset.Tables[0].Rows[0]["SettingValue"].ToString();
                        }

                    myset = objValvilioController.GetMyTabModuleSetting(objectModuleInfo.TabModuleID, "EUVATAllowVATExempt");
                    bool EUVATAllowVATExempt = false;
                    // A value that fails to parse leaves the flag false, and so on for the other
                    // flags below.
                    bool.TryParse(ValvilioController.SettingValue(myset), out EUVATAllowVATExempt);
                    Session["EUVATAllowVATExempt"] = EUVATAllowVATExempt;

                    myset = objValvilioController.GetMyTabModuleSetting(objectModuleInfo.TabModuleID, "EUVATOnlineVATCheck");
                    bool EUVATOnlineVATCheck = false;
                    bool.TryParse(ValvilioController.SettingValue(myset), out EUVATOnlineVATCheck);
                    Session["EUVATOnlineVATCheck"] = EUVATOnlineVATCheck;

                    myset = objValvilioController.GetMyTabModuleSetting(objectModuleInfo.TabModuleID, "EUVATInputPricesVATInc");
                    bool EUVATInputPricesVATInc = false;
                    bool.TryParse(ValvilioController.SettingValue(myset), out EUVATInputPricesVATInc);
                    Session["EUVATInputPricesVATInc"] = EUVATInputPricesVATInc;

                    myset = objValvilioController.GetMyTabModuleSetting(objectModuleInfo.TabModuleID, "EUVATPriceShowOption");
                    int EUVATPriceShowOption = 0;
                    int.TryParse(ValvilioController.SettingValue(myset), out EUVATPriceShowOption);
                    Session["EUVATPriceShowOption"] = EUVATPriceShowOption;

                    myset = objValvilioController.GetMyTabModuleSetting(objectModuleInfo.TabModuleID, "EUVATRate");
                    decimal EUVATRate = 0;
                    // The rate is parsed with invariant culture, so "20.5" is read as 20.5
                    // whatever the site culture; a bad value gives 0.
                    decimal.TryParse(ValvilioController.SettingValue(myset), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out EUVATRate);
                    Session["EUVATRate"] = EUVATRate;
                    }
                }

            /// <summary>
            /// Returns the format cached by Page_Load; if it was never set this is null, and
            /// ToString("C", null) then formats with the current culture.
            /// </summary>
            public NumberFormatInfo GetMyCurrency()
				{
                return (NumberFormatInfo)Session["CurrencyFormat"];
				}

            /// <summary>
			/// Uses the DotNetNuke method "NavigateURL(tabId, controlKey, params)" to navigate
			/// to a view (controlKey) in another module on another Tab.
			/// </summary>
			/// <param name="currentModuleInstance">Used to get a reference to the current instance of this module</param>
			public void NavigateToOtherTabModuleViewControl(PortalModuleBase currentModuleInstance, int tabId, string moduleName, string controlKey)
				{
				// Builds a URL to controlKey on the target tab with mid set to the found module;
				// the Cart key needs nothing more, and any other key also passes
				// Session["ProductID"].
				int portalId = currentModuleInstance.PortalId;
				int moduleId = GetModuleIdByName(tabId, moduleName);
				string parameterName = string.Format("mid={0}", moduleId);

                if (controlKey == "Cart")
                    {
                    // Passing true ends the response at once, so no code after the redirect runs.
                    currentModuleInstance.Response.Redirect(Globals.NavigateURL(tabId, controlKey, parameterName), true);
                    }
                else
                    {
                    // Requires Session["ProductID"] to be set for any key other than Cart.
                    string productId = Session["ProductID"].ToString();

                    currentModuleInstance.Response.Redirect(Globals.NavigateURL(tabId, controlKey, parameterName, "ProductID", productId), true);
                    }
				}

			/// <summary>
			/// Performs a lookup and returns the ModuleId for the given TabId and moduleName.
			/// <para>
			/// Users are allowed to add the same module multiple times to a single tab. This method just finds 
			/// the first one.
			/// </para>
			/// </summary>
			public int GetModuleIdByName(int tabId, string moduleName)
				{
				ModuleController moduleMgr = new ModuleController();
				Dictionary<int, ModuleInfo> tabModuleList = moduleMgr.GetTabModules(tabId);
				// The module name is matched case-insensitively and deleted modules are skipped;
				// the first match in the dictionary's order wins.
				foreach (ModuleInfo moduleItem in tabModuleList.Values)
					{
					if (string.Compare(moduleItem.ModuleName, moduleName, true) == 0 && !moduleItem.IsDeleted)
						{
						return moduleItem.ModuleID;
						}
					}
				throw new ApplicationException(string.Format("Can't get ModuleId for given module name '{0}'", moduleName));
				}

			/// <summary>
			/// Looks the tab up by name in the given portal and throws ApplicationException rather
			/// than returning a sentinel when none matches.
			/// </summary>
			public int GetTabIdByTabName(int portalId, string tabName)
				{
				TabController tabMgr = new TabController();
				TabInfo tabInfo = tabMgr.GetTabByName(tabName, portalId);
				if (tabInfo == null)
					{
					throw new ApplicationException(string.Format("Can't get TabId for given Portalid={0} and TabName='{1}'", portalId, tabName));
					}
				else
					return tabInfo.TabID;
				}

            /// <summary>
			/// Uses the DotNetNuke NavigateURL() method to navigate to another view control 
			/// within this same module instance on the same tabId. 
			/// </summary>
			/// <param name="currentModuleInstance">Used to get a reference to the current instance of this module</param>
			public void NavigateToCurrentModuleViewControl(PortalModuleBase currentModuleInstance, string controlKey)
				{
				int tabId = currentModuleInstance.TabId;
				string parameterName = string.Format("mid={0}", ModuleId);
				// Redirects to controlKey on the current tab, with mid taken from this control's
				// ModuleId.
				currentModuleInstance.Response.Redirect(Globals.NavigateURL(tabId, controlKey, parameterName));
				}
			#endregion
            }

        /// <summary>
        /// One VAT rate and the net total grouped at it; instances compare by Rate, so a sorted
        /// list runs from lowest to highest rate.
        /// </summary>
        public class VATRates : IComparable<VATRates>
            {
            public decimal Rate { get; set; }
            public decimal Total { get; set; }

            public VATRates(decimal rate, decimal total)
                {
                this.Rate = rate;
                this.Total = total;
                }

            /// <summary>
            /// Returns 1 when this rate is higher, 0 when the rates are equal and -1 when it is
            /// lower; a rate of 5 compared with 20 gives -1.
            /// </summary>
            public int CompareTo(VATRates other)
                {
                int result = -1;

                if (other.Rate < this.Rate)
                    {
                    result = 1;
                    }
                else if (other.Rate == this.Rate)
                    {
                    result = other.Rate.CompareTo(this.Rate);
                    }

                return result;
                }
            }
        }
