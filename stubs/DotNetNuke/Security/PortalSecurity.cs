// Stand-in for the DotNetNuke host: the signed-in user's roles (tables Users, UserRoles and Roles).
using System.Web;
using DotNetNuke.Data;

namespace DotNetNuke.Security
{
    public class PortalSecurity
    {
        /// <summary>Whether the signed-in user holds the role (not expired).</summary>
        public static bool IsInRole(string role)
        {
            var user = HttpContext.Current.User;
            return user.Identity.IsAuthenticated && Db.Table("SELECT 1 FROM Users u JOIN UserRoles ur ON ur.UserID = u.UserID JOIN Roles r " +
                "ON r.RoleID = ur.RoleID WHERE lower(u.Username) = lower(@p0) AND r.RoleName = @p1 AND (ur.ExpiryDate IS NULL OR ur.ExpiryDate > now())",
                user.Identity.Name, role).Rows.Count > 0;
        }
    }
}
