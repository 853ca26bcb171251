/*
 * Handles each page load of a DNN module. It first stores a referral id from the request in
 * session. It then logs the raw URL and the posted customer name. If a ClickBank post passes
 * IsVerifiedClickbankPost, it records a BuyNow customer, then a payment, an order and an order
 * line, each step running only when the one before returned a positive id. Finally,
 * CreateDNNAccount builds a site user with a random password, and once DNN creates it, the user is
 * added to the roles listed on the product whose SKU was posted, each with its own expiry.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using DotNetNuke;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Localization;
using Valvilio.DNN.Modules.BuyNow;
using DotNetNuke.Services.Log.EventLog;
using DotNetNuke.Security.Membership;
using DotNetNuke.Entities.Users;
using DotNetNuke.Entities.Profile;
using DotNetNuke.Security.Roles;
using System.Net;
using ASP;

namespace Valvilio.DNN.Modules.AffiliateTracking
{
	public class TrackAffiliateId : DotNetNuke.Entities.Modules.PortalModuleBase
	{
		/// <summary>
		/// Created once per control instance and reused by Page_Load for logging, role grants and
		/// product lookup.
		/// </summary>
		EventLogController objEventLog = new EventLogController();
		RoleController roleController = new RoleController();
		ProductsController productsController = new ProductsController();
		
		protected void Page_Load(System.Object sender, System.EventArgs e)
		{
			//Query the AffiliateID
			string affiliateidname = "AffiliateId";
			// The module setting AffiliateIdName renames the request key that is read, but the
			// value is always stored under the session key "AffiliateId".
			if (Settings["AffiliateIdName"] != null)
			{
				affiliateidname = Settings["AffiliateIdName"].ToString();
			}
			
			// Request[] looks in the query string and the posted form alike, so a referral link
			// and a form post both set the id.
			if (Request[affiliateidname] != null)
			{
				//Check for session
				if (Session["AffiliateId"] != null)
				{
					Session["AffiliateId"] = Request[affiliateidname].ToString();
				}
				else
				{
					Session.Add("AffiliateId", Request[affiliateidname].ToString());
				}
			}
			
			//Check for Clickbank URLs and process them
			string url = Request.RawUrl.ToString();
			
			//Write the URLs to the log so we can see what is coming in
			objEventLog.AddLog("Page Load event Clickbank URL", url, PortalSettings, -1, DotNetNuke.Services.Log.EventLog.EventLogController.EventLogType.ADMIN_ALERT);
			NameValueCollection form = Request.Form;
			string logCustomerName = "";
			if (!string.IsNullOrEmpty(form["ccustname"]))
			{
				logCustomerName = form["ccustname"];
			}
			
			objEventLog.AddLog("Customer name", logCustomerName, PortalSettings, -1, DotNetNuke.Services.Log.EventLog.EventLogController.EventLogType.ADMIN_ALERT);
			
			// Both tests must pass; the signature check reads only Request.Form, so a name
			// supplied only in the query string with no valid cverify is ignored.
			if (Request["ccustname"] != null && IsVerifiedClickbankPost(form))
			{
				//If Clickbank, create their account
				var customer = new CustomerInfo();
				string name = Request["ccustname"].ToString().Trim();
				// The last space splits the name: "Jane Q Doe" gives FirstName "Jane Q" and
				// LastName "Doe"; a single word "Cher" has no space, so FirstName is "" and
				// LastName is "Cher".
				customer.FirstName = name.Substring(0, Math.Max(name.LastIndexOf(' '), 0));
				customer.LastName = name.Substring(name.LastIndexOf(' ') + 1);
				if (Request["ccuststate"] != null)
				{
					customer.State = Request["ccuststate"].ToString();
				}
				if (Request["ccustcc"] != null)
				{
					customer.Country = Request["ccustcc"].ToString();
				}
				if (Request["ccustemail"] != null)
				{
					customer.Email = Request["ccustemail"].ToString();
					// The e-mail is also the DNN login, and CreateDNNAccount uses it as the
					// username.
					customer.DNNLogin = Request["ccustemail"].ToString();
				}
				customer.Address1 = "";
				customer.Address2 = "";
				customer.City = "";
				customer.Contact = false;
				customer.IPAddress = "";
				customer.UDF = "";
				customer.UDTB1 = "";
				customer.UDTB2 = "";
				customer.CompanyName = "";
				// The string parses to 1 January 1900 whether the culture reads it day-first or
				// month-first.
				customer.UDDate = Convert.ToDateTime("01/01/1900");
				RegistrationController objController = new RegistrationController();
				ProductsController objOrderController = new ProductsController();

				//Create them as a BuyNow customer
				int newId = objController.AddCustomer(customer.FirstName, customer.LastName, customer.Address1, customer.Address2, customer.City, customer.Country, customer.State, customer.Zip, customer.WorkPhone, customer.HomePhone, customer.Email, customer.DNNLogin, customer.Contact, customer.IPAddress, customer.UDF, customer.UDTB1, customer.UDTB2, customer.CompanyName, PortalId, customer.UDDate);

				//Also Store payment transaction 
				int PaymentId = -1;
				// AddCustomer must return a positive id for any payment to be stored; later steps
				// chain on PaymentId and OrderId the same way.
				if (newId > 0)
				{
					var payment = new PaymentHistoryInfo();
					payment.CustomerID = newId;
					if (Request["ctransamount"] != null)
					{
						// Convert.ToDecimal parses with the server's current culture and throws
						// FormatException on text that isn't a number.
						payment.Amount = Convert.ToDecimal(Request["ctransamount"]);
					}
					if (Request["ctranspaymentmethod"] != null)
					{
						payment.PayType = Request["ctranspaymentmethod"].ToString();
					}
					if (Request["ctransreceipt"] != null)
					{
						payment.TransID = Request["ctransreceipt"].ToString();
					}
					// The customer's name goes in as "First,Last", and the status argument is the
					// string "false".
					PaymentId = objController.AddPaymentHistory(newId, payment.PayType, payment.Amount, "", "", "", customer.Address1, customer.City, customer.State, customer.Zip, customer.Country, "", "false", payment.TransID, customer.FirstName + "," + customer.LastName, "", "", "");
				}
				int OrderId = -1;

				//Also add the successful Clickbank order
				if (PaymentId > 0)
				{
					StoreOrdersInfo objOrders = new StoreOrdersInfo();
					objOrders.OrderDate = DateTime.Now;
					objOrders.Status = "Open";
					if (Request["ctransaffiliate"] != null)
					{
						objOrders.AffiliateId = Request["ctransaffiliate"].ToString();
					}
					if (Request["ccustname"] != null)
					{
						objOrders.ShipFirstName = Request["ccustname"].ToString();
					}
					if (Request["ccuststate"] != null)
					{
						objOrders.ShipState = Request["ccuststate"].ToString();
					}
					if (Request["ccustcc"] != null)
					{
						objOrders.ShipCountry = Request["ccustcc"].ToString();
					}
					OrderId = objOrderController.AddStoreOrders(objOrders);
				}
				if (OrderId > 0)
				{
					StoreOrderDetailsInfo objDetails = new StoreOrderDetailsInfo();
					objDetails.OrderID = OrderId;
					objDetails.PortalID = this.PortalId;
					if (Request["cprodtitle"] != null)
					{
						objDetails.ProductName = Request["cprodtitle"].ToString();
					}
					if (Request["cproditem"] != null)
					{
						objDetails.ProductSKU = Request["cproditem"].ToString();
					}
					objOrderController.AddStoreOrderDetails(objDetails);
				}

				//And finally make them a DNN account
				UserInfo newuser = CreateDNNAccount(customer);
				//Create the account in DNN
				UserCreateStatus status = UserController.CreateUser(ref newuser);
				// The user is built and created even when the customer, payment or order inserts
				// above returned no id.
				if (status == UserCreateStatus.Success)
				{
					objEventLog.AddLog("Successfully create UserName", newuser.Username, PortalSettings, -1, DotNetNuke.Services.Log.EventLog.EventLogController.EventLogType.ADMIN_ALERT);
					// Reloads the stored user, whose UserID is what AddUserRole receives below.
					newuser = UserController.GetUserByName(PortalId, newuser.Username);
					//Add users to the correct role
					ProductsInfo objProduct = new ProductsInfo();
					objProduct = productsController.GetProductBySku(Request["cproditem"]);
					RoleInfo role = new RoleInfo();
					// Roles are granted only when the user reloads, a product matches the posted
					// cproditem as its ModelNumber, and that product lists at least one role.
					if (newuser != null && objProduct != null && objProduct.AddDnnRole != null && objProduct.AddDnnRole.ToString().Length > 0)
					{
						//There is a role to be added
						string roles = objProduct.AddDnnRole.ToString();
						string expires = objProduct.RoleExpireDays.ToString();
						string[] rolearray = new string[500];
						//remove the trailing comma
						roles = roles.Remove(roles.Length - 1, 1);
						rolearray = roles.ToString().Split(',');

						if (expires.Length > 0)
						{
							// RoleExpireDays gets the same trailing-comma trim; with "30,0," role
							// 3 expires in 30 days and role 7 gets Null.NullDate.
							expires = expires.Remove(expires.Length - 1, 1);
						}
						string[] expirearray = expires.ToString().Split(',');

						if (rolearray[0].Length > 0)
						{
							int i = 0, days;
							foreach (string roleId in rolearray)
							{
								//each role lasts the days at its place in the list; none or 0: for good
								DateTime expiryDate = i < expirearray.Length && int.TryParse(expirearray[i++], out days) && days > 0 ? DateTime.Now.AddDays(days) : Null.NullDate;
								// Each entry must be a whole number, since Convert.ToInt32 throws
								// on anything else.
								roleController.AddUserRole(PortalId, newuser.UserID, Convert.ToInt32(roleId), expiryDate);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps the customer onto a new, approved, non-super user of this portal, with the e-mail
		/// as both username and address.
		/// </summary>
		private UserInfo CreateDNNAccount(CustomerInfo customer)
		{
			var newuser = new UserInfo();
			newuser.PortalID = PortalId;
			newuser.Username = customer.Email;
			newuser.Email = customer.Email;
			newuser.FirstName = customer.FirstName;
			newuser.LastName = customer.LastName;
			newuser.Membership.Username = customer.Email;
			newuser.Profile.FirstName = customer.FirstName;
			newuser.Profile.LastName = customer.LastName;
			// For a ClickBank customer both address lines are "", so Street becomes " , ".
			newuser.Profile.Street = customer.Address1 + " , " + customer.Address2;
			newuser.Profile.PostalCode = customer.Zip;
			newuser.Profile.City = customer.City;
			newuser.Profile.Region = customer.StateText;
			newuser.Profile.Cell = customer.WorkPhone;
			newuser.Profile.Telephone = customer.HomePhone;
			newuser.Email = customer.Email;
			newuser.Profile.Country = customer.Country;
			newuser.Profile.SetProfileProperty("Company", customer.CompanyName);
			newuser.Membership.Email = customer.Email;
			newuser.IsSuperUser = false;
			newuser.Membership.Approved = true;
			// Generates a 12-character password containing at least 2 non-alphanumeric characters;
			// it is not stored or shown anywhere in this class.
			newuser.Membership.Password = Membership.GeneratePassword(12, 2);

			newuser.DisplayName = customer.FirstName + " " + customer.LastName;
			return newuser;
		}

		/// <summary>
		/// Whether ClickBank sent the post: its cverify must be the first 8 characters, upper case, of the
		/// SHA-1 hex of the values of every other posted field in the order of their names, each followed
		/// by "|", then the secret key of the ClickBank account (setting ClickBankSecretKey).
		/// </summary>
		private bool IsVerifiedClickbankPost(NameValueCollection form)
		{
			// Convert.ToString turns a missing setting into "", so with no key configured every
			// post is rejected.
			string secretKey = Convert.ToString(Settings["ClickBankSecretKey"]);
			if (string.IsNullOrEmpty(secretKey) || form["cverify"] == null)
			{
				return false;
			}
			var pop = new System.Text.StringBuilder();
			// Ordinal ordering compares character codes, so upper-case names sort before
			// lower-case ones, e.g. "Zip" before "amount".
			foreach (string name in form.AllKeys.Where(n => n != "cverify").OrderBy(n => n, StringComparer.Ordinal))
			{
				pop.Append(form[name]).Append('|');
			}
			using (var sha1 = System.Security.Cryptography.SHA1.Create())
			{
				// BitConverter gives upper-case hex pairs joined by "-", such as "AB-CD"; removing
				// the dashes leaves a 40-character string.
				string hash = BitConverter.ToString(sha1.ComputeHash(System.Text.Encoding.UTF8.GetBytes(pop + secretKey))).Replace("-", "");
				// The comparison is case-sensitive, so a lower-case cverify never matches.
				return hash.Substring(0, 8) == form["cverify"];
			}
		}
	}
}
