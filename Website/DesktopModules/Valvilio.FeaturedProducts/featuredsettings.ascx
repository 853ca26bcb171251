<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.FeaturedProducts.FeaturedSettings" %>
<div><label>Shop page</label> <asp:DropDownList ID="ddlBuyNowPage" runat="server" DataTextField="TabName" DataValueField="TabID" /></div>
<div><label>Product detail page</label> <asp:DropDownList ID="ddlProductDetailPage" runat="server" DataTextField="TabName" DataValueField="TabID" /></div>
<div><label>Products</label>
<asp:RadioButtonList ID="rblQueryType" runat="server">
    <asp:ListItem Value="FeaturedProducts" Selected="True">Featured products</asp:ListItem>
    <asp:ListItem Value="TopSellingProducts">Top selling products</asp:ListItem>
    <asp:ListItem Value="NewReleases">New releases</asp:ListItem>
    <asp:ListItem Value="RelatedProducts">Products related to the product in view</asp:ListItem>
</asp:RadioButtonList></div>
<div><label>Theme</label> <asp:DropDownList ID="ddlFPTheme" runat="server" /></div>
<div><label>Columns</label>
<asp:DropDownList ID="ddlProductCatalogColumns" runat="server">
    <asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem>
</asp:DropDownList></div>
<div><asp:CheckBox ID="chkMiniCart" runat="server" Text="Update the mini cart on the page instead of opening the cart" /></div>
<div><asp:CheckBox ID="chkShowProductSKU" runat="server" Text="Show the SKU" /></div>
<div><asp:CheckBox ID="chkQuantityOnHand" runat="server" Text="Show the quantity on hand" /></div>
<div><asp:CheckBox ID="chkShowRating" runat="server" Text="Show the rating" /></div>
<div><asp:CheckBox ID="chkShowSalePrices" runat="server" Text="Show sale prices" /></div>
<div><asp:CheckBox ID="chkHidePrice" runat="server" Text="Hide the price" /></div>
<div><asp:CheckBox ID="chkHideQuantity" runat="server" Text="Hide the quantity" /></div>
<div><asp:CheckBox ID="chkHideAddToCart" runat="server" Text="Hide add to cart" /></div>
