/*
 * Runs the store's lookups and edits against the site database through Data, one statement per
 * call, with no state kept between calls. Reads come back as Info objects (null when there is no
 * row), lists, DataSets or DataViews for binding; edits return nothing except the short
 * vendor-product insert, which returns its ID. Adds and updates of sales reps and vendors share an
 * ordered value array whose element 0 is the row ID, used only by the UPDATE's WHERE, so the
 * INSERT numbers its parameters from 1. The monthly rep reports share one FROM-and-WHERE clause
 * and parse month and year from text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web.Hosting;
using Valvilio.BuyNow.Objects;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>The store's settings, themes, sales reps and vendors.</summary>
    public class ValvilioController
    {
        /// <summary>The store settings of the portal: those of its (first) BuyNow module; null when it has none.</summary>
        public StoreSettingsInfo GetStoreSettings(int portalId)
        {
            // Reads only the StoreCurrency setting, taken from the portal's non-deleted placement
            // with the lowest TabModuleID; the result is also null when a module exists but none
            // of its placements has that setting, and only StoreCurrency is filled.
            return Data.Fill<StoreSettingsInfo>("SELECT s.SettingValue AS StoreCurrency FROM TabModules tm JOIN Modules m ON m.ModuleID = tm.ModuleID " +
                "JOIN TabModuleSettings s ON s.TabModuleID = tm.TabModuleID WHERE m.PortalID = @p0 AND m.ModuleName = 'Valvilio.BuyNow' " +
                "AND NOT (m.IsDeleted OR tm.IsDeleted) AND s.SettingName = 'StoreCurrency' ORDER BY tm.TabModuleID LIMIT 1", portalId);
        }

        /// <summary>The setting of the module placement: no row when it isn't set, else one row with SettingValue.</summary>
        public DataSet GetMyTabModuleSetting(int tabModuleId, string settingName)
        {
            return Data.DataSet("SELECT SettingValue FROM TabModuleSettings WHERE TabModuleID = @p0 AND SettingName = @p1", tabModuleId, settingName);
        }

        /// <summary>The value in a GetMyTabModuleSetting result; "" when the setting was never saved.</summary>
        public static string SettingValue(DataSet setting)
        {
            // A saved NULL also gives "", because DBNull prints as empty text.
            return setting.Tables[0].Rows.Count > 0 ? setting.Tables[0].Rows[0]["SettingValue"].ToString() : "";
        }

        public ProductReviewInfo GetProductReviewAvg(int productId)
        {
            // An aggregate without GROUP BY always returns one row, so the result is never null: a
            // product with no rows gives TotalReviews 0 and, through coalesce, TotalStars 0. An
            // average must divide these two values and guard against a zero count.
            return Data.Fill<ProductReviewInfo>("SELECT count(*) AS TotalReviews, coalesce(sum(Rate), 0) AS TotalStars FROM ProductReviews WHERE ProductID = @p0", productId);
        }

        /// <summary>The themes: the names X of the style sheets DesktopModules/Valvilio.BuyNow/themeX.css.</summary>
        public List<string> ListTheme()
        {
            // themeBlue.css gives "Blue" and theme.css gives ""; a missing folder makes GetFiles
            // throw.
            return Directory.GetFiles(HostingEnvironment.MapPath("~/DesktopModules/Valvilio.BuyNow"), "theme*.css")
                .Select(f => Path.GetFileNameWithoutExtension(f).Substring("theme".Length)).OrderBy(t => t).ToList();
        }

        const string BuyerColumns = "FirstName = @p1, LastName = @p2, DNNLogin = @p3, CompanyName = @p4, Email = @p5, Phone = @p6, Fax = @p7";

        public List<BuyerInfo> ListBuyers(int portalId)
        {
            return Data.List<BuyerInfo>("SELECT * FROM Buyers WHERE PortalID = @p0 ORDER BY LastName, FirstName", portalId);
        }

        public BuyerInfo GetBuyerByID(int buyerId)
        {
            return Data.Fill<BuyerInfo>("SELECT * FROM Buyers WHERE BuyerID = @p0", buyerId);
        }

        public void AddBuyer(BuyerInfo buyer)
        {
            // BuyerID isn't written; here @p0 is PortalID, unlike in UpdateBuyer.
            Data.Execute("INSERT INTO Buyers (PortalID, FirstName, LastName, DNNLogin, CompanyName, Email, Phone, Fax) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                buyer.PortalID, buyer.FirstName, buyer.LastName, buyer.DNNLogin, buyer.CompanyName, buyer.Email, buyer.Phone, buyer.Fax);
        }

        public void UpdateBuyer(BuyerInfo buyer)
        {
            Data.Execute("UPDATE Buyers SET " + BuyerColumns + " WHERE BuyerID = @p0",
                buyer.BuyerID, buyer.FirstName, buyer.LastName, buyer.DNNLogin, buyer.CompanyName, buyer.Email, buyer.Phone, buyer.Fax);
        }

        public void DeleteBuyer(int buyerId)
        {
            Data.Execute("DELETE FROM Buyers WHERE BuyerID = @p0", buyerId);
        }

        // The order lines (with customer and product) of the portal's orders of a month (given as "3" or "03") that carry a sales rep.
        const string RepMonthLines = "FROM StoreOrders o JOIN StoreOrderDetails d ON d.OrderID = o.OrderID LEFT JOIN Customers c ON c.CustomerID = o.CustomerID " +
            "LEFT JOIN Products p ON p.ProductID = d.ProductID WHERE o.PortalID = @p0 " +
            "AND extract(month FROM o.OrderDate) = @p1 AND extract(year FROM o.OrderDate) = @p2 AND coalesce(o.DNNProfileField, '') <> ''";

        /// <summary>Per sales rep (DNNProfileField) the quantity sold in the month (MonthlyQtyTotal).</summary>
        public DataSet SalesRepMonthlyQtyTotal(int portalId, string month, string year)
        {
            // RepMonthLines binds @p0 portal, @p1 month and @p2 year; int.Parse turns both "3" and
            // "03" into 3 and throws on text that isn't a number. Only orders with a non-empty
            // DNNProfileField count, since coalesce treats NULL as empty, and one row comes back
            // for each distinct value.
            return Data.DataSet("SELECT o.DNNProfileField, sum(d.Quantity) AS MonthlyQtyTotal " + RepMonthLines + " GROUP BY o.DNNProfileField",
                portalId, int.Parse(month), int.Parse(year));
        }

        /// <summary>The quantity the rep sold in the month (MonthlyQtyTotal); no row when none.</summary>
        public DataSet SalesRepMonthlyQtyTotalByRep(int portalId, string month, string year, string repProfileValue)
        {
            // With GROUP BY, no matching lines give no row at all rather than a row with 0; the
            // filter on @p3 leaves at most one group.
            return Data.DataSet("SELECT sum(d.Quantity) AS MonthlyQtyTotal " + RepMonthLines + " AND o.DNNProfileField = @p3 GROUP BY o.DNNProfileField",
                portalId, int.Parse(month), int.Parse(year), repProfileValue);
        }

        /// <summary>The rep's order lines of the month: DNNProfileField, OrderID, OrderDate, CustomerName, ProductName,
        /// Total and WholesaleTotal (the quantity at the product's wholesale cost).</summary>
        public DataSet SalesRepCommissionReport(int portalId, string month, string year, string repProfileValue)
        {
            // The LEFT JOINs keep lines whose customer or product row is missing: CustomerName is
            // then "" and WholesaleTotal NULL. Lines come back ordered by order, then by line ID.
            return Data.DataSet("SELECT o.DNNProfileField, o.OrderID, o.OrderDate, concat_ws(' ', c.FirstName, c.LastName) AS CustomerName, " +
                "d.ProductName, d.Quantity * d.UnitCost AS Total, d.Quantity * p.WholesaleCost AS WholesaleTotal " + RepMonthLines + " AND o.DNNProfileField = @p3 ORDER BY o.OrderID, d.OrderDetailID", portalId, int.Parse(month), int.Parse(year), repProfileValue);
        }

        /// <summary>The CommissionPercent of the rep's (by OrgName) tier that holds the monthly quantity.</summary>
        public DataSet GetRepCommissionPercent(string repProfileValue, decimal monthlyQty, int portalId)
        {
            // BETWEEN includes both ends: with tiers 1 to 10 and 11 to 50, a quantity of 10
            // matches the first tier and 11 the second, 10.5 matches neither, and overlapping
            // tiers give several rows. The tier's rep is found by OrgName.
            return Data.DataSet("SELECT c.CommissionPercent FROM RepCommission c JOIN SalesRep r ON r.SalesRepID = c.SalesRepID " +
                "WHERE r.OrgName = @p0 AND @p1 BETWEEN c.QtyFrom AND c.QtyTo AND r.PortalID = @p2", repProfileValue, monthlyQty, portalId);
        }

        /// <summary>Per product the quantity and TotalSales of the portal's orders dated from dateFrom to dateTo (days).</summary>
        public DataSet TotalSalesByProduct(int portalId, DateTime dateFrom, DateTime dateTo)
        {
            // Both the order date and the bounds are cast to date, so the time of day is ignored
            // and an order late on dateTo still counts. Rows are grouped by SKU and name together,
            // so one SKU sold under two names gives two rows.
            return Data.DataSet("SELECT d.ProductSKU, d.ProductName, sum(d.Quantity) AS Quantity, sum(d.Quantity * d.UnitCost) AS TotalSales " +
                "FROM StoreOrders o JOIN StoreOrderDetails d ON d.OrderID = o.OrderID WHERE o.PortalID = @p0 AND o.OrderDate::date BETWEEN @p1::date AND @p2::date " +
                "GROUP BY d.ProductSKU, d.ProductName ORDER BY d.ProductName", portalId, dateFrom, dateTo);
        }

        const string SalesRepColumns = "PortalID = @p1, OrgName = @p2, FirstName = @p3, LastName = @p4, Address1 = @p5, Address2 = @p6, City = @p7, " +
            "State = @p8, Country = @p9, Zip = @p10, Email = @p11, Phone = @p12, Fax = @p13, Notes = @p14, IDNumber = @p15";

        static object[] SalesRepValues(SalesRepInfo rep)
        {
            return new object[] { rep.SalesRepID, rep.PortalID, rep.OrgName, rep.FirstName, rep.LastName, rep.Address1, rep.Address2, rep.City,
                rep.State, rep.Country, rep.Zip, rep.Email, rep.Phone, rep.Fax, rep.Notes, rep.IDNumber };
        }

        public List<SalesRepInfo> ListSalesRep(int portalId)
        {
            return Data.List<SalesRepInfo>("SELECT * FROM SalesRep WHERE PortalID = @p0 ORDER BY OrgName", portalId);
        }

        public SalesRepInfo GetSalesRepByID(int salesRepId)
        {
            return Data.Fill<SalesRepInfo>("SELECT * FROM SalesRep WHERE SalesRepID = @p0", salesRepId);
        }

        public void AddSalesRep(SalesRepInfo rep)
        {
            // SalesRepID is bound as @p0, but the INSERT names only @p1 to @p15.
            Data.Execute("INSERT INTO SalesRep (PortalID, OrgName, FirstName, LastName, Address1, Address2, City, State, Country, Zip, Email, Phone, Fax, " +
                "Notes, IDNumber) VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15)", SalesRepValues(rep));
        }

        public void UpdateSalesRep(SalesRepInfo rep)
        {
            Data.Execute("UPDATE SalesRep SET " + SalesRepColumns + " WHERE SalesRepID = @p0", SalesRepValues(rep));
        }

        public void DeleteSalesRep(int salesRepId)
        {
            Data.Execute("DELETE FROM SalesRep WHERE SalesRepID = @p0", salesRepId);
        }

        /// <summary>The tiers of the portal's reps, with the rep's OrgName.</summary>
        public DataView ListRepCommission(int portalId)
        {
            // The LEFT JOIN keeps tiers whose rep is gone; their OrgName is NULL, and PostgreSQL
            // sorts NULLs last in ascending order. The portal filter is on the tier's own
            // PortalID.
            return Data.DataSet("SELECT c.*, r.OrgName FROM RepCommission c LEFT JOIN SalesRep r ON r.SalesRepID = c.SalesRepID " +
                "WHERE c.PortalID = @p0 ORDER BY r.OrgName, c.QtyFrom", portalId).Tables[0].DefaultView;
        }

        public RepCommissionInfo GetRepCommissionByID(int repCommissionId)
        {
            return Data.Fill<RepCommissionInfo>("SELECT * FROM RepCommission WHERE RepCommissionID = @p0", repCommissionId);
        }

        public void AddRepCommission(RepCommissionInfo commission)
        {
            // RepCommissionID isn't written.
            Data.Execute("INSERT INTO RepCommission (SalesRepID, PortalID, QtyFrom, QtyTo, CommissionPercent) VALUES (@p0, @p1, @p2, @p3, @p4)",
                commission.SalesRepID, commission.PortalID, commission.QtyFrom, commission.QtyTo, commission.CommissionPercent);
        }

        public void UpdateRepCommission(RepCommissionInfo commission)
        {
            // PortalID isn't updated, so a tier stays in its portal.
            Data.Execute("UPDATE RepCommission SET SalesRepID = @p1, QtyFrom = @p2, QtyTo = @p3, CommissionPercent = @p4 WHERE RepCommissionID = @p0",
                commission.RepCommissionID, commission.SalesRepID, commission.QtyFrom, commission.QtyTo, commission.CommissionPercent);
        }

        public void DeleteRepCommission(int repCommissionId)
        {
            Data.Execute("DELETE FROM RepCommission WHERE RepCommissionID = @p0", repCommissionId);
        }

        static readonly string[] VendorColumns = { "VendorName", "StartDate", "EndDate", "FirstName1", "LastName1", "FirstName2", "LastName2", "Address1",
            "Address2", "City", "State", "Country", "Zip", "Email", "Phone1", "Fax", "DNNLogin", "UDTB1", "UDTB2", "UDTB3", "UDTB4", "UDTB5", "Comments",
            "Active", "Logo" };

        static object[] VendorValues(VendorInfo v)
        {
            return new object[] { v.VendorID, v.PortalID, v.VendorName, v.StartDate, v.EndDate, v.FirstName1, v.LastName1, v.FirstName2, v.LastName2,
                v.Address1, v.Address2, v.City, v.State, v.Country, v.Zip, v.Email, v.Phone1, v.Fax, v.DNNLogin, v.UDTB1, v.UDTB2, v.UDTB3, v.UDTB4, v.UDTB5,
                v.Comments, v.Active, v.Logo };
        }

        /// <summary>A page of the portal's vendors, sorted by a vendor column, those whose filter column holds the
        /// text (filterField "ALL" or no column: all); each with MoreRecords and TotalRecords.</summary>
        public ArrayList ListVendorsByFilter(int pageNum, int pageSize, string sortField, string sortOrder, string filterField, string filterText,
            int tabModuleId, int portalId)
        {
            // An unknown or empty sortField falls back to VendorName; the match ignores case, but
            // the stored spelling is what goes into the SQL.
            string sort = VendorColumns.FirstOrDefault(c => c.Equals(sortField, StringComparison.OrdinalIgnoreCase)) ?? "VendorName";
            // "ALL" isn't a column name, so it leaves filter null, as any unknown field does, and
            // no filter is applied.
            string filter = VendorColumns.FirstOrDefault(c => c.Equals(filterField, StringComparison.OrdinalIgnoreCase));
            // count(*) OVER () is taken after WHERE and before LIMIT, so each row carries the
            // filtered total. With 45 matches, page 2 of size 20 skips 20 rows, returns rows 21 to
            // 40, and gives TotalRecords 45 and MoreRecords 45 - 2x20 = 5. A page past the end
            // returns no rows and so no counts; a pageNum below 1 makes OFFSET negative, which
            // PostgreSQL rejects. The filter casts the column to text and matches
            // case-insensitively anywhere in it. VendorID keeps the row order stable between
            // pages.
            return new ArrayList(Data.List<VendorInfo>("SELECT *, count(*) OVER () AS TotalRecords, greatest(0, count(*) OVER () - @p1 * @p2) AS MoreRecords " +
                "FROM Vendors WHERE PortalID = @p0" + (filter == null ? "" : " AND " + filter + "::text ILIKE @p3") +
                " ORDER BY " + sort + (sortOrder == "DESC" ? " DESC" : " ASC") + ", VendorID LIMIT @p2 OFFSET (@p1 - 1) * @p2",
                portalId, pageNum, pageSize, "%" + filterText + "%"));
        }

        public VendorInfo GetVendorByID(int vendorId)
        {
            return Data.Fill<VendorInfo>("SELECT * FROM Vendors WHERE VendorID = @p0", vendorId);
        }

        /// <summary>The vendor whose login is the user's; null when none.</summary>
        public VendorInfo GetVendorByDNNLogin(string userName)
        {
            // The login match ignores case; when several vendors share a login, the lowest
            // VendorID is returned.
            return Data.Fill<VendorInfo>("SELECT * FROM Vendors WHERE lower(DNNLogin) = lower(@p0) ORDER BY VendorID LIMIT 1", userName);
        }

        public void AddVendor(VendorInfo vendor)
        {
            // Enumerable.Range(1, 26) gives @p1 to @p26: @p1 is PortalID and @p2 onwards are the
            // 25 columns, while VendorID is bound as @p0 but not used.
            Data.Execute("INSERT INTO Vendors (PortalID, " + string.Join(", ", VendorColumns) + ") VALUES (" +
                string.Join(", ", Enumerable.Range(1, VendorColumns.Length + 1).Select(i => "@p" + i)) + ")", VendorValues(vendor));
        }

        /// <summary>Updates the vendor; a missing Logo keeps the one it has.</summary>
        public void UpdateVendor(VendorInfo vendor)
        {
            // Column i is set from @p(i+2), e.g. VendorName from @p2 and Logo from @p26. coalesce
            // keeps the stored Logo only when the new one is null, so an empty string replaces it.
            // PortalID (@p1) isn't set, so a vendor never changes portal.
            Data.Execute("UPDATE Vendors SET " + string.Join(", ", VendorColumns.Select((c, i) => c + " = " + (c == "Logo" ? "coalesce(@p" + (i + 2) + ", Logo)"
                : "@p" + (i + 2)))) + " WHERE VendorID = @p0", VendorValues(vendor));
        }

        public void DeleteVendor(int vendorId)
        {
            Data.Execute("DELETE FROM VendorProducts WHERE VendorID = @p0", vendorId);
            Data.Execute("DELETE FROM Vendors WHERE VendorID = @p0", vendorId);
        }

        /// <summary>The portal's vendors: VendorID, VendorName.</summary>
        public DataSet ListVendor(int portalId)
        {
            return Data.DataSet("SELECT VendorID, VendorName FROM Vendors WHERE PortalID = @p0 ORDER BY VendorName", portalId);
        }

        /// <summary>
        /// The trailing space lets a WHERE be appended directly; the inner join leaves out vendor
        /// products whose vendor row is missing and adds VendorName to each row.
        /// </summary>
        const string SelectVendorProducts = "SELECT vp.*, v.VendorName FROM VendorProducts vp JOIN Vendors v ON v.VendorID = vp.VendorID ";

        public ArrayList ListVendorProducts(int portalId)
        {
            return new ArrayList(Data.List<VendorProductInfo>(SelectVendorProducts + "WHERE vp.PortalID = @p0 ORDER BY v.VendorName, vp.ProductName", portalId));
        }

        public ArrayList ListVendorProductsByVID(int vendorId, int portalId)
        {
            return new ArrayList(Data.List<VendorProductInfo>(SelectVendorProducts + "WHERE vp.VendorID = @p0 AND vp.PortalID = @p1 ORDER BY vp.ProductName",
                vendorId, portalId));
        }

        public VendorProductInfo GetVendorProductByID(int vendorProductId)
        {
            return Data.Fill<VendorProductInfo>(SelectVendorProducts + "WHERE vp.VendorProductID = @p0", vendorProductId);
        }

        /// <summary>The product in the vendor's store; null when it isn't there.</summary>
        public VendorProductInfo GetVendorProductByVIDPID(int vendorId, int productId, int portalId)
        {
            // The query has no ORDER BY, so when several rows match, Fill returns whichever comes
            // first.
            return Data.Fill<VendorProductInfo>(SelectVendorProducts + "WHERE vp.VendorID = @p0 AND vp.ProductID = @p1 AND vp.PortalID = @p2",
                vendorId, productId, portalId);
        }

        public void AddVendorProduct(VendorProductInfo vp)
        {
            // Writes every quantity counter and return field as given; VendorProductID isn't
            // written.
            Data.Execute("INSERT INTO VendorProducts (VendorID, ProductID, ProductName, PortalID, QtyLimit, QtyPurchased, QtyRefunded, QtyReturned, ReturnDate, " +
                "ReturnShipper, ReturnNotes, AdjustedNotes, Comments) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12)",
                vp.VendorID, vp.ProductID, vp.ProductName, vp.PortalID, vp.QtyLimit, vp.QtyPurchased, vp.QtyRefunded, vp.QtyReturned, vp.ReturnDate,
                vp.ReturnShipper, vp.ReturnNotes, vp.AdjustedNotes, vp.Comments);
        }

        /// <summary>Puts the product into the vendor's store with the quantity as its limit; the new VendorProductID.</summary>
        public int AddVendorProduct(int vendorId, int productId, string productName, int qty, int portalId)
        {
            // Only five columns are named in this insert; the quantity counters and return fields
            // are left out.
            return Convert.ToInt32(Data.Scalar("INSERT INTO VendorProducts (VendorID, ProductID, ProductName, QtyLimit, PortalID) VALUES (@p0, @p1, @p2, @p3, @p4) " +
                "RETURNING VendorProductID", vendorId, productId, productName, qty, portalId));
        }

        /// <summary>Updates the quantities, return details and notes (and the vendor) of the vendor product.</summary>
        public void UpdateVendorProduct(VendorProductInfo vp)
        {
            // ProductID, ProductName and PortalID aren't updated, so the product stays the same
            // while the vendor may change.
            Data.Execute("UPDATE VendorProducts SET VendorID = @p1, QtyLimit = @p2, QtyPurchased = @p3, QtyRefunded = @p4, QtyReturned = @p5, ReturnDate = @p6, " +
                "ReturnShipper = @p7, ReturnNotes = @p8, AdjustedNotes = @p9, Comments = @p10 WHERE VendorProductID = @p0", vp.VendorProductID, vp.VendorID,
                vp.QtyLimit, vp.QtyPurchased, vp.QtyRefunded, vp.QtyReturned, vp.ReturnDate, vp.ReturnShipper, vp.ReturnNotes, vp.AdjustedNotes, vp.Comments);
        }

        public void DeleteVendorProduct(int vendorProductId)
        {
            Data.Execute("DELETE FROM VendorProducts WHERE VendorProductID = @p0", vendorProductId);
        }

        /// <summary>QtyCount: the quantity of the product ordered for the vendor.</summary>
        public VendorProductInfo GetOrderCountByVID(int vendorId, int productId)
        {
            // The aggregate always returns one row, so the result is never null and QtyCount is 0
            // when nothing was ordered. It counts every order with this VendorID, whatever its
            // portal or status.
            return Data.Fill<VendorProductInfo>("SELECT coalesce(sum(d.Quantity), 0) AS QtyCount FROM StoreOrders o JOIN StoreOrderDetails d " +
                "ON d.OrderID = o.OrderID WHERE o.VendorID = @p0 AND d.ProductID = @p1", vendorId, productId);
        }

        public VendorBookingInfo GetVendorBooking(int vendorBookingId)
        {
            return Data.Fill<VendorBookingInfo>("SELECT * FROM VendorBookings WHERE VendorBookingID = @p0", vendorBookingId);
        }

        /// <summary>The bookings of the product in the portal's vendor stores.</summary>
        public DataSet GetVendorBookingByPID(int productId, int portalId)
        {
            // The join goes through VendorProducts, so the bookings of every vendor holding the
            // product in the portal come back, ordered by start.
            return Data.DataSet("SELECT b.* FROM VendorBookings b JOIN VendorProducts vp ON vp.VendorProductID = b.VendorProductID " +
                "WHERE vp.ProductID = @p0 AND vp.PortalID = @p1 ORDER BY b.StartDate", productId, portalId);
        }

        public void UpdateVendorBooking(VendorBookingInfo booking)
        {
            // VendorID and VendorProductID aren't updated.
            Data.Execute("UPDATE VendorBookings SET StartDate = @p1, EndDate = @p2, BookQtyReserved = @p3, BookQtyPurchased = @p4, AllDay = @p5 " +
                "WHERE VendorBookingID = @p0", booking.VendorBookingID, booking.StartDate, booking.EndDate, booking.BookQtyReserved, booking.BookQtyPurchased,
                booking.AllDay);
        }

        public void DeleteVendorBooking(int vendorBookingId)
        {
            Data.Execute("DELETE FROM VendorBookings WHERE VendorBookingID = @p0", vendorBookingId);
        }

        public void AddProductReview(ProductReviewInfo review)
        {
            // ReviewDate isn't written here.
            Data.Execute("INSERT INTO ProductReviews (ProductID, NickName, DNNUserName, Comments, Rate) VALUES (@p0, @p1, @p2, @p3, @p4)",
                review.ProductID, review.NickName, review.DNNUserName, review.Comments, review.Rate);
        }

        /// <summary>The product's reviews, newest first: NickName, Comments, Rate, ReviewDate.</summary>
        public DataView ListProductReview(int productId)
        {
            // ReviewID orders rows that share a date.
            return Data.DataSet("SELECT NickName, Comments, Rate, ReviewDate FROM ProductReviews WHERE ProductID = @p0 ORDER BY ReviewDate DESC, ReviewID DESC",
                productId).Tables[0].DefaultView;
        }

        /// <summary>The product's prices for the members of roles: RoleName, MemberPriceLabel1, MemberPrice1, MemberPriceLabel2,
        /// MemberPrice2.</summary>
        public DataSet GetMemberPricing(int productId, int portalId)
        {
            // A product can have several role rows in a portal, one per role, sorted by role name.
            return Data.DataSet("SELECT RoleName, MemberPriceLabel1, MemberPrice1, MemberPriceLabel2, MemberPrice2 FROM MemberPricing " +
                "WHERE ProductID = @p0 AND PortalID = @p1 ORDER BY RoleName", productId, portalId);
        }

        /// <summary>The prices of the product's option for the members of roles: RoleName, MemberPrice.</summary>
        public DataSet GetVariantMemberPricingPD(int productId, int productVariantId, int portalId)
        {
            return Data.DataSet("SELECT RoleName, MemberPrice FROM VariantMemberPricing WHERE ProductID = @p0 AND VariantID = @p1 AND PortalID = @p2 " +
                "ORDER BY RoleName", productId, productVariantId, portalId);
        }

        /// <summary>A row for each role of the user that has option prices.</summary>
        public DataSet CheckVariantMemberPricingRolePD(int userId, int portalId)
        {
            // DISTINCT gives each role once, however many prices it has; a membership counts when
            // it has no expiry or one still in the future.
            return Data.DataSet("SELECT DISTINCT r.RoleName FROM UserRoles ur JOIN Roles r ON r.RoleID = ur.RoleID JOIN VariantMemberPricing m " +
                "ON m.RoleName = r.RoleName WHERE ur.UserID = @p0 AND m.PortalID = @p1 AND (ur.ExpiryDate IS NULL OR ur.ExpiryDate > now())", userId, portalId);
        }

        /// <summary>The product's quantity discounts: QtyFrom, QtyTo, Discount (percent).</summary>
        public ArrayList ListQtyDiscount(int productId)
        {
            // Enumerating the DataView fills the ArrayList with DataRowView items, read as
            // row["QtyFrom"] and so on, not with Info objects.
            return new ArrayList(Data.DataSet("SELECT QtyFrom, QtyTo, Discount FROM QtyDiscounts WHERE ProductID = @p0 ORDER BY QtyFrom", productId).Tables[0].DefaultView);
        }

        /// <summary>The options of the product's grid group: VariantID, VariantName, PriceAdjustment, QtyOnHand.</summary>
        public DataView ListVariantGrid(int productId)
        {
            // Inventory is matched by the text group=option, so group "Size" with option "L" looks
            // for VariantName "Size=L", and no such row gives QtyOnHand 0. Only groups displayed
            // as 'Grid' count.
            return Data.DataSet("SELECT v.VariantID, v.VariantName, v.PriceAdjustment, coalesce(i.Qty, 0) AS QtyOnHand FROM Variants v JOIN VariantGroups g " +
                "ON g.VariantGroupID = v.VariantGroupID LEFT JOIN VariantInventory i ON i.ProductID = g.ProductID AND i.VariantName = g.VariantGroup || '=' || v.VariantName " +
                "WHERE g.ProductID = @p0 AND g.VariantDisplayType = 'Grid' ORDER BY v.SortOrder, v.VariantID", productId).Tables[0].DefaultView;
        }

        /// <summary>The vendor's store that holds the product; null when none does.</summary>
        public VendorProductInfo GetVendorProductByPID(int productId, int portalId)
        {
            // When several vendors hold the product, the lowest VendorProductID is returned.
            return Data.Fill<VendorProductInfo>(SelectVendorProducts + "WHERE vp.ProductID = @p0 AND vp.PortalID = @p1 ORDER BY vp.VendorProductID LIMIT 1",
                productId, portalId);
        }

        /// <summary>Takes the product out of the vendor's store.</summary>
        public void DeleteVendorProduct1(int vendorId, int productId)
        {
            // Unlike DeleteVendorProduct, this deletes every row of the vendor and product pair,
            // in any portal.
            Data.Execute("DELETE FROM VendorProducts WHERE VendorID = @p0 AND ProductID = @p1", vendorId, productId);
        }

        public void InsertVendorBooking(VendorBookingInfo booking)
        {
            // VendorBookingID isn't written.
            Data.Execute("INSERT INTO VendorBookings (VendorID, VendorProductID, StartDate, EndDate, BookQtyReserved, BookQtyPurchased, AllDay) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", booking.VendorID, booking.VendorProductID, booking.StartDate, booking.EndDate,
                booking.BookQtyReserved, booking.BookQtyPurchased, booking.AllDay);
        }
    }
}
