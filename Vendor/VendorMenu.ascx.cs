/*
 * Renders a DotNetNuke menu for a vendor module and turns each menu choice into a redirect to one
 * of the module's edit screens. Page_Load first runs the module license check and adds a trial
 * banner when that check returns true. It then reads the VendorType module setting to choose
 * localized menu labels. Each action has an image button and a link button whose handlers call the
 * same private method, so both controls behave alike. The private methods check authentication and
 * roles before redirecting; otherwise they show a localized text in the message row.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Security;
using System.Data.SqlClient;
using DotNetNuke.Services.Localization;
using DotNetNuke.Entities.Users;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Tabs;
using DotNetNuke.Entities.Portals;
using DotNetNuke.UI.Utilities;
using DotNetNuke.Security;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Security.Roles;
using System.Net.Mail;
using Valvilio.DNN.Modules.BuyNow;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace Valvilio.DNN.Modules.Vendor
{
    public class VendorMenu : PortalModuleBase
    {
        protected Label lblMenuTitle;
        protected Label lblMessage;
        protected HtmlTableRow trMessage;
        protected ImageButton IbManageVendors;
        protected LinkButton lbManageVendorButton;
        protected ImageButton IbManageProducts;
        protected LinkButton lbManageProducts;
        protected ImageButton IbBooking;
        protected LinkButton lbBookingButton;
        protected ImageButton IbExit;
        protected LinkButton lbExit;
        protected ImageButton ImageButton1;
        protected HtmlTable tbMain1;
        protected HiddenField hdVendorStoreType;

        /// <summary>
        /// Controller used to find the vendor record for the signed-in username and to list that
        /// vendor's products.
        /// </summary>
        private ValvilioController sc = new ValvilioController();

        private License myLicense = new License();
        /// <summary>
        /// Starts as true, but every Page_Load replaces it with the result of the license check, so
        /// only that result decides whether the trial banner is added.
        /// </summary>
        private bool trial = true;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            trial = myLicense.CheckLicenseByModule("vendor");

            if (trial)
            {
                ShowTrialVersion();
            }
            // "Vendor" is used only when the module has no VendorType setting at all; a setting
            // with an unrecognized value falls through to the default branch of the switch below
            // and gets the Booking labels.
            string VendorType = "Vendor";
            if (Settings["VendorType"] != null)
            {
                VendorType = Settings["VendorType"].ToString();
            }

            // Keeps the resolved type in a hidden field so it is rendered with the page and posted
            // back with the form.
            hdVendorStoreType.Value = VendorType;


            // Only the title, the vendor button and the booking button change here. GiftRegistrant
            // and WeddingRegistrant share labels, Rental renames both buttons, and Booking shares
            // its labels with any unknown type. The products button keeps whatever text it already
            // has.
            switch (VendorType)
            {
                case "Vendor":
                    lblMenuTitle.Text = Localization.GetString("VendorMenuTitle.Text", this.LocalResourceFile);
                    lbManageVendorButton.Text = Localization.GetString("ManageVendorButton.Text", this.LocalResourceFile);
                    lbBookingButton.Text = Localization.GetString("ManageBookingButton.Text", this.LocalResourceFile);
                    break;
                case "GiftRegistrant":
                case "WeddingRegistrant":
                    lblMenuTitle.Text = Localization.GetString("RegistrantMenuTitle.Text", this.LocalResourceFile);
                    lbManageVendorButton.Text = Localization.GetString("ManageRegistrantButton.Text", this.LocalResourceFile);
                    lbBookingButton.Text = Localization.GetString("ManageBookingButton.Text", this.LocalResourceFile);
                    break;
                case "Rental":
                    lblMenuTitle.Text = Localization.GetString("RentalMenuTitle.Text", this.LocalResourceFile);
                    lbManageVendorButton.Text = Localization.GetString("ManageEventButton.Text", this.LocalResourceFile);
                    lbBookingButton.Text = Localization.GetString("ManageRentalButton.Text", this.LocalResourceFile);
                    break;
                case "Booking":
                default:
                    lblMenuTitle.Text = Localization.GetString("BookingMenuTitle.Text", this.LocalResourceFile);
                    lbManageVendorButton.Text = Localization.GetString("ManageEventButton.Text", this.LocalResourceFile);
                    lbBookingButton.Text = Localization.GetString("ManageBookingButton.Text", this.LocalResourceFile);
                    break;
            }
        }

        protected void IbManageVendors_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            ManageVendorClick();
        }

        protected void lbManageVendorButton_Click(object sender, System.EventArgs e)
        {
            ManageVendorClick();
        }

        /// <summary>
        /// call from lbManageVendorButton_Click or IbManageVendors_Click
        /// </summary>
        private void ManageVendorClick()
        {
            // Anonymous users are never redirected; they see the PleaseLoginMessage text in the
            // message row instead.
            if(HttpContext.Current.User.Identity.IsAuthenticated)
            {
                // Administrators go to the list of all vendors. Other users go to their own vendor
                // record in edit mode when one matches their username, and otherwise to the empty
                // AddVendor form to create one.
                if (RoleManager.IsAdministrator())
                {
                    // Response.Redirect with only a URL ends the response, so no later line of
                    // this method runs after a redirect.
                    Response.Redirect(EditUrl("ManageVendors"));
                }
                else
                {
                    VendorInfo vInfo = sc.GetVendorByDNNLogin(UserInfo.Username);
                    if (vInfo != null)
                    {
                        Response.Redirect(EditUrl("VendorID", vInfo.VendorID.ToString(), "AddVendor", "Mode", "Edit"));
                    }
                    else
                    {
                        Response.Redirect(EditUrl("AddVendor"));
                    }
                }
           }
           else
           {
               trMessage.Visible = true;
               lblMessage.Text = Localization.GetString("PleaseLoginMessage.Text", this.LocalResourceFile);
           }
        }

        protected void IbManageProducts_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            ManageProductsClick();
        }

        protected void lbManageProducts_Click(object sender, System.EventArgs e)
        {
            ManageProductsClick();
        }

        private void ManageProductsClick()
        {
            // Administrators always reach VendorProducts. A non-administrator reaches it only when
            // all three hold: the user is in the SCRegistrant role, a vendor matches the username,
            // and that vendor has at least one product in this portal.
            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {
                if (RoleManager.IsAdministrator())
                {
                    Response.Redirect(EditUrl("VendorProducts"));
                }
                else
                {
                    // A signed-in user outside the SCRegistrant role gets no redirect and no
                    // message; the page simply posts back unchanged.
                    if (PortalSecurity.IsInRole("SCRegistrant"))
                    {
                        VendorInfo vInfo = sc.GetVendorByDNNLogin(UserInfo.Username);

                        if (vInfo != null)
                        {
                            // Products are filtered by vendor ID and by the current PortalId. A
                            // null or empty list leaves the user on the menu with no message,
                            // unlike the missing-vendor case below.
                            ArrayList arrProduct = sc.ListVendorProductsByVID(vInfo.VendorID, PortalId);
                            if (arrProduct != null)
                            {
                                if (arrProduct.Count > 0)
                                {
                                    Response.Redirect(EditUrl("VendorProducts"));
                                }
                            }
                        }
                        else
                        {
                            // no registry for this login
                            trMessage.Visible = true;
                            lblMessage.Text = Localization.GetString("NoRegistryProducts.Text", this.LocalResourceFile);
                        }
                    }
                }
            }
            else
            {
                trMessage.Visible = true;
                lblMessage.Text = Localization.GetString("MustBeLoggedIn.Text", this.LocalResourceFile);
            }
        }
        protected void IbManageBookings_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            ManageBookingsClick();
        }

        protected void lbManageBookings_Click(object sender, System.EventArgs e)
        {
            ManageBookingsClick();
        }

        private void ManageBookingsClick()
        {
            // Unlike the vendor and product actions, bookings need only authentication: any
            // signed-in user, administrator or not, is sent to ManageBookings.
            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {
                Response.Redirect(EditUrl("ManageBookings"));
            }
            else
            {
                trMessage.Visible = true;
                lblMessage.Text = Localization.GetString("MustBeLoggedIn.Text", this.LocalResourceFile);
            }
        }

        protected void IbExit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            ExitClick();
        }

        protected void lbExit_Click(object sender, System.EventArgs e)
        {
            ExitClick();
        }

        private void ExitClick()
        {
            // Redirects only when the setting exists, is not empty and is not the "<None
            // Specified>" value; otherwise the click does nothing. The value is converted to an
            // integer page ID for NavigateURL, so a non-numeric setting makes Convert.ToInt32
            // throw a FormatException.
            if (Settings["ExitButtonPage"]!= null)
            {
                if (Settings["ExitButtonPage"].ToString() != "" && Settings["ExitButtonPage"].ToString() != "<None Specified>")
                {
                    Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(Convert.ToInt32(Settings["ExitButtonPage"])));
                }
            }   
        }

        protected void IbReportsMenu_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
        }
        private void ShowTrialVersion()
        {
            // Builds the trial banner at run time and appends it to this control's Controls
            // collection, so it renders after the existing menu content. The text holds HTML
            // links, and a Label writes its Text without encoding, so the links render as markup.
            Label lbl = new Label();
            lbl.Style["font-size"] = "small";
            lbl.Visible = true;
            lbl.CssClass = "";
            lbl.BackColor = Color.Yellow;
            lbl.ForeColor = Color.Blue;
            lbl.Text = "To request a license key <a href=\"http://www.modulestore.example/Forums/LicenseRequestForm.aspx\" >click here</a>.  To purchase Valvilio Vendor Module online visit <a href=\"https://www.modulestore.example/buynow.aspx\" >modulestore.example</a>. Thank you for using Valvilio Cart.";
            Controls.Add(lbl);
        }
    }
}
