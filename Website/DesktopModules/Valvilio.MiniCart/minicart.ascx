<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MiniCart.MiniCart" %>
<div id="miniCartDiv" runat="server" class="miniCart">
    <asp:Label ID="lblQty" runat="server" Text="0" /> items,
    <asp:Label ID="lblTotalLabel" runat="server" Text="total" /> <asp:Label ID="lblTotal" runat="server" />
    <asp:Label ID="lblTotalEUVATInc" runat="server" Visible="false" />
    <asp:LinkButton ID="IbCheckout" runat="server" Text="Checkout" OnClick="IbCheckout_Click" />
</div>
