// Stand-in for the DotNetNuke host: security roles (tables Roles and UserRoles).
using System;
using System.Collections;
using System.Data;
using System.Linq;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Data;

namespace DotNetNuke.Security.Roles
{
    public class RoleInfo
    {
        public int RoleID { get; set; }
        public string RoleName { get; set; }
    }

    public class RoleController
    {
        public ArrayList GetPortalRoles(int portalId)
        {
            var roles = new ArrayList();
            foreach (DataRow row in Db.Table("SELECT RoleID, RoleName FROM Roles WHERE PortalID = @p0 ORDER BY RoleName", portalId).Rows)
                roles.Add(new RoleInfo { RoleID = Convert.ToInt32(row["RoleID"]), RoleName = row["RoleName"].ToString() });
            return roles;
        }

        /// <summary>The names of the roles the user holds (not expired).</summary>
        public string[] GetRolesByUser(int userId, int portalId)
        {
            return Db.Table("SELECT r.RoleName FROM UserRoles ur JOIN Roles r ON r.RoleID = ur.RoleID WHERE ur.UserID = @p0 AND r.PortalID = @p1 " +
                "AND (ur.ExpiryDate IS NULL OR ur.ExpiryDate > now()) ORDER BY r.RoleName", userId, portalId).AsEnumerable().Select(r => (string)r[0]).ToArray();
        }

        /// <summary>Gives the user the role until the expiry date (Null.NullDate: for good).</summary>
        public void AddUserRole(int portalId, int userId, int roleId, DateTime expiryDate)
        {
            Db.Execute("INSERT INTO UserRoles (UserID, RoleID, ExpiryDate) VALUES (@p0, @p1, @p2) " +
                "ON CONFLICT (UserID, RoleID) DO UPDATE SET ExpiryDate = EXCLUDED.ExpiryDate",
                userId, roleId, expiryDate == Null.NullDate ? (object)null : expiryDate);
        }
    }
}
