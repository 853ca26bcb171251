/*
 * Serves a signed-in customer the invoice for one of their own orders, written straight to the
 * response in place of the module's normal markup. Page_Load works out the BuyNow tab id from the
 * module settings, caches the store currency format in session, and checks that the requested
 * order belongs to the current user before calling LoadData. LoadData gathers the order, its line
 * items, billing fields and payment-history customer, recomputes the total under the store's tax
 * mode, and hands everything to SCInvoice. GetEUVATSettings must run before LoadData reads the EU
 * VAT session flags, and both read settings keyed by buyNowTabID.
 */
using System; //** for Convert and such
using System.Data; //** for DataSet and DataRow
using System.Web; //** for HttpContext.Current.User
using System.Web.Security; //** for Membership and Roles and such
using System.Web.UI; //** for the page, control, and possible user control
using System.Web.UI.WebControls; //** for the common web server controls
using System.Web.UI.HtmlControls; //** for the common html controls
using DotNetNuke.Common;
using DotNetNuke.Entities.Users;
using System.Net.Mail;

//** ValvilioCodeLibrary using statements
using System.Globalization;
using Valvilio.DNN.Modules.BuyNow;

namespace Valvilio.DNN.Modules.MyAccount
{
    public class MyAccountInvoice : DotNetNuke.Entities.Modules.PortalModuleBase
    {

        //** ValvilioCodeLibrary
        private ProductsController objProductsController = new ProductsController();
        private RegistrationController objRegistrationController = new RegistrationController();
        /// <summary>
        /// Shared settings reader; every lookup in this class passes a tab id, so results depend on
        /// buyNowTabID having been set in Page_Load first.
        /// </summary>
        private MyToolBox scToolBox = new MyToolBox();

        //** TabModule BuyNow page tabid
        private int buyNowTabID;

        /// <summary>
        /// Typed view of the request profile, cast from Context.Profile to DefaultProfile.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        /// <summary>
        /// Typed view of the running application instance, cast to the site's global_asax class.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Empty text and the "<None Specified>" placeholder are treated like a missing
            // setting, so buyNowTabID stays 0.
            if (Settings["MyAccountBuyNowPage"] != null && Settings["MyAccountBuyNowPage"].ToString() != "" && Settings["MyAccountBuyNowPage"].ToString() != "<None Specified>")
            {
                // TryParse leaves buyNowTabID at 0 when the text is not a number.
                int.TryParse(Settings["MyAccountBuyNowPage"].ToString(), out buyNowTabID);
            }

            //** currency settings
            if (Session["CurrencyFormat"] == null && scToolBox.GetValvilioSettingString(buyNowTabID, "StoreCurrency") != null)
            {
                string myCurrency = scToolBox.GetValvilioSettingString(buyNowTabID, "StoreCurrency");

                // The StoreCurrency setting is used as a culture name; its NumberFormat is cached
                // once per session and later returned by GetMyCurrency.
                CultureInfo ci = new CultureInfo(myCurrency);

                NumberFormatInfo nfi = ci.NumberFormat;

                Session["CurrencyFormat"] = nfi;
            }

            // Stays -1 when no OrderID is given, and nothing is loaded in that case.
            int orderID = -1;

            //for payment history,invoice#
            if (Request.QueryString["OrderID"] != null)
            {
                // A non-numeric OrderID makes Convert.ToInt32 throw.
                orderID = Convert.ToInt32(Request.QueryString["OrderID"]);

                //** only the signed-in customer's own order
                CustomerInfo customer = objRegistrationController.GetCustomer(UserInfo.Username);
                StoreOrdersInfo order = objProductsController.GetStoreOrders(orderID);
                // LoadData runs only when both records exist and the order's CustomerID equals the
                // signed-in user's, so a guessed OrderID for someone else's order renders nothing.
                if (customer != null && order != null && order.CustomerID == customer.CustomerID)
                {
                    LoadData(orderID);
                }

            }
        }

