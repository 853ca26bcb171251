<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.ProductDetail.ProductDetailSettings" %>
<div><label>Shop page</label> <asp:DropDownList ID="ddlBuyNowPage" runat="server" DataTextField="TabName" DataValueField="TabID" /></div>
<div><label>Articles page</label> <asp:DropDownList ID="ddlDigArticlePage" runat="server" DataTextField="TabName" DataValueField="TabID" /></div>
<div><label>Theme</label> <asp:DropDownList ID="ddlPDTheme" runat="server" /></div>
<div><asp:CheckBox ID="chkShowPDSKU" runat="server" Text="Show the SKU" /></div>
<div><asp:CheckBox ID="chkShowPDSummary" runat="server" Text="Show the summary" /></div>
<div><asp:CheckBox ID="chkShowPDSoldOut" runat="server" Text="Show sold out" /></div>
<div><asp:CheckBox ID="chkShowPDRating" runat="server" Text="Show the rating" /></div>
<div><asp:CheckBox ID="chkShowAddToWishlistBtn" runat="server" Text="Show the wish list button" /></div>
<div><asp:CheckBox ID="chkHidePrice" runat="server" Text="Hide the price" /></div>
<div><asp:CheckBox ID="chkHideQuantity" runat="server" Text="Hide the quantity" /></div>
<div><asp:CheckBox ID="chkHideAddToCart" runat="server" Text="Hide the cart button" /></div>
<div><asp:CheckBox ID="chkAddCartRequiresLogin" runat="server" Text="Adding to the cart requires signing in" /></div>
<div><asp:CheckBox ID="chkUserEnteredAmount" runat="server" Text="The shopper enters the amount" /></div>
<div><asp:CheckBox ID="chkShowShareBarPD" runat="server" Text="Show the share bar" /></div>
<div><asp:CheckBox ID="chkShowProductNameTopPD" runat="server" Text="Show the name at the top" /></div>
<div><asp:CheckBox ID="chkShowAddToCartTopPD" runat="server" Text="Show the cart button at the top" /></div>
<div><label>Tab width</label> <asp:TextBox ID="txtTabWidth" runat="server" />
    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtTabWidth" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a whole number." /></div>
<div><label>Tab height</label> <asp:TextBox ID="txtTabHeight" runat="server" />
    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtTabHeight" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a whole number." /></div>
<div><asp:CheckBox ID="chkShowReviews" runat="server" Text="Show reviews" /></div>
<div><asp:CheckBox ID="chkShowVideoTab" runat="server" Text="Show the videos tab" /></div>
<div><asp:CheckBox ID="chkShowArticleTab" runat="server" Text="Show the articles tab" /></div>
<div><asp:CheckBox ID="chkHideTabs" runat="server" Text="Hide the tabs" /></div>
<div><asp:CheckBox ID="chkShowRelatedProductSku" runat="server" Text="Show the SKU of related products" /></div>
<div><asp:CheckBox ID="chkShowRelatedProductDesc" runat="server" Text="Show the description of related products" /></div>
<div><label>Mini cart</label> <asp:RadioButtonList ID="rblPDMiniCart" runat="server" RepeatDirection="Horizontal">
    <asp:ListItem Value="NoMiniCart" Text="None" Selected="True" />
    <asp:ListItem Value="ShowBuiltinMiniCart" Text="Built in" />
    <asp:ListItem Value="UseMiniCartModule" Text="The MiniCart module" />
</asp:RadioButtonList></div>
<div><label>Image gallery</label> <asp:RadioButtonList ID="rblImageGallery" runat="server" RepeatDirection="Horizontal">
    <asp:ListItem Value="NoGallery" Text="None" Selected="True" />
    <asp:ListItem Value="Zoom" Text="Zoom" />
    <asp:ListItem Value="LightBox" Text="Light box" />
</asp:RadioButtonList></div>
<div><asp:CheckBox ID="chkShowPDLB" runat="server" Text="Show the list box" /> <asp:TextBox ID="txtPDLBLabel" runat="server" /> <asp:TextBox ID="txtPDLBText" runat="server" TextMode="MultiLine" /></div>
<div><asp:CheckBox ID="chkShowPDTB" runat="server" Text="Show the text box" /> <asp:TextBox ID="txtPDTBLabel" runat="server" />
    <asp:CheckBox ID="chkPDTBRequired" runat="server" Text="Required" /></div>
<div><asp:CheckBox ID="chkShowDiscountsInTab" runat="server" Text="Show quantity discounts in a tab" /></div>
<div><asp:CheckBox ID="chkShowDiscounts" runat="server" Text="Show quantity discounts under the price" /></div>
<div><asp:CheckBox ID="chkEnablePopup" runat="server" Text="Matrix: choose the quantity in a popup" /></div>
<div><asp:CheckBox ID="chkShowQOHMatrix" runat="server" Text="Matrix: show the quantity on hand" /></div>
<div><asp:CheckBox ID="chkHideSkuMatrix" runat="server" Text="Matrix: hide the SKU" /></div>
<div><asp:CheckBox ID="chkHideAddToCartMatrix" runat="server" Text="Matrix: hide the cart button" /></div>
<div><label>Order as before</label> <asp:RadioButtonList ID="rblOrderAsIs" runat="server" RepeatDirection="Horizontal">
    <asp:ListItem Value="NoOrderAsIs" Text="No" Selected="True" />
    <asp:ListItem Value="ShowOrderAsIsAll" Text="All products" />
    <asp:ListItem Value="ShowOrderAsIsByProduct" Text="Products that allow it" />
</asp:RadioButtonList></div>
<div><label>Icon height</label> <asp:TextBox ID="txtIconHeight" runat="server" /></div>
<div><asp:CheckBox ID="chkAutoPopulateEventDate" runat="server" Text="Fill in the event's dates" /></div>
