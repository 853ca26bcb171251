using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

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
            var rows = Data.DataSet("SELECT g.*, v.VariantID, v.VariantName FROM VariantGroups g JOIN Variants v ON v.VariantGroupID = g.VariantGroupID " +
                "WHERE g.ProductID = @p0 ORDER BY g.SortOrder, g.VariantGroupID, v.SortOrder, v.VariantID", productId).Tables[0];
            foreach (var group in rows.AsEnumerable().GroupBy(r => r["VariantGroupID"]))
            {
                var table = group.CopyToDataTable();
                table.TableName = "VariantGroup" + group.Key;
                variants.Tables.Add(table);
            }
            return variants;
        }
    }
}
