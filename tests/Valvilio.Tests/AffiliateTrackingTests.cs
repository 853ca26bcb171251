using DotNetNuke.Entities.Modules;
using Valvilio.DNN.Modules.AffiliateTracking;
using Xunit;

namespace Valvilio.Tests
{
    public class AffiliateTrackingTests
    {
        [Fact]
        public void SettingsPageStoresTheDefaultThenTheParameterNameOfThatTabModule()
        {
            var module = Site.AddModule("Valvilio.AffiliateTracking");
            var browser = new Browser();
            string settings = "&ctl=Settings&mid=" + module.ModuleID;

            browser.Open(module.TabID, settings);
            Assert.Equal("AffiliateId", browser.Value("txtAffiliateIdName"));
            Assert.Equal("AffiliateId", Site.Scalar("SELECT SettingValue FROM TabModuleSettings WHERE TabModuleID = @p0", module.TabModuleID));

            browser.Submit("cmdUpdate", "txtAffiliateIdName", "ref");
            browser.Open(module.TabID, settings);
            Assert.Equal("ref", browser.Value("txtAffiliateIdName"));

            browser.Submit("cmdUpdate", "txtAffiliateIdName", "");
            browser.Open(module.TabID, settings);
            Assert.Equal("", browser.Value("txtAffiliateIdName"));
        }

        static object Capture(ModuleInfo module, string query, string session)
        {
            return InProcess.Host.Request(typeof(TrackAffiliateId), module.TabID, module.ModuleID, query, session, "AffiliateId");
        }

        [Fact]
        public void CaptureKeepsTheLatestAffiliateCodeUnderTheSessionKeyAffiliateId()
        {
            var module = Site.AddModule("Valvilio.AffiliateTracking");
            new ModuleController().UpdateTabModuleSetting(module.TabModuleID, "AffiliateIdName", "ref");
            Assert.Equal("abc", Capture(module, "ref=abc", "one"));
            Assert.Equal("xyz", Capture(module, "ref=xyz&AffiliateId=other", "one"));
            Assert.Equal("xyz", Capture(module, "", "one"));

            Assert.Equal("def", Capture(Site.AddModule("Valvilio.AffiliateTracking"), "AffiliateId=def&ref=abc", "two"));
        }
    }
}
