using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke;
using System.Web.Configuration;
using DotNetNuke.Entities;
using DotNetNuke.Common;
using DotNetNuke.Entities.Controllers;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Localization;
using DotNetNuke.Entities.Tabs;
using DotNetNuke.Entities.Users;
using DotNetNuke.Entities.Profile;

namespace Valvilio.DNN.Modules.AffiliateTracking
{
    public class TrackAffiliateId : PortalModuleBase
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Used when administrators have not set AffiliateIdName; the session key stays
            // "AffiliateId" whatever parameter name is configured.
            string affiliateIdName = "AffiliateId";
            if (Settings["AffiliateIdName"] != null)
            {
                affiliateIdName = Settings["AffiliateIdName"].ToString();
            }

            // Request's indexer looks in the query string, form, cookies and server variables, so
            // the code may come from any of these; a later request carrying it replaces the stored
            // code.
            if (Request[affiliateIdName] != null)
            {
                if (Session["AffiliateId"] != null)
                {
                    Session["AffiliateId"] = Request[affiliateIdName].ToString();
                }
                else
                {
                    Session.Add("AffiliateId", Request[affiliateIdName].ToString());
                }
            }
        }
    }
}
