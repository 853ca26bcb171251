using System;
using System.Web.UI.WebControls;
using DotNetNuke.Common;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Entities.Modules;

namespace Valvilio.DNN.Modules.AffiliateTracking
{
    /// <summary>
    /// Settings panel for the "AffiliateIdName" query parameter name, stored per tab module so each
    /// placement of the module keeps its own value.
    /// </summary>
    public class AffiliateTrackingSettings : ModuleSettingsBase
    {
        protected TextBox txtAffiliateIdName;

        public override void LoadSettings()
        {
            //Load TextBox with current setting value
            if (Settings["AffiliateIdName"] != null)
            {
                // A stored empty string is not null, so it loads as-is and the default is not
                // restored.
                txtAffiliateIdName.Text = Settings["AffiliateIdName"].ToString();
            }
            else
            {
				//Set default affiliate parameter
                txtAffiliateIdName.Text = "AffiliateId";
                //Update tab module settings with defaults
                UpdateSettings();
            }
        }

        public override void UpdateSettings()
        {
            try
            {
                DotNetNuke.Entities.Modules.ModuleController objController = new ModuleController();
                //Update the value provided in the TextBox
                objController.UpdateTabModuleSetting(TabModuleId, "AffiliateIdName", txtAffiliateIdName.Text);
            }
            catch (Exception exc) //Module failed to load
            {
                // Any failure while saving is reported as a module load error, including the save
                // made during first load.
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }
    }
}
