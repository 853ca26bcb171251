using System.Web;
using DotNetNuke.Common;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>Who may administer the store.</summary>
    public static class RoleManager
    {
        /// <summary>Whether the signed-in user is a super user or holds the role Administrators.</summary>
        public static bool IsAdministrator()
        {
            var user = HttpContext.Current.User;
            return user.Identity.IsAuthenticated && Data.Scalar("SELECT 1 FROM Users u WHERE lower(u.Username) = lower(@p0) AND (u.IsSuperUser OR EXISTS " +
                "(SELECT 1 FROM UserRoles ur JOIN Roles r ON r.RoleID = ur.RoleID WHERE ur.UserID = u.UserID AND r.RoleName = 'Administrators' " +
                "AND (ur.ExpiryDate IS NULL OR ur.ExpiryDate > now())))", user.Identity.Name) != null;
        }

        /// <summary>Where others are sent: the sign-in page.</summary>
        public static string UnAuthenticatedRedirectURL
        {
            get { return Globals.NavigateURL(0, "Login"); }
        }
    }
}
