<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.FeaturedProducts.FeaturedProducts" %>
<%@ Register TagPrefix="ajaxToolkit" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>
<asp:HiddenField ID="hdBuyNowTabID" runat="server" />
<asp:Label ID="lblMsg" runat="server" />
<asp:DataList ID="dtFeaturedProducts" runat="server" EnableViewState="false" RepeatDirection="Horizontal"
    OnItemCreated="dtFeaturedProducts_ItemCreated" OnItemDataBound="dtFeaturedProducts_ItemDataBound">
    <ItemTemplate>
        <asp:HiddenField ID="hndProductID" runat="server" Value='<%# Eval("ProductID") %>' />
        <asp:HiddenField ID="hndSEOURL" runat="server" Value='<%# Eval("SEOURL") %>' />
        <asp:HiddenField ID="hndMinOrderQty" runat="server" Value='<%# Eval("MinOrderQty") %>' />
        <asp:HiddenField ID="hndMaxOrderQty" runat="server" Value='<%# Eval("MaxOrderQty") %>' />
        <div><a id="lnkImage" runat="server"><img id="img" runat="server" alt="" /></a></div>
        <div><asp:HyperLink ID="hylink2" runat="server" Text='<%# Eval("ModelName") %>' /></div>
        <div><asp:Label ID="lblProductSKULabel" runat="server" Text="SKU:" Visible="false" />
            <asp:Label ID="lblProductSKU" runat="server" Text='<%# Eval("ModelNumber") %>' Visible="false" /></div>
        <div><asp:Label ID="lblPrice2" runat="server" />
            <asp:Label ID="lblSalePrice2" runat="server" Visible="false" />
            <asp:Label ID="lblPriceLabel2" runat="server" Visible="false" />
            <asp:Label ID="lblEUVATIncPrice2" runat="server" Visible="false" />
            <asp:TextBox ID="txtPrice2" runat="server" Visible="false" />
            <asp:TextBox ID="txtPrice" runat="server" Visible="false" /></div>
        <div><asp:Label ID="lblMemberPriceLabel" runat="server" Text="Member price:" Visible="false" />
            <asp:Label ID="lblMemberPrice" runat="server" Visible="false" /></div>
        <ajaxToolkit:Rating ID="Gauge2" runat="server" Visible="false" ReadOnly="true" />
        <div><asp:Label ID="lblQty" runat="server" Text="Quantity" Visible="false" />
            <asp:TextBox ID="txtQuantity" runat="server" Text="1" Columns="3" Visible="false" /></div>
        <div><span id="ibAddToCart2Container" runat="server"><asp:LinkButton ID="btnAddBasket" runat="server" Text="Add to cart" OnClick="btnAddBasket_Click" /></span>
            <span id="ibSelect2Container" runat="server" visible="false"><asp:LinkButton ID="btnSelect" runat="server" Text="Select" OnClick="btnSelect_Click" /></span>
            <asp:LinkButton ID="btnProductLink" runat="server" Text="Details" OnClick="btnProductLink_Click" /></div>
    </ItemTemplate>
</asp:DataList>
