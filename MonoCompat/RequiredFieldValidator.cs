// Mono's RequiredFieldValidator takes white space for an entry; ASP.NET's trims the value first. A
// browser posts a line break for an empty multi-line text box as Mono renders it, so there the check
// would pass. Website/web.config maps asp:RequiredFieldValidator to this one, which trims as ASP.NET does.
namespace Valvilio.Web
{
    public class RequiredFieldValidator : System.Web.UI.WebControls.RequiredFieldValidator
    {
        protected override bool EvaluateIsValid()
        {
            string value = GetControlValidationValue(ControlToValidate);
            return value == null || value.Trim() != InitialValue.Trim();
        }
    }
}
