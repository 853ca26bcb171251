/*
 * A row of Buyers as Data.List fills it: each property is set from the column of the same name,
 * and a NULL column leaves the default.
 */
namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>A buyer of the address book (table Buyers).</summary>
    public class BuyerInfo
    {
        public int BuyerID { get; set; }
        public int PortalID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DNNLogin { get; set; }
        public string CompanyName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
    }
}
