#pragma warning disable 1591

namespace Valvilio.DNN.Modules.ProductDetail {
    
    
    /// <summary>
    /// ShareBar class.
    /// </summary>
    public class ShareBar : global::DotNetNuke.Entities.Modules.PortalModuleBase {
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// lblEmailTo control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblEmailTo;
        
        /// <summary>
        /// txtEmailTo control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtEmailTo;
        
        /// <summary>
        /// lblEmailMessage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblEmailMessage;
        
        /// <summary>
        /// txtEmailMessage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtEmailMessage;
        
        /// <summary>
        /// btnProductEmailSend control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnProductEmailSend;
        
        /// <summary>
        /// ProductUpdatePanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel ProductUpdatePanel;
        
        /// <summary>
        /// Img1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlImage Img1;
        
        /// <summary>
        /// Img2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlImage Img2;
        
        /// <summary>
        /// Img3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlImage Img3;
        
        private global::Valvilio.DNN.Modules.BuyNow.ValvilioController objValvilioController = new global::Valvilio.DNN.Modules.BuyNow.ValvilioController();
        
        protected void Page_Init(object sender, global::System.EventArgs e) {
        }
        
        protected void Page_Load(object sender, global::System.EventArgs e) {
        }
        
        protected void btnProductEmailSend_Click(object sender, global::System.EventArgs e) {
            if (!global::System.Web.HttpContext.Current.User.Identity.IsAuthenticated) {
                Response.Redirect(global::DotNetNuke.Common.Globals.NavigateURL("Login") + "?ReturnUrl=" + Server.UrlEncode(Request.RawUrl), true);
            }
            string mailTo = txtEmailTo.Text;
            string body = global::System.Web.HttpUtility.HtmlEncode(txtEmailMessage.Text);
            string mailFrom = string.Empty;
            string subject = string.Empty;
            string cc = string.Empty;
            
            if (Settings["MailFromEmailAddress"] != null) {
                mailFrom = Settings["MailFromEmailAddress"].ToString();
            }
            
            global::System.Collections.Generic.Dictionary<string, string> hostSettings = global::DotNetNuke.Entities.Controllers.HostController.Instance.GetSettingsDictionary();
            string smtpServer = hostSettings["SMTPServer"];
            string smtpUsername = hostSettings["SMTPUsername"];
            string smtpPassword = hostSettings["SMTPPassword"];
            string smtpAuthentication = hostSettings["SMTPAuthentication"];
            
            global::DotNetNuke.Services.Mail.Mail.SendMail(mailFrom, mailTo, cc, subject, body, string.Empty, "html", smtpServer, smtpAuthentication, smtpUsername, smtpPassword);
        }
    }
}

#pragma warning restore 1591
