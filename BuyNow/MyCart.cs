/*
 * Builds and keeps the shopper's cart. MakeCart and MakeCartAttributes put empty typed tables in
 * the session. AddToCart merges a product into the cart table and then calls SaveToCartTable,
 * which writes the whole table as XML to the Carts row keyed by the cart cookie. MakeCart must run
 * before AddToCart in a session, because AddToCart reads the table straight from the session and
 * never creates it.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>The shopper's cart: a table in Session["_ProductList"], kept in the table Carts between visits.</summary>
    public class MyCart
    {
        /// <summary>An empty cart in Session["_ProductList"].</summary>
        public void MakeCart()
        {
            var cart = new DataTable("ProductList");
            foreach (string column in new[] { "ProductID:int", "Quantity:decimal", "UnitCost:decimal", "Manufacturer", "ModelName", "ProductName",
                "ProductSKU", "MemberPrice:decimal", "QuantityOnHand:int", "Weight:decimal", "IsRequired:bool", "BundleID:int", "MasterBundleID:int",
                "Recurring:bool", "AddDnnRole", "RoleExpireDays", "RemoveDnnRole", "RequireLogin:bool", "UsePriPriceWght:bool", "TaxExempt:bool",
                "ShipCodes", "ShipText", "ShipCost:decimal", "PriceClass", "VariantCost:decimal", "ExcludeVariantRecur:bool", "ImageName", "TaxRate:decimal" })
            {
                string[] nameAndType = column.Split(':');
                // Each spec is "Name" or "Name:type": no type gives string, "int" and "bool" map
                // directly, and any other type text gives decimal, so "Quantity:decimal" is
                // decimal and "Manufacturer" is string.
                cart.Columns.Add(nameAndType[0], nameAndType.Length == 1 ? typeof(string)
                    : nameAndType[1] == "int" ? typeof(int) : nameAndType[1] == "bool" ? typeof(bool) : typeof(decimal));
            }
            // Replaces any cart already in the session, so calling it again empties the cart.
            HttpContext.Current.Session["_ProductList"] = cart;
        }

        /// <summary>An empty table of the values shoppers upload for products' options, in Session["_CartAttributes"].</summary>
        public void MakeCartAttributes()
        {
            var attributes = new DataTable("CartAttributes");
            attributes.Columns.Add("ProductID", typeof(int));
            attributes.Columns.Add("Name");
            attributes.Columns.Add("Value");
            HttpContext.Current.Session["_CartAttributes"] = attributes;
        }

        /// <summary>Adds the quantity of the product, under the name, to the line of that product and name in
        /// Session["_ProductList"] (a new line with the product's details when there is none), and keeps the cart.</summary>
        public void AddToCart(int productId, decimal quantity, decimal unitCost, decimal weight, bool isBundle, int bundleId, string sku, string productName)
        {
            var cart = (DataTable)HttpContext.Current.Session["_ProductList"];
            // A line is keyed by product ID and name together, so the same product added under two
            // names makes two lines; the casts assume both columns are set, which AddToCart always
            // does for its own lines.
            DataRow line = cart.Select().FirstOrDefault(r => (int)r["ProductID"] == productId && (string)r["ProductName"] == productName);
            if (line == null)
            {
                // The new line first takes every product property whose name matches a column
                // exactly, with null stored as DBNull; the assignments below then override the
                // cart-specific columns.
                ProductsInfo product = new ProductsController().GetProducts(productId);
                line = cart.Rows.Add();
                foreach (DataColumn column in cart.Columns)
                {
                    var property = typeof(ProductsInfo).GetProperty(column.ColumnName);
                    if (property != null)
                        line[column] = property.GetValue(product) ?? DBNull.Value;
                }
                line["ProductID"] = productId;
                // Starting at zero lets new and existing lines share the addition below: adding 2
                // and then 3 leaves Quantity 5, while UnitCost and Weight stay those of the first
                // add.
                line["Quantity"] = 0m;
                line["UnitCost"] = unitCost;
                line["Weight"] = weight;
                line["BundleID"] = isBundle ? bundleId : 0;
                // An empty or null sku falls back to the product's ModelNumber.
                line["ProductSKU"] = string.IsNullOrEmpty(sku) ? product.ModelNumber : sku;
                line["ProductName"] = productName;
                line["IsRequired"] = false;
                line["VariantCost"] = 0m;
                line["ImageName"] = product.ThumbnailImage;
            }
            line["Quantity"] = (decimal)line["Quantity"] + quantity;
            SaveToCartTable(cart);
        }

        /// <summary>Keeps the cart, under the shopper's cart cookie, for Session["CookieTimeOut"] minutes (60 when unset).</summary>
        public void SaveToCartTable(DataTable productList)
        {
            var context = HttpContext.Current;
            // An existing cart cookie keeps its ID; otherwise a new 32-hex-digit GUID becomes the
            // cart's key.
            var cookie = context.Request.Cookies["ValvilioCart"] ?? new HttpCookie("ValvilioCart", Guid.NewGuid().ToString("N"));
            // CookieTimeOut may be a number or numeric text; a missing value gives 60 minutes, and
            // each save pushes the expiry forward again.
            int minutes = Convert.ToInt32(context.Session["CookieTimeOut"] ?? 60);
            cookie.Expires = DateTime.Now.AddMinutes(minutes);
            context.Response.Cookies.Set(cookie);
            var items = new StringWriter();
            // Writing the schema together with the rows keeps the column types, so the XML can be
            // read back into an equal table.
            productList.WriteXml(items, XmlWriteMode.WriteSchema);
            // PostgreSQL's ON CONFLICT needs a unique constraint on CartID; with it in place,
            // saving the same cookie again replaces Items and Expires instead of adding a row.
            Data.Execute("INSERT INTO Carts (CartID, Items, Expires) VALUES (@p0, @p1, @p2) ON CONFLICT (CartID) DO UPDATE SET Items = EXCLUDED.Items, " +
                "Expires = EXCLUDED.Expires", cookie.Value, items.ToString(), cookie.Expires);
        }
    }
}
