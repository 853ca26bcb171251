// Stand-in for the DotNetNuke host: site users (tables Users and UserProfile).
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using DotNetNuke.Data;
using DotNetNuke.Security.Membership;

namespace DotNetNuke.Entities.Users
{
    public class UserInfo
    {
        public UserInfo()
        {
            Profile = new UserProfile();
            Membership = new UserMembership();
        }

        public int UserID { get; set; }
        public int PortalID { get; set; }
        public string Username { get; set; }
        public string DisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public bool IsSuperUser { get; set; }
        public UserProfile Profile { get; private set; }
        public UserMembership Membership { get; private set; }
    }

    /// <summary>The user's profile properties, by name; one the user hasn't set reads as "".</summary>
    public class UserProfile
    {
        internal readonly Dictionary<string, string> Properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string FirstName { get { return GetPropertyValue("FirstName"); } set { SetProfileProperty("FirstName", value); } }
        public string LastName { get { return GetPropertyValue("LastName"); } set { SetProfileProperty("LastName", value); } }
        public string Street { get { return GetPropertyValue("Street"); } set { SetProfileProperty("Street", value); } }
        public string PostalCode { get { return GetPropertyValue("PostalCode"); } set { SetProfileProperty("PostalCode", value); } }
        public string City { get { return GetPropertyValue("City"); } set { SetProfileProperty("City", value); } }
        public string Region { get { return GetPropertyValue("Region"); } set { SetProfileProperty("Region", value); } }
        public string Country { get { return GetPropertyValue("Country"); } set { SetProfileProperty("Country", value); } }
        public string Cell { get { return GetPropertyValue("Cell"); } set { SetProfileProperty("Cell", value); } }
        public string Telephone { get { return GetPropertyValue("Telephone"); } set { SetProfileProperty("Telephone", value); } }

        public void SetProfileProperty(string propertyName, string propertyValue)
        {
            Properties[propertyName] = propertyValue;
        }

        public string GetPropertyValue(string propertyName)
        {
            string value;
            return Properties.TryGetValue(propertyName, out value) ? value ?? "" : "";
        }
    }

    public class UserMembership
    {
        public string Username { get; set; }
        public string Email { get; set; }
        public bool Approved { get; set; }
        public string Password { get; set; }
    }

    public class UserController
    {
        /// <summary>
        /// Passwords are kept as this hash in the Users row, whereas DotNetNuke stores them through
        /// the ASP.NET membership provider.
        /// </summary>
        internal static string Hash(string password)
        {
            using (var sha = SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? ""))).Replace("-", "").ToLowerInvariant();
        }

        public static UserCreateStatus CreateUser(ref UserInfo user)
        {
            // A taken user name is the only check before inserting; DotNetNuke's CreateUser also
            // validates the password and e-mail and can return many other statuses, of which this
            // enum has two.
            if (GetUserByName(user.PortalID, user.Username) != null)
                return UserCreateStatus.DuplicateUserName;
            user.UserID = Convert.ToInt32(Db.Table("INSERT INTO Users (PortalID, Username, Password, FirstName, LastName, DisplayName, Email, IsSuperUser, Approved) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8) RETURNING UserID", user.PortalID, user.Username, Hash(user.Membership.Password),
                user.FirstName, user.LastName, user.DisplayName, user.Email ?? user.Membership.Email, user.IsSuperUser, user.Membership.Approved).Rows[0][0]);
            foreach (var property in user.Profile.Properties)
                Db.Execute("INSERT INTO UserProfile (UserID, PropertyName, PropertyValue) VALUES (@p0, @p1, @p2)", user.UserID, property.Key, property.Value);
            return UserCreateStatus.Success;
        }

        /// <summary>The user of that name in the portal, or null.</summary>
        public static UserInfo GetUserByName(int portalId, string username)
        {
            var rows = Db.Table("SELECT * FROM Users WHERE PortalID = @p0 AND lower(Username) = lower(@p1)", portalId, username).Rows;
            if (rows.Count == 0)
                return null;
            DataRow row = rows[0];
            var user = new UserInfo
            {
                UserID = Convert.ToInt32(row["UserID"]),
                PortalID = portalId,
                Username = row["Username"].ToString(),
                DisplayName = row["DisplayName"].ToString(),
                FirstName = row["FirstName"].ToString(),
                LastName = row["LastName"].ToString(),
                Email = row["Email"].ToString(),
                IsSuperUser = Convert.ToBoolean(row["IsSuperUser"])
            };
            user.Membership.Username = user.Username;
            user.Membership.Email = user.Email;
            user.Membership.Approved = Convert.ToBoolean(row["Approved"]);
            foreach (DataRow property in Db.Table("SELECT PropertyName, PropertyValue FROM UserProfile WHERE UserID = @p0", user.UserID).Rows)
                user.Profile.SetProfileProperty(property["PropertyName"].ToString(), property["PropertyValue"] as string);
            return user;
        }
    }
}

namespace DotNetNuke.Security.Membership
{
    public enum UserCreateStatus
    {
        Success,
        DuplicateUserName
    }
}
