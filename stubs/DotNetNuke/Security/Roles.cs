// Stand-in for the DotNetNuke host: security roles (tables Roles and UserRoles).
using System;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Data;

namespace DotNetNuke.Security.Roles
{
    public class RoleInfo
    {
    }

    public class RoleController
    {
        /// <summary>Gives the user the role until the expiry date (Null.NullDate: for good).</summary>
        public void AddUserRole(int portalId, int userId, int roleId, DateTime expiryDate)
        {
            Db.Execute("INSERT INTO UserRoles (UserID, RoleID, ExpiryDate) VALUES (@p0, @p1, @p2) " +
                "ON CONFLICT (UserID, RoleID) DO UPDATE SET ExpiryDate = EXCLUDED.ExpiryDate",
                userId, roleId, expiryDate == Null.NullDate ? (object)null : expiryDate);
        }
    }
}