        public void LoadData(int orderID)
        {
            StoreOrdersInfo objStoreOrders = new StoreOrdersInfo();
            PaymentHistoryInfo objPaymentHistory = new PaymentHistoryInfo();
            CustomerInfo objCustomer = new CustomerInfo();

            // The order row carries PayHistID, which links to the payment-history record that
            // identifies the customer.
            objStoreOrders = objProductsController.GetStoreOrders(orderID);
            DataSet dscart = objProductsController.ListStoreOrdersbyId(orderID);

            // If no payment history is found, objCustomer stays the empty instance created above.
            objPaymentHistory = objRegistrationController.GetPaymentHistory(objStoreOrders.PayHistID);
            if (objPaymentHistory != null)
            {
                objCustomer = objRegistrationController.GetCustomerByID(objPaymentHistory.CustomerID);
            }

            BillingAccountInfo objBilling = new BillingAccountInfo();

            // Billing fields come from the first row of the first table only; the order is
            // expected to return at least one row.
            objBilling.NameOnAccount = dscart.Tables[0].Rows[0]["billingname"].ToString();
            objBilling.CardHolderAddress = dscart.Tables[0].Rows[0]["billingaddress"].ToString();
            objBilling.CardHolderCity = dscart.Tables[0].Rows[0]["billingcity"].ToString();
            objBilling.CardHolderZip = dscart.Tables[0].Rows[0]["billingzip"].ToString();
            objBilling.CardHolderCountry = dscart.Tables[0].Rows[0]["billingcountry"].ToString();
            objBilling.CardHolderState = dscart.Tables[0].Rows[0]["billingstate"].ToString();

            StoreOrdersInfo objStoreOrder = objProductsController.GetStoreOrders(orderID);
            DataSet ds = objProductsController.SA_ListStoreOrderDetail(orderID);

            string valvilioTax = scToolBox.GetValvilioSettingString(buyNowTabID, "ValvilioTax");
            // Sets Session["EUVATEnable"] for the check just below, so it has to run first.
            GetEUVATSettings();

            SCInvoice objInvoice = new SCInvoice();

            // #536 get values
            InvoiceToInfo objInvoiceTo = null;

            // The invoice-to record is loaded only in EU VAT modes; otherwise null is passed on to
            // the invoice.
            if (Session["EUVATEnable"] != null && (bool)Session["EUVATEnable"])
            {
                objInvoiceTo = objRegistrationController.GetInvoiceToForOrder(orderID);
            }

            DataTable dt = ds.Tables[0];
            decimal _decSubTotal = 0;
            foreach (DataRow drStoreOrderDetail in dt.Rows)
            {
                // Each line adds Quantity times UnitCost, parsed invariantly, onto the order's
                // SubTotal as loaded; for example 3 × 4.50 adds 13.50.
                _decSubTotal = Convert.ToDecimal(drStoreOrderDetail["Quantity"], CultureInfo.InvariantCulture) * Convert.ToDecimal(drStoreOrderDetail["UnitCost"], CultureInfo.InvariantCulture);
                objStoreOrder.SubTotal += _decSubTotal;
            }

            // Every branch starts from SubTotal minus Discount plus shipping, handling and
            // surcharge, and differs only in the tax added. Example: 100 − 10 + 18 tax + 5 + 2 + 0
            // = 115.
            if (valvilioTax == "EUVAT")
            {
                //calculate  an order total
                objStoreOrder.Total = objStoreOrder.SubTotal - objStoreOrder.Discount + objStoreOrder.TaxTotal + objStoreOrder.ShippingTotal + objStoreOrder.HandlingCharge + objStoreOrder.Surcharge;
            }
            else if (valvilioTax == "EUVATBYPRODUCT")
            {
                // Sums up to three per-rate VAT amounts from the invoice-to record, counting a
                // slot only when its rate is above zero.
                Decimal EUVATTotal = 0;
                if (objInvoiceTo.EUVATRate0 > 0)
                {
                    EUVATTotal += objInvoiceTo.EUVATAmount0;
                }

                if (objInvoiceTo.EUVATRate1 > 0)
                {
                    EUVATTotal += objInvoiceTo.EUVATAmount1;
                }

                if (objInvoiceTo.EUVATRate2 > 0)
                {
                    EUVATTotal += objInvoiceTo.EUVATAmount2;
                }

                //calculate  an order total
                objStoreOrder.Total = objStoreOrder.SubTotal - objStoreOrder.Discount + EUVATTotal + objStoreOrder.ShippingTotal + objStoreOrder.HandlingCharge + objStoreOrder.Surcharge;
            }
            else if (valvilioTax == "VATProdInclusive")
            {
                //calculate  an order total
                objStoreOrder.Total = objStoreOrder.SubTotal - objStoreOrder.Discount + objStoreOrder.ShippingTotal + objStoreOrder.HandlingCharge + objStoreOrder.Surcharge;
            }
            else
            {
                //calculate  an order total
                objStoreOrder.Total = objStoreOrder.SubTotal - objStoreOrder.Discount + objStoreOrder.TaxTotal + objStoreOrder.ShippingTotal + objStoreOrder.HandlingCharge + objStoreOrder.Surcharge;
            }

            // Display and email options for the invoice template, read from the same BuyNow tab.
            BuyNowSettingsInfo objBuyNowSetting = GetBuyNowSettings();

            // "My Account Template" picks the layout used for this view of the invoice.
            string formattedInvoice = objInvoice.GenerateInvoice(PortalId, objCustomer, objStoreOrder, objBilling, objBuyNowSetting, UserInfo, objInvoiceTo, "My Account Template");
            Console.WriteLine(formattedInvoice);
            // The invoice HTML is written and flushed, and Response.End stops the rest of the page
            // from rendering.
            Response.Write(formattedInvoice);
            Response.Flush();
            Response.End();
        }

