using System;
using System.Data;
using System.Linq;
using System.Web;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>The store's discounts: quantity breaks of a product, of a category and of a price class (in percent
    /// off, tables QtyDiscounts, CategoryQtyDiscounts, PriceClassDiscounts), and a percent off for members of a role
    /// (ProductRoleDiscount).</summary>
    public class MyQtyDiscount
    {
        static decimal Discounted(decimal price, object percent)
        {
            return percent is decimal ? Math.Round(price * (100 - (decimal)percent) / 100, 2) : price;
        }

        /// <summary>The unit price for that quantity of the product.</summary>
        public decimal GetProductQtyDiscount(int productId, decimal quantity, decimal price)
        {
            return Discounted(price, Data.Scalar("SELECT max(Discount) FROM QtyDiscounts WHERE ProductID = @p0 AND @p1 BETWEEN QtyFrom AND QtyTo",
                productId, quantity));
        }

        /// <summary>The cart with the lines of the product's category priced by the category's quantity in it.</summary>
        public DataTable GetCategoryQtyDiscount(int productId, decimal quantity, decimal price, DataTable cart)
        {
            var products = new ProductsController();
            int categoryId = products.GetProducts(productId).CategoryID;
            var lines = cart.Select().Where(r => products.GetProducts((int)r["ProductID"]).CategoryID == categoryId).ToList();
            object percent = Data.Scalar("SELECT max(Discount) FROM CategoryQtyDiscounts WHERE CategoryID = @p0 AND @p1 BETWEEN QtyFrom AND QtyTo",
                categoryId, lines.Sum(r => (decimal)r["Quantity"]));
            foreach (DataRow line in lines)
                line["UnitCost"] = Discounted(ListPrice(products, line), percent);
            return cart;
        }

        /// <summary>The cart with each line priced by its price class's quantity in it.</summary>
        public DataTable GetPriceClassDiscount(DataTable cart)
        {
            var products = new ProductsController();
            foreach (var priceClass in cart.Select().Where(r => !string.IsNullOrEmpty(r["PriceClass"] as string)).GroupBy(r => (string)r["PriceClass"]))
            {
                object percent = Data.Scalar("SELECT max(Discount) FROM PriceClassDiscounts WHERE PriceClass = @p0 AND @p1 BETWEEN QtyFrom AND QtyTo",
                    priceClass.Key, priceClass.Sum(r => (decimal)r["Quantity"]));
                foreach (DataRow line in priceClass)
                    line["UnitCost"] = Discounted(ListPrice(products, line), percent);
            }
            return cart;
        }

        /// <summary>The price of a cart line before discounts: the product's with its options'.</summary>
        static decimal ListPrice(ProductsController products, DataRow line)
        {
            return products.GetProducts((int)line["ProductID"]).UnitCost + (line["VariantCost"] as decimal? ?? 0);
        }

        /// <summary>The price less the largest percent off the product for a role of the signed-in user.</summary>
        public decimal GetProductDiscountPercentByRole(int productId, decimal price)
        {
            return Discounted(price, Data.Scalar("SELECT max(d.Percent) FROM ProductRoleDiscount d JOIN Roles r ON r.RoleName = d.RoleName JOIN UserRoles ur " +
                "ON ur.RoleID = r.RoleID JOIN Users u ON u.UserID = ur.UserID WHERE d.ProductID = @p0 AND lower(u.Username) = lower(@p1) " +
                "AND (ur.ExpiryDate IS NULL OR ur.ExpiryDate > now())", productId, HttpContext.Current.User.Identity.Name));
        }

        /// <summary>The price of a variant matrix cell less the signed-in user's percent off the product.</summary>
        public decimal GetProductDiscountPercentByRoleMatrix(int productId, decimal price)
        {
            return GetProductDiscountPercentByRole(productId, price);
        }
    }
}
