using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>Products and orders.</summary>
    public class ProductsController
    {
        /// <returns>The new OrderID.</returns>
        public int AddStoreOrders(StoreOrdersInfo order)
        {
            return Convert.ToInt32(Data.Scalar("INSERT INTO StoreOrders (OrderDate, Status, AffiliateId, ShipFirstName, ShipState, ShipCountry) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5) RETURNING OrderID",
                order.OrderDate, order.Status, order.AffiliateId, order.ShipFirstName, order.ShipState, order.ShipCountry));
        }

        public void AddStoreOrderDetails(StoreOrderDetailsInfo detail)
        {
            Data.Execute("INSERT INTO StoreOrderDetails (OrderID, PortalID, ProductName, ProductSKU) VALUES (@p0, @p1, @p2, @p3)",
                detail.OrderID, detail.PortalID, detail.ProductName, detail.ProductSKU);
        }

        /// <summary>The product whose SKU (ModelNumber) is sku, or null.</summary>
        public ProductsInfo GetProductBySku(string sku)
        {
            return Data.Fill<ProductsInfo>("SELECT * FROM Products WHERE ModelNumber = @p0", sku);
        }

        const string CategoryMenu = "SELECT c.CategoryID, c.CategoryName, (SELECT count(*) FROM Categories s WHERE s.ParentID = c.CategoryID) AS childnodecount " +
            "FROM Categories c WHERE c.TabModuleID = @p0 AND c.ParentID = @p1 ";

        /// <summary>The root categories of the catalogue of that BuyNow module that the user may see: those
        /// limited to no role, and those limited to a role the user holds (userId 0: a visitor).</summary>
        public DataSet ListCategoryMenuByRole(int tabModuleId, int userId)
        {
            return Data.DataSet(CategoryMenu + "AND (NOT EXISTS (SELECT 1 FROM CategoryRoles r WHERE r.CategoryID = c.CategoryID) OR EXISTS (" +
                "SELECT 1 FROM CategoryRoles r JOIN UserRoles u ON u.RoleID = r.RoleID WHERE r.CategoryID = c.CategoryID AND u.UserID = @p2 " +
                "AND (u.ExpiryDate IS NULL OR u.ExpiryDate > now()))) ORDER BY c.CategoryName", tabModuleId, 0, userId);
        }

        public DataSet ListCategoryMenuChild(int tabModuleId, int parentId)
        {
            return Data.DataSet(CategoryMenu + "ORDER BY c.CategoryName", tabModuleId, parentId);
        }

        public CategoryInfo GetCategory(int categoryId)
        {
            return Data.Fill<CategoryInfo>("SELECT * FROM Categories WHERE CategoryID = @p0", categoryId);
        }

        /// <summary>The manufacturers that have products in the portal.</summary>
        public DataSet ListManufacturerMenu(int portalId)
        {
            return Data.DataSet("SELECT m.ManufacturerID, m.ManufacturerName FROM Manufacturers m WHERE m.PortalID = @p0 AND EXISTS " +
                "(SELECT 1 FROM Products p WHERE p.PortalID = m.PortalID AND p.Manufacturer = m.ManufacturerName) ORDER BY m.ManufacturerName", portalId);
        }

        public ArrayList ListProductsByManufacturerName(string manufacturerName)
        {
            return new ArrayList(Data.List<ProductsInfo>("SELECT * FROM Products WHERE Manufacturer = @p0 ORDER BY ProductID", manufacturerName));
        }

        public ProductsInfo GetProducts(int productId)
        {
            return Data.Fill<ProductsInfo>("SELECT * FROM Products WHERE ProductID = @p0", productId);
        }

        /// <summary>The portal's products: ProductID, ModelName.</summary>
        public DataSet ListProducts(int portalId)
        {
            return Data.DataSet("SELECT ProductID, ModelName FROM Products WHERE PortalID = @p0 ORDER BY ModelName", portalId);
        }

        /// <summary>The portal's products flagged featured.</summary>
        public ArrayList ListFeaturedProducts(int portalId)
        {
            return new ArrayList(Data.List<ProductsInfo>("SELECT * FROM Products WHERE PortalID = @p0 AND Featured ORDER BY ModelName", portalId));
        }

        /// <summary>The portal's products that have sold, the most sold first.</summary>
        public ArrayList ListFeaturedTopProducts(int portalId)
        {
            return new ArrayList(Data.List<ProductsInfo>("SELECT p.* FROM Products p JOIN (SELECT ProductID, sum(Quantity) AS Sold FROM StoreOrderDetails " +
                "GROUP BY ProductID) d ON d.ProductID = p.ProductID WHERE p.PortalID = @p0 AND d.Sold > 0 ORDER BY d.Sold DESC, p.ModelName", portalId));
        }

        /// <summary>The portal's products flagged new releases, the newest first.</summary>
        public ArrayList ListFeaturedNewReleases(int portalId)
        {
            return new ArrayList(Data.List<ProductsInfo>("SELECT * FROM Products WHERE PortalID = @p0 AND NewRelease ORDER BY CreatedDate DESC, ProductID DESC", portalId));
        }

        /// <summary>The products related to the product (table RelatedProducts).</summary>
        public ArrayList ListRelatedProductsPD(int productId)
        {
            return new ArrayList(Data.List<ProductsInfo>("SELECT p.* FROM RelatedProducts r JOIN Products p ON p.ProductID = r.RelatedProductID " +
                "WHERE r.ProductID = @p0 ORDER BY p.ModelName", productId));
        }

        public List<ProductBundleDetails> GetProductBundleDetails(int bundleId)
        {
            return Data.List<ProductBundleDetails>("SELECT ProductID, UnitCost, Weight FROM BundleDetails WHERE BundleID = @p0 ORDER BY ProductID", bundleId);
        }

        /// <summary>The product's options: one table per option group, each row an option of it.</summary>
        public DataSet GetProductVariants(int productId)
        {
            var variants = new DataSet();
            var rows = Data.DataSet("SELECT g.*, v.VariantID, v.VariantName, v.PriceAdjustment, v.WeightAdjustment, v.ConditionalGroupID, v.VariantImage, " +
                "v.VariantIconImage FROM VariantGroups g JOIN Variants v ON v.VariantGroupID = g.VariantGroupID " +
                "WHERE g.ProductID = @p0 ORDER BY g.SortOrder, g.VariantGroupID, v.SortOrder, v.VariantID", productId).Tables[0];
            foreach (var group in rows.AsEnumerable().GroupBy(r => r["VariantGroupID"]))
            {
                var table = group.CopyToDataTable();
                table.TableName = "VariantGroup" + group.Key;
                variants.Tables.Add(table);
            }
            return variants;
        }

        const string CatalogueProducts = "SELECT p.* FROM Products p JOIN Categories c ON c.CategoryID = p.CategoryID LEFT JOIN SearchModuleKeys sk " +
            "ON sk.ProductID = p.ProductID WHERE p.PortalID = @p0 AND c.TabModuleID = @p1 ";

        /// <summary>The products of the catalogue (the BuyNow module placement) whose name, SKU or manufacturer holds
        /// the text: option 0 those the user may see, 1 those of categories open to all, 2 those of categories
        /// limited to roles the user holds (userId 0: a visitor).</summary>
        public ArrayList ListSearchModuleProductsSL(int option, string text, int userId, int tabModuleId, int portalId)
        {
            const string limited = "EXISTS (SELECT 1 FROM CategoryRoles r WHERE r.CategoryID = p.CategoryID)";
            const string held = "EXISTS (SELECT 1 FROM CategoryRoles r JOIN UserRoles u ON u.RoleID = r.RoleID WHERE r.CategoryID = p.CategoryID " +
                "AND u.UserID = @p3 AND (u.ExpiryDate IS NULL OR u.ExpiryDate > now()))";
            string visible = option == 1 ? "NOT " + limited : option == 2 ? held : "(NOT " + limited + " OR " + held + ")";
            return new ArrayList(Data.List<ProductsInfo>(CatalogueProducts + "AND " + visible + " AND (p.ModelName ILIKE @p2 OR p.ModelNumber ILIKE @p2 " +
                "OR p.Manufacturer ILIKE @p2) ORDER BY p.ModelName", portalId, tabModuleId, "%" + text + "%", userId));
        }

        /// <summary>The products of the catalogue in the category (0: any) whose search keys (sk) and name, SKU or
        /// manufacturer match the given LIKE patterns ("0": any), in the order the given ORDER BY clause sets.</summary>
        public ArrayList ListSearchModuleProducts(int categoryId, string searchKey1, string searchKey2, string text, int tabModuleId, int portalId, string orderBy)
        {
            string sql = CatalogueProducts + "AND (@p2 = 0 OR p.CategoryID = @p2)";
            if (searchKey1 != "0")
                sql += " AND sk.SearchModuleDD1 ILIKE " + searchKey1;
            if (searchKey2 != "0")
                sql += " AND sk.SearchModuleDD2 ILIKE " + searchKey2;
            if (text != "0")
                sql += " AND (p.ModelName ILIKE " + text + " OR p.ModelNumber ILIKE " + text + " OR p.Manufacturer ILIKE " + text + ")";
            return new ArrayList(Data.List<ProductsInfo>(sql + orderBy, portalId, tabModuleId, categoryId));
        }

        /// <summary>The categories of the catalogue, each under its parent's name.</summary>
        public DataSet ListCatSubCats(int tabModuleId, int portalId)
        {
            return Data.DataSet("SELECT c.CategoryID, coalesce(parent.CategoryName || ' - ', '') || c.CategoryName AS CategoryName FROM Categories c " +
                "LEFT JOIN Categories parent ON parent.CategoryID = c.ParentID WHERE c.TabModuleID = @p0 AND c.PortalID = @p1 ORDER BY 2", tabModuleId, portalId);
        }

        /// <summary>The countries: Country (name), Code (ISO 3166 two letters).</summary>
        public DataSet GetCountry()
        {
            return Data.DataSet("SELECT Country, Code FROM Country ORDER BY Country");
        }

        /// <summary>The states of the country: State (name), StateCode; none for most countries.</summary>
        public DataSet GetStates(string countryCode)
        {
            return Data.DataSet("SELECT State, StateCode FROM States WHERE CountryCode = @p0 ORDER BY State", countryCode);
        }

        /// <summary>The order columns a customer's order list may be sorted and searched by.</summary>
        static readonly string[] OrderColumns = { "OrderID", "CustomerID", "OrderDate", "Status", "ShipFirstName", "ShipLastName", "ShipAddress1",
            "ShipCity", "ShipState", "ShipZipCode", "ShipCountry" };

        /// <summary>One page (from 1) of the customer's orders, sorted by a column and "ASC"/"DESC", those whose
        /// filter column holds the text (filterField "ALL": all); each with MoreRecords and TotalRecords.</summary>
        public ArrayList ListMyAccountOrdersByFilter(int pageNum, int pageSize, string sortField, string sortOrder, string filterField, string filterText,
            int customerId, int portalId)
        {
            string sort = OrderColumns.FirstOrDefault(c => c.Equals(sortField, StringComparison.OrdinalIgnoreCase)) ?? "OrderID";
            string filter = OrderColumns.FirstOrDefault(c => c.Equals(filterField, StringComparison.OrdinalIgnoreCase));
            return new ArrayList(Data.List<StoreOrdersInfo>("SELECT *, count(*) OVER () AS TotalRecords, greatest(0, count(*) OVER () - @p2 * @p3) AS MoreRecords " +
                "FROM StoreOrders WHERE CustomerID = @p0 AND PortalID = @p1" + (filter == null ? "" : " AND " + filter + "::text ILIKE @p4") +
                " ORDER BY " + sort + (sortOrder == "DESC" ? " DESC" : " ASC") + ", OrderID LIMIT @p3 OFFSET (@p2 - 1) * @p3",
                customerId, portalId, pageNum, pageSize, "%" + filterText + "%"));
        }

        public ArrayList ListStoreOrderDetailsbyID(int orderId)
        {
            return new ArrayList(Data.List<StoreOrderDetailsInfo>("SELECT * FROM StoreOrderDetails WHERE OrderID = @p0 ORDER BY OrderDetailID", orderId));
        }

        public DataSet SA_ListStoreOrderDetail(int orderId)
        {
            return Data.DataSet("SELECT * FROM StoreOrderDetails WHERE OrderID = @p0 ORDER BY OrderDetailID", orderId);
        }

        public StoreOrdersInfo GetStoreOrders(int orderId)
        {
            return Data.Fill<StoreOrdersInfo>("SELECT * FROM StoreOrders WHERE OrderID = @p0", orderId);
        }

        public void UpdateStoreOrders(StoreOrdersInfo order)
        {
            Data.Execute("UPDATE StoreOrders SET Status = @p1, PayHistID = @p2 WHERE OrderID = @p0", order.OrderID, order.Status, order.PayHistID);
        }

        /// <summary>The order's payments.</summary>
        public ArrayList GetAuthCode(int orderId)
        {
            return new ArrayList(Data.List<PaymentHistoryInfo>("SELECT * FROM PaymentHistory WHERE OrderID = @p0 ORDER BY PayHistID", orderId));
        }

        /// <summary>The order with the billing name and address of its payment (billingname, billingaddress, ...).</summary>
        public DataSet ListStoreOrdersbyId(int orderId)
        {
            return Data.DataSet("SELECT o.*, p.NameOnCard AS billingname, p.Address AS billingaddress, p.City AS billingcity, p.Zip AS billingzip, " +
                "p.Country AS billingcountry, p.State AS billingstate FROM StoreOrders o LEFT JOIN PaymentHistory p ON p.PayHistID = o.PayHistID WHERE o.OrderID = @p0", orderId);
        }

        /// <summary>The user's company logos: FileUpload, a file under the portal's ValvilioRegPro/Uploads.</summary>
        public DataSet GetCompanyLogo(string userName, int portalId)
        {
            return Data.DataSet("SELECT FileUpload FROM RegProUploads WHERE lower(UserName) = lower(@p0) AND PortalID = @p1 ORDER BY UploadID", userName, portalId);
        }

        /// <summary>The user's latest order line of the product; null when the user never ordered it.</summary>
        public StoreOrderDetailsInfo GetOrderAsIs(int userId, int productId)
        {
            return Data.Fill<StoreOrderDetailsInfo>("SELECT d.* FROM StoreOrderDetails d JOIN StoreOrders o ON o.OrderID = d.OrderID JOIN Customers c " +
                "ON c.CustomerID = o.CustomerID JOIN Users u ON lower(u.Username) = lower(c.DNNLogin) WHERE u.UserID = @p0 AND d.ProductID = @p1 " +
                "ORDER BY o.OrderDate DESC, d.OrderDetailID DESC LIMIT 1", userId, productId);
        }

        /// <summary>The roles that may see the product's description tabs: TabNumber, RoleName.</summary>
        public DataSet GetProductShowTabRoles(int productId)
        {
            return Data.DataSet("SELECT TabNumber, RoleName FROM ProductTabRoles WHERE ProductID = @p0", productId);
        }

        /// <summary>The option; for none (a list's "select" entry, 0) an option without name and adjustments.</summary>
        public ProductVariantInfo GetProductVariant(int variantId)
        {
            return Data.Fill<ProductVariantInfo>("SELECT v.*, g.VariantGroup, g.IconImageOption, g.DropDownImageOption FROM Variants v " +
                "JOIN VariantGroups g ON g.VariantGroupID = v.VariantGroupID WHERE v.VariantID = @p0", variantId) ?? new ProductVariantInfo();
        }

        public Products2Info GetProducts2(int productId)
        {
            return Data.Fill<Products2Info>("SELECT * FROM Products2 WHERE ProductID = @p0", productId);
        }

        /// <summary>The product with its texts in the culture where they are set.</summary>
        public ProductsInfo GetProductsByLanguage(int productId, string cultureName)
        {
            ProductsInfo product = GetProducts(productId);
            foreach (DataRow row in Data.DataSet("SELECT * FROM ProductLanguages WHERE ProductID = @p0 AND Culture = @p1", productId, cultureName).Tables[0].Rows)
                foreach (DataColumn column in row.Table.Columns)
                    if (row[column] is string && (string)row[column] != "" && column.ColumnName != "culture")
                        typeof(ProductsInfo).GetProperty(column.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(product, row[column]);
            return product;
        }

        public VMatrixFooterInfo GetVMatrixFooter(int productId)
        {
            return Data.Fill<VMatrixFooterInfo>("SELECT Footer FROM VMatrix WHERE ProductID = @p0", productId);
        }

        public VMatrixItemInfo GetVMatrixItem(int matrixItemId)
        {
            return Data.Fill<VMatrixItemInfo>("SELECT * FROM VMatrixItems WHERE MatrixItemID = @p0", matrixItemId);
        }

        /// <summary>The SKU of the combination of options ("Size=L, Color=Red"); null when it has none.</summary>
        public VariantInventoryInfo GetVariantInventoryByName(int productId, string variantCombination)
        {
            return Data.Fill<VariantInventoryInfo>("SELECT Sku, Qty FROM VariantInventory WHERE ProductID = @p0 AND VariantName = @p1", productId, variantCombination);
        }

        public ZoomImageInfo GetZoomImages(int productId)
        {
            return Data.Fill<ZoomImageInfo>("SELECT * FROM ZoomImages WHERE ProductID = @p0", productId);
        }

        /// <summary>The product's custom fields: TabName, Label, CustomFieldValue.</summary>
        public DataSet ListProductCustomFields(int productId)
        {
            return Data.DataSet("SELECT f.TabName, f.Label, v.CustomFieldValue FROM ProductCustomFieldValues v JOIN CustomFields f ON f.CustomFieldID = v.CustomFieldID " +
                "WHERE v.ProductID = @p0 ORDER BY f.SortOrder, f.CustomFieldID", productId);
        }

        /// <summary>The product's variant matrix header: XOuterLabel, YOuterLabel, xAxisTitle1 to 10.</summary>
        public DataView ListVMatrix(int productId)
        {
            return Data.DataSet("SELECT * FROM VMatrix WHERE ProductID = @p0", productId).Tables[0].DefaultView;
        }

        /// <summary>The rows of the product's variant matrix: yAxisTitle, and per column N (1 to 10) MatrixItemIDN, SkuN and
        /// PriceN (empty where the row has no cell).</summary>
        public DataView ListVMatrixDetailPD(int productId)
        {
            string columns = string.Concat(Enumerable.Range(1, 10).Select(n => string.Format(", max(MatrixItemID) FILTER (WHERE ColNumber = {0}) AS MatrixItemID{0}, " +
                "coalesce(max(Sku) FILTER (WHERE ColNumber = {0}), '') AS Sku{0}, max(Price) FILTER (WHERE ColNumber = {0}) AS Price{0}", n)));
            return Data.DataSet("SELECT RowNumber, max(yAxisTitle) AS yAxisTitle" + columns + " FROM VMatrixItems WHERE ProductID = @p0 " +
                "GROUP BY RowNumber ORDER BY RowNumber", productId).Tables[0].DefaultView;
        }

        /// <summary>The options of the product's icon group: VariantID, VariantName, VariantIconImage.</summary>
        public ArrayList ListVariantIcons(int productId, int variantGroupId)
        {
            return new ArrayList(Data.List<ProductVariantInfo>("SELECT v.* FROM Variants v JOIN VariantGroups g ON g.VariantGroupID = v.VariantGroupID " +
                "WHERE g.ProductID = @p0 AND g.VariantGroupID = @p1 ORDER BY v.SortOrder, v.VariantID", productId, variantGroupId));
        }
    }
}
