using System.Web.UI;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>Finding controls made at run time.</summary>
    public static class ControlUtil
    {
        /// <summary>The control of that id anywhere under the root; null when there is none.</summary>
        public static Control FindChildControlById(Control root, string id)
        {
            if (root.ID == id)
                return root;
            foreach (Control child in root.Controls)
            {
                Control found = FindChildControlById(child, id);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
