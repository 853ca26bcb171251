/*
 * Lets users create or edit a vendor or registrant record in a DotNetNuke portal module: an edit
 * form with country and state lists, dates, optional custom fields and a logo upload. On first
 * load the country list is bound first, then an existing vendor (Mode=Edit) is copied into the
 * controls, and only then are the states bound for the selected country. Submitting builds a fresh
 * VendorInfo from the controls, saves an allowed logo file under the portal's ValvilioCart/Images
 * folder and then updates or inserts the record. For a new record it may also email a fixed HTML
 * template using the host SMTP settings. Module settings drive labels, custom field visibility and
 * the default country.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DotNetNuke;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Users;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Mail;
using DotNetNuke.Services.Log.EventLog;
using DotNetNuke.Security.Permissions;
using DotNetNuke.Services.Localization;
using DotNetNuke.Entities.Host;
using Valvilio.DNN.Modules.BuyNow;
using System.IO;
using System.Web.Profile;

namespace Valvilio.DNN.Modules.Vendor
{
    public partial class AddVendor : PortalModuleBase
    {
        private EventLogController objEventLog = new EventLogController();
        protected DefaultProfile Profile
        {
            get
            {
                return HttpContext.Current.Profile as DefaultProfile;
            }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return HttpContext.Current.ApplicationInstance as ASP.global_asax;
            }
        }


        /// <summary>
        /// Vendor reads and writes go through sc; pc supplies the country and state lists.
        /// </summary>
        Valvilio.DNN.Modules.BuyNow.ValvilioController sc = new ValvilioController();
        Valvilio.DNN.Modules.BuyNow.ProductsController pc = new ProductsController();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs only on the first request so that posted values survive postbacks.
            // BindCountry must come before BindVendorDetails so the vendor's country can be
            // selected. BindState comes after, so it loads states for that country, and the state
            // value set earlier is applied when that list binds.
            if (!Page.IsPostBack)
            {
                if (RoleManager.IsAdministrator())
                {
                    trDNNLogin.Visible = true;
                }

                BindCountry();
                if (Request["Mode"] != null)
                {
                    if (Request["Mode"] == "Edit")
                    {
                        BindVendorDetails();
                    }
                }

                ShowUDF();
                BindState();
            }

            // The popup calendars are wired on every request, postbacks included.
            string cal1 = DotNetNuke.Common.Utilities.Calendar.InvokePopupCal(txtStartDate);
            calendar.Attributes.Add("OnClick", cal1);

            cal1 = DotNetNuke.Common.Utilities.Calendar.InvokePopupCal(txtEndDate);
            calendar1.Attributes.Add("OnClick", cal1);
     
        }

        /// <summary>
        /// Fills the form from the vendor named by the VendorID query value. A missing or
        /// non-numeric value leaves the ID at 0. It also picks the form's title and name labels
        /// from the VendorType module setting.
        /// </summary>
        private void BindVendorDetails()
        {
            int VendorID = 0;
            if (Request["VendorID"] != null)
            {
                int.TryParse(Request["VendorID"], out VendorID);
            }

            // Non-administrators may only load the vendor whose DNNLogin matches their own
            // username. If the user has no vendor, the ID compared is 0, so the check fails.
            Valvilio.DNN.Modules.BuyNow.VendorInfo objVendor = sc.GetVendorByID(VendorID);
            //** others than administrators edit only the record of their own login
            if (objVendor == null || !RoleManager.IsAdministrator() && (sc.GetVendorByDNNLogin(UserInfo.Username)?.VendorID ?? 0) != objVendor.VendorID)
            {
                // On refusal the form stays empty, so a later submit inserts a new record rather
                // than changing another vendor.
                return;
            }

            lblVendorID.Text = objVendor.VendorID.ToString();
            txtVendorName.Text = objVendor.VendorName ;
            string Value = "";
            // 1/1/1900 is the value btnSubmit_Click stores for an empty date. Here it is turned
            // back into an empty box, so an unset date round-trips as blank.
            Value = objVendor.StartDate.ToString("d", GetMyCurrency());
            if ((Value != "1/1/1900") && (Value != "") && (Value != null))
            {
                txtStartDate.Text = Value;
            }
            else
            {
                txtStartDate.Text = "";
            }

            Value = objVendor.EndDate.ToString("d", GetMyCurrency());
            if ((Value != "1/1/1900") && (Value != "") && (Value != null))
            {
                txtEndDate.Text = Value;
            }
            else
            {
                txtEndDate.Text = "";
            }

            txtFirstName1.Text = objVendor.FirstName1 ;
            txtLastName1.Text = objVendor.LastName1 ;
            txtFirstName2.Text = objVendor.FirstName2 ;
            txtLastName2.Text = objVendor.LastName2 ;
            txtParentAddress.Text = objVendor.Address1 ;
            txtAddress1.Text = objVendor.Address2 ;
            txtParentCity.Text = objVendor.City ;
            ddlParentState.SelectedValue = objVendor.State ;
            txtState.Text = objVendor.State ;
            ddlCountry .SelectedValue = objVendor.Country ;
           
            txtParentZip.Text = objVendor.Zip ;
            txtParentEmail.Text = objVendor.Email ;
            txtPhone1.Text = objVendor.Phone1 ;
            txtFax.Text = objVendor.Fax ;
            txtDNNLogin.Text = objVendor.DNNLogin ;
            txtUDTB1.Text = objVendor.UDTB1 ;
            txtUDTB2.Text = objVendor.UDTB2 ;
            txtUDTB3.Text = objVendor.UDTB3 ;
            txtUDTB4.Text = objVendor.UDTB4 ;
            txtUDTB5.Text = objVendor.UDTB5 ;
            txtComments.Text = objVendor.Comments ;
            chkActive.Checked = objVendor.Active ;
            // Logo holds only the file name; the folder matches the one FUpload writes to.
            ImgLogo.ImageUrl = base.PortalSettings.HomeDirectory + "ValvilioCart/Images/" + objVendor.Logo;

            string vendorType = "Vendor";
            if (Settings["VendorType"] != null)
            {
                vendorType = Settings["VendorType"].ToString();
            }

            // An absent setting means "Vendor". Any value not listed falls to the event labels.
            // WeddingRegistrant also relabels both name pairs and the comments label.
            switch (vendorType)
            {
                case "Vendor":
                    lblFormTitle.Text = DotNetNuke.Services.Localization.Localization.GetString("lblFormTitleVendor.Text", LocalResourceFile);
                    lblVendorName.Text = DotNetNuke.Services.Localization.Localization.GetString("lblVendorName.Text", LocalResourceFile);
                    break;
                case "GiftRegistrant":
                    lblFormTitle.Text = DotNetNuke.Services.Localization.Localization.GetString("lblFormTitleRegistrant.Text", LocalResourceFile);
                    lblVendorName.Text = DotNetNuke.Services.Localization.Localization.GetString("lblRegistryName.Text", LocalResourceFile);
                    break;
                case "WeddingRegistrant":
                    lblFormTitle.Text = DotNetNuke.Services.Localization.Localization.GetString("lblFormTitleRegistrant.Text", LocalResourceFile);
                    lblVendorName.Text = DotNetNuke.Services.Localization.Localization.GetString("lblRegistryName.Text", LocalResourceFile);

                    lblFname1.Text = DotNetNuke.Services.Localization.Localization.GetString("lblGroomFName1.Text", LocalResourceFile);
                    lblLname1.Text = DotNetNuke.Services.Localization.Localization.GetString("lblGroomLName1.Text", LocalResourceFile);
                    lblFname2.Text = DotNetNuke.Services.Localization.Localization.GetString("lblBrideFName2.Text", LocalResourceFile);
                    lblLname2.Text = DotNetNuke.Services.Localization.Localization.GetString("lblBrideLName2.Text", LocalResourceFile);

                    lblComments.Text = DotNetNuke.Services.Localization.Localization.GetString("lblWeddingComments.Text", LocalResourceFile);
                    break;
                default:
                    lblFormTitle.Text = DotNetNuke.Services.Localization.Localization.GetString("lblFormTitleEvent.Text", LocalResourceFile);
                    lblVendorName.Text = DotNetNuke.Services.Localization.Localization.GetString("lblEventName.Text", LocalResourceFile);
                    break;

            }
        }

    
        /// <summary>
        /// Each of the five optional text fields appears only when its ShowUDTBn setting parses as
        /// true. Its caption comes from the matching UDTBn setting, which must then be present.
        /// </summary>
        private void ShowUDF()
        {
            if (GetSettingsValue("ShowUDTB1"))
            {
                trUDTB1.Visible = true;
                lblUDTB1.Text = Settings["UDTB1"].ToString(); 
            }
            if (GetSettingsValue("ShowUDTB2"))
            {
                trUDTB2.Visible = true;
                lblUDTB2.Text = Settings["UDTB2"].ToString(); 
            }
            if (GetSettingsValue("ShowUDTB3"))
            {
                trUDTB3.Visible = true;
                lblUDTB3.Text = Settings["UDTB3"].ToString(); 
            }
            if (GetSettingsValue("ShowUDTB4"))
            {
                trUDTB4.Visible = true;
                lblUDTB4.Text = Settings["UDTB4"].ToString(); 
            }
            if (GetSettingsValue("ShowUDTB5"))
            {
                trUDTB5.Visible = true;
                lblUDTB5.Text = Settings["UDTB5"].ToString(); 
            }
        }
        /// <summary>
        /// Always builds a new VendorInfo from the controls rather than changing a loaded one. So
        /// every field, Logo included, takes only what this request supplies.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                Valvilio.DNN.Modules.BuyNow.VendorInfo NewVendor = new Valvilio.DNN.Modules.BuyNow.VendorInfo();

                // Administrators may assign any login. Other signed-in users are always tied to
                // their own username. For anonymous users DNNLogin is left unset.
                if (HttpContext.Current.User.Identity.IsAuthenticated == true)
                {
                    if (RoleManager.IsAdministrator())
                    {
                        NewVendor.DNNLogin = txtDNNLogin.Text;
                    }
                    else
                    {                        
                        NewVendor.DNNLogin = UserInfo.Username;
                    }
                }
                NewVendor.VendorName = txtVendorName.Text ;
                if (txtStartDate.Text != null && txtStartDate.Text != "")
                {
                    // Convert.ToDateTime parses with the server's current culture. An empty box
                    // stores the 1/1/1900 placeholder instead.
                    NewVendor.StartDate = Convert.ToDateTime(txtStartDate.Text);
                }
                else
                {
                    NewVendor.StartDate = Convert.ToDateTime("01/01/1900");
                }
                if (txtEndDate.Text != null && txtEndDate.Text != "")
                {
                    NewVendor.EndDate = Convert.ToDateTime(txtEndDate.Text);
                }
                else
                {
                    NewVendor.EndDate = Convert.ToDateTime("01/01/1900");
                }
                NewVendor.FirstName1 = txtFirstName1.Text ;
                NewVendor.LastName1 = txtLastName1.Text ;
                NewVendor.FirstName2 = txtFirstName2.Text ;
                NewVendor.LastName2 = txtLastName2.Text ;

                NewVendor.Address1 = txtParentAddress.Text ;
                NewVendor.Address2 = txtAddress1.Text ;
                NewVendor.City = txtParentCity.Text ;
                // The free-text state box is visible only when BindState found no states for the
                // country. Otherwise the dropdown value is used, which is "0" for the placeholder
                // row.
                NewVendor.State = txtState.Visible ? txtState.Text : ddlParentState.SelectedItem.Value;
                NewVendor.Country = ddlCountry.SelectedItem.Value;
               
                NewVendor.Zip = txtParentZip.Text;
                NewVendor.Email = txtParentEmail.Text;
                NewVendor.Phone1 = txtPhone1.Text ;
                NewVendor.Fax = txtFax.Text ;

                NewVendor.UDTB1 = txtUDTB1.Text ;
                NewVendor.UDTB2 = txtUDTB2.Text ;
                NewVendor.UDTB3 = txtUDTB3.Text ;
                NewVendor.UDTB4 = txtUDTB4.Text ;
                NewVendor.UDTB5 = txtUDTB5.Text ;
                NewVendor.Comments = txtComments.Text ;
                NewVendor.Active = chkActive.Checked;
                NewVendor.PortalID = base.PortalId; 

                //File Upload
                if (FileUpload1.HasFile && IsAllowedUpload(FileUpload1.FileName))
                {
                    // A 32-digit GUID prefix keeps two uploads with the same file name from
                    // overwriting each other. Path.GetFileName strips any client-side folder path.
                    NewVendor.Logo = Guid.NewGuid().ToString("N") + "_" + Path.GetFileName(FileUpload1.FileName) ;                                       
                }
                // FUpload writes a file only when Logo was set just above, that is, for an allowed
                // upload.
                FUpload(NewVendor.Logo);
                //END Logo
                if (lblVendorID.Text != null && lblVendorID.Text != "" && lblVendorID.Text != "")
                {
                    // lblVendorID is filled only by BindVendorDetails, so a non-empty label means
                    // an edit of a loaded, permitted record.
                    NewVendor.VendorID = System.Convert.ToInt32(lblVendorID.Text);
                    sc.UpdateVendor(NewVendor);
                    ImgLogo.ImageUrl = base.PortalSettings.HomeDirectory + "ValvilioCart/Images/" + NewVendor.Logo;
                }
                else
                {
                    sc.AddVendor(NewVendor);


                    // SMTP server and credentials come from the host-level settings dictionary.
                    var dotNetNukeConfiguration = DotNetNuke.ComponentModel.ComponentBase<DotNetNuke.Entities.Controllers.IHostController, DotNetNuke.Entities.Controllers.HostController>.Instance.GetSettingsDictionary();
                    var smtpServer = dotNetNukeConfiguration["SMTPServer"];
                    var userAccount = dotNetNukeConfiguration["SMTPUsername"];
                    var userPassword = dotNetNukeConfiguration["SMTPPassword"];
                    var authenticationType = dotNetNukeConfiguration["SMTPAuthentication"];

                    // With no SMTP server configured, the record is saved and confirmed but no
                    // email is attempted.
                    if (string.IsNullOrEmpty(smtpServer))
                    {
                        lblMsg.Text = "Record Saved";
                        return;
                    }

                    string strAdminFrom = string.Empty;
                    if (Settings["VendorSendFromEmail"] != null)
                    {
                        strAdminFrom = Convert.ToString(Settings["VendorSendFromEmail"]);
                    }
                    string strSubject = "";
                    if (Settings["VendorEmailSubject"] != null)
                    {
                        strSubject = Convert.ToString(Settings["VendorEmailSubject"]);
                    }
                    // The template is read on each insert and sent as is. Nothing in it is
                    // replaced.
                    string strBody = System.IO.File.ReadAllText(Server.MapPath("~/DesktopModules/Valvilio.Vendor/NewVendorEmail.htm")); 
                  
                    // The mail goes to the signed-in user's profile address, not the email typed
                    // into the form. The module's configured sender address is used as the from
                    // address.
                    Mail.SendMail(strAdminFrom, UserInfo.Email, strAdminFrom, strSubject, strBody, "", "html", smtpServer, authenticationType, userAccount, userPassword);
                }
                lblMsg.Text = "Record Saved";
            }
        }


        /// <summary>
        /// Fills the country list (text "Country", value "Code") and puts a "0" prompt item at the
        /// top. It then selects the DefaultCountry setting, or "US" when the setting is absent, if
        /// that code is in the list.
        /// </summary>
        private void BindCountry()
        {
            System.Data.DataSet ds;
            string DefaultCountry = "US";
            ddlCountry.ClearSelection();

            ds = pc.GetCountry();
            if (ds != null)
            {
                ddlCountry.DataSource = ds;
                ddlCountry.DataTextField = "Country";
                ddlCountry.DataValueField = "Code";
                ddlCountry.DataBind();
                ddlCountry.Items.Insert(0, new ListItem(Localization.GetString("Select_Country", this.LocalResourceFile), "0"));
            }

            if (base.Settings["DefaultCountry"] != null)
            {
                DefaultCountry = base.Settings["DefaultCountry"].ToString();
            }

            if (ddlCountry.Items.FindByValue(DefaultCountry) != null)
            {
                ddlCountry.Items.FindByValue(DefaultCountry).Selected = true;
            }
        }

        /// <summary>
        /// Loads states for the selected country. It falls back to "US" when nothing or the "0"
        /// prompt is selected. When states exist, a "--Select State--" row with code "0" is placed
        /// first, the dropdown is shown and the state and zip validators are switched on. With no
        /// states, the dropdown and both validators are switched off and a free-text state box is
        /// shown instead.
        /// </summary>
        private void BindState()
        {
            System.Data.DataSet ds;
            string Country = "US";
            if (ddlCountry.SelectedItem != null)
            {
                if (ddlCountry.SelectedItem.Value != "0")
                {
                    Country = ddlCountry.SelectedItem.Value;
                }
            }

            ds = pc.GetStates(Country);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                DataRow drow = dt.NewRow();
                drow["State"] = "--Select State--";
                drow["StateCode"] = "0";
                // The prompt row is inserted into the returned table before binding, so it becomes
                // item 0 of the list.
                dt.Rows.InsertAt(drow, 0);
                ddlParentState.DataSource = ds;
                ddlParentState.DataTextField = "State";
                ddlParentState.DataValueField = "StateCode";
                ddlParentState.DataBind();
                ddlParentState.Visible = true;
                rfvState.Enabled = true;
                rfvState.Visible = true;
                txtState.Visible = false;

                rfvZip.Visible = true;
                rfvZip.Enabled = true;
                ddlParentState.Focus();
            }
            else
            {
                ddlParentState.Visible = false;
                rfvState.Enabled = false;
                rfvState.Visible = false;
                txtState.Visible = true;

                rfvZip.Visible = false;
                rfvZip.Enabled = false;
            }
        }
        /// <summary>
        /// Same as BindState, but takes the country directly. Only "United States" and "Canada" are
        /// mapped to "US" and "CA"; any other value is passed to GetStates unchanged. Unlike
        /// BindState, it also focuses the text box when there are no states.
        /// </summary>
        private void BindState(string country)
        {
            switch (country)
            {

                case "United States":
                    country = "US";
                    break;
                case "Canada":
                    country = "CA";
                    break;
            }

            System.Data.DataSet ds;
            ds = pc.GetStates(country);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                DataRow drow = dt.NewRow();
                drow["State"] = "--Select State--";
                drow["StateCode"] = "0";
                dt.Rows.InsertAt(drow, 0);
                ddlParentState.DataSource = ds;
                ddlParentState.DataTextField = "State";
                ddlParentState.DataValueField = "StateCode";
                ddlParentState.DataBind();
                ddlParentState.Visible = true;
                rfvState.Enabled = true;
                rfvState.Visible = true;
                txtState.Visible = false;

                rfvZip.Visible = true;
                rfvZip.Enabled = true;
                ddlParentState.Focus();
            }
            else
            {
                ddlParentState.Visible = false;
                rfvState.Enabled = false;
                rfvState.Visible = false;
                txtState.Visible = true;

                rfvZip.Visible = false;
                rfvZip.Enabled = false;
                txtState.Focus();
            }
        }

        /// <summary>
        /// The second Focus call replaces the focus BindState set, so the text box gets focus even
        /// when the dropdown is the one shown.
        /// </summary>
        protected void ddlCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindState();
            txtState.Focus();
        }

        /// <summary>
        /// Saves the posted file as ValvilioCart/Images/&lt;logo&gt; under the portal home
        /// directory, creating the folder when it is missing. An empty logo name writes nothing.
        /// </summary>
        private void FUpload(string logo)
        {
            string CreateAssetFolder = "";
            string storeAssetFullFolder = "";
            string strStmpath = "";
            if (!string.IsNullOrEmpty(logo))
            {
                if (!Directory.Exists(Server.MapPath(base.PortalSettings.HomeDirectory + "ValvilioCart//Images//")))
                {
                    System.IO.Directory.CreateDirectory(Server.MapPath(base.PortalSettings.HomeDirectory + "ValvilioCart//Images//"));
                }

                CreateAssetFolder = base.PortalSettings.HomeDirectory + "ValvilioCart//Images//";
                storeAssetFullFolder = CreateAssetFolder + logo;

                if (!Directory.Exists(Server.MapPath(CreateAssetFolder)))
                {
                    System.IO.Directory.CreateDirectory(Server.MapPath(CreateAssetFolder));
                }
                strStmpath = Server.MapPath(storeAssetFullFolder);
                FileUpload1.PostedFile.SaveAs(strStmpath);
            }
        }

        /// <summary>
        /// Accepts a file only when its extension appears in the host's allowed extension list;
        /// case and spaces are ignored. For example, the list "jpg, png,gif" becomes
        /// ",jpg,png,gif," and "Logo.PNG" is checked as ",png,", which matches. The surrounding
        /// commas stop partial matches such as "pn". A file with no extension is always refused.
        /// </summary>
        private bool IsAllowedUpload(string fileName)
        {
            string extension = Path.GetExtension(Path.GetFileName(fileName ?? ""));
            if (string.IsNullOrEmpty(extension))
            {
                return false;
            }
            string allowed = "," + (DotNetNuke.Entities.Host.Host.FileExtensions ?? "").ToLowerInvariant().Replace(" ", "") + ",";
            return allowed.Contains("," + extension.TrimStart('.').ToLowerInvariant() + ",");
        }
        /// <summary>
        /// Get the Site Currency From the Session
        /// </summary>
        /// <returns></returns>
        public System.Globalization.NumberFormatInfo GetMyCurrency()
        {
            // The cast returns null when the session has no CurrencyFormat entry.
            return ((System.Globalization.NumberFormatInfo)Session["CurrencyFormat"]);
        }

        /// <summary>
        /// Returns false for a missing key or a value that bool.TryParse rejects. For example,
        /// "True" gives true, while "yes" or "1" give false.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            bool returnValue = false;
            if (!string.IsNullOrEmpty(key) && Settings[key] != null)
            { bool.TryParse(Settings[key].ToString(), out returnValue); }

            return returnValue;
        } 
        protected void btnBack_Click(object sender, EventArgs e)
        {
            // Goes to the current page's plain URL, which drops the Mode and VendorID query
            // values.
            Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
        }
    }
}