        /// <summary>
        /// Returns the format cached by Page_Load, or null if no StoreCurrency was configured.
        /// </summary>
        public NumberFormatInfo GetMyCurrency()
        {
            return (NumberFormatInfo)Session["CurrencyFormat"];
        }

        /// <summary>
        /// Copies ten boolean flags and five string settings from the BuyNow tab into one object
        /// for the invoice generator.
        /// </summary>
        private BuyNowSettingsInfo GetBuyNowSettings()
        {
            BuyNowSettingsInfo objSetting = new BuyNowSettingsInfo();

            objSetting.ShowProductSKU = scToolBox.GetSCSettingBool(buyNowTabID, "ShowProductSKU");
            objSetting.ShowSurcharge = scToolBox.GetSCSettingBool(buyNowTabID, "ShowSurcharge");
            objSetting.EmailLink = scToolBox.GetSCSettingBool(buyNowTabID, "EmailLink");
            objSetting.EmailDescription = scToolBox.GetSCSettingBool(buyNowTabID, "EmailDescription");
            objSetting.HidePrice = scToolBox.GetSCSettingBool(buyNowTabID, "HidePrice");
            objSetting.EmailManufacturer = scToolBox.GetSCSettingBool(buyNowTabID, "EmailManufacturer");
            objSetting.HideSubTotal = scToolBox.GetSCSettingBool(buyNowTabID, "HideSubTotal");
            objSetting.HideShipping = scToolBox.GetSCSettingBool(buyNowTabID, "HideShipping");
            objSetting.CombineSH = scToolBox.GetSCSettingBool(buyNowTabID, "CombineSH");
            objSetting.EnableWebService = scToolBox.GetSCSettingBool(buyNowTabID, "EnableWebService");

            objSetting.ThirdPartyEmail = scToolBox.GetValvilioSettingString(buyNowTabID, "ThirdPartyEmail");
            objSetting.SendFromEmail = scToolBox.GetValvilioSettingString(buyNowTabID, "SendFromEmail");
            objSetting.SendToEmail = scToolBox.GetValvilioSettingString(buyNowTabID, "SendToEmail");
            objSetting.ValvilioTax = scToolBox.GetValvilioSettingString(buyNowTabID, "ValvilioTax");
            objSetting.VATGST = scToolBox.GetValvilioSettingString(buyNowTabID, "VATGST");

            return objSetting;
        }

        /// <summary>
        /// Re-reads the tab id on its own instead of using buyNowTabID, then records the EU VAT
        /// flags in session.
        /// </summary>
        private void GetEUVATSettings() // #536
        {
            int _buyNowTabID = 0;

            if (Settings["MyAccountBuyNowPage"] != null && Settings["MyAccountBuyNowPage"].ToString() != "" && Settings["MyAccountBuyNowPage"].ToString() != "<None Specified>")
            {
                int.TryParse(Settings["MyAccountBuyNowPage"].ToString(), out _buyNowTabID);
            }

            // With no valid tab id, session values from earlier requests are left as they were.
            if (_buyNowTabID > 0)
            {
                string valvilioTax = scToolBox.GetValvilioSettingString(_buyNowTabID, "ValvilioTax");

                // Both EU VAT modes turn the feature on; any other tax mode turns it off.
                if (valvilioTax == "EUVAT" || valvilioTax == "EUVATBYPRODUCT")
                {
                    Session["EUVATEnable"] = true;
                    bool inputPricesVATInc = false;
                    // A missing or unparsable value leaves the flag false.
                    bool.TryParse(scToolBox.GetValvilioSettingString(_buyNowTabID, "EUVATInputPricesVATInc"), out inputPricesVATInc);
                    Session["EUVATInputPricesVATInc"] = inputPricesVATInc;

                    decimal eUVATRate = 0;
                    // Parsed with the invariant culture so "20.5" reads as 20.5 whatever the
                    // server locale; failure stores 0.
                    decimal.TryParse(scToolBox.GetValvilioSettingString(_buyNowTabID, "EUVATRate"), NumberStyles.Float, CultureInfo.InvariantCulture, out eUVATRate);
                    Session["EUVATRate"] = eUVATRate;
                }
                else
                {
                    Session["EUVATEnable"] = false;
                }
            }
        }


    }
}
