using System;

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
    }
}
