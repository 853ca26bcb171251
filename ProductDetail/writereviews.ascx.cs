/*
 * Renders a form for writing a product review. On init it adds a theme stylesheet chosen by the
 * module's PDTheme setting. On the first load it shows the model name and picture handed over
 * through session, then clears those session keys. On submit it saves the nickname, comments and
 * star rating as a review and redirects to the current tab. Something must fill the ModelName and
 * ImageName session keys before the first request, since they are read once and removed.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Localization;
using DotNetNuke.Common;

namespace Valvilio.DNN.Modules.ProductDetail
{
    public partial class WriteReviews : PortalModuleBase
    {
        /// <summary>
        /// One controller per control instance; in this code it is used only to store the submitted
        /// review.
        /// </summary>
        readonly Modules.BuyNow.ValvilioController objValvilioController = new Modules.BuyNow.ValvilioController();

        protected void Page_Init(object sender, EventArgs e)
        {
            string strDirectory = Page.ResolveUrl("~/");
            HtmlLink cssLink = new HtmlLink();
            cssLink.Attributes["rel"] = "stylesheet";
            cssLink.Attributes["type"] = "text/css";
            // The setting value is placed between "theme" and ".css", so a PDTheme of "blue" loads
            // themeblue.css; with no setting the orange sheet is used.
            if (Settings["PDTheme"] != null)
            {
                cssLink.Href = strDirectory + "DesktopModules/Valvilio.BuyNow/theme" + Settings["PDTheme"].ToString() + ".css";
            }
            else
            {
                cssLink.Href = strDirectory + "DesktopModules/Valvilio.BuyNow/themeorange.css";
            }
            // Page.Header is null unless the page's head element runs at the server, in which case
            // this line throws.
            Page.Header.Controls.Add(cssLink);

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                ViewState["ProductID"] = Request.QueryString["ProductID"];
                lblModel.Text = Convert.ToString(Session["ModelName"]);
                Image1.ImageUrl = Image(Convert.ToString(Session["ImageName"]));
                // Once removed, a later first-time visit without refilled keys shows an empty
                // model name and the placeholder picture, because Image then receives an empty
                // string.
                Session.Remove("ModelName");
                Session.Remove("ImageName");
            }
        }

        protected void IbSubmitReview_Click(object sender, EventArgs e)
        {
            // When any of the page's validators fails, nothing is saved and the form re-renders.
            if (Page.IsValid)
            {
                Modules.BuyNow.ProductReviewInfo objprv = new Modules.BuyNow.ProductReviewInfo();
                // The product id is read from session, not from ViewState; Convert.ToInt32 turns a
                // missing value into 0.
                objprv.ProductID = Convert.ToInt32(Session["ProductID"]);
                objprv.NickName = txtNickName.Text;
                objprv.DNNUserName = UserInfo.Username;
                objprv.Comments = txtComments.Text;
                objprv.Rate = Convert.ToInt32(Rating1.CurrentRating);
                objValvilioController.AddProductReview(objprv);
                // Navigating to the active tab's URL leaves off the ProductID query string and
                // ends the current request.
                Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(this.PortalSettings.ActiveTab.TabID));
            }
        }
        protected void Rating1_Changed(object sender, AjaxControlToolkit.RatingEventArgs e)
        {
            // Blocks the request thread for 500 ms before the new rating is handled.
            System.Threading.Thread.Sleep(500);
            var rating = Convert.ToInt16(e.Value);
            var smileyFileName = string.Empty;

            // Ratings 1 through 5 each look up a localized label; any other value matches no case
            // and does nothing.
            switch (rating)
            {
                case 1:

                    Localization.GetString("Not_Useful.Text", this.LocalResourceFile);
                    break;
                case 2:
                    Localization.GetString("Average.Text", this.LocalResourceFile);
                    break;
                case 3:

                    Localization.GetString("Useful.Text", this.LocalResourceFile);
                    break;
                case 4:

                    Localization.GetString("Informative.Text", this.LocalResourceFile);
                    break;
                case 5:
                    Localization.GetString("Excellent.Text", this.LocalResourceFile);
                    break;
            }
        }

        /// <summary>
        /// Builds the picture URL. For "a.jpg" it returns the portal home directory plus
        /// "ValvilioCart/Images/a.jpg"; a null or empty name gives the placeholder picture.
        /// </summary>
        public string Image(string img)
        {
            if (Convert.ToString(img) != null && img != "" && img != string.Empty)
            {
                return this.PortalSettings.HomeDirectory + "ValvilioCart/Images/" + Convert.ToString(img);
            }
            else
            {
                // The fallback is an app-relative path, not one under the portal home directory.
                img = "~//DesktopModules/Valvilio.BuyNow/images/no_picture_large.jpg";
                return img;
            }
        }
    }
}
