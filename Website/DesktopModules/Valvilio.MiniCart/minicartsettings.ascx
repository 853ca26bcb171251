<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MiniCart.MiniCartSettings" %>
<div><label>Shop page</label> <asp:DropDownList ID="ddlBuyNowPage" runat="server" DataTextField="TabName" DataValueField="TabID" /></div>
<div><label>Theme</label> <asp:DropDownList ID="ddlMCTheme" runat="server" /></div>
<div><label>Text colour</label> <asp:TextBox ID="txtMCTextColor" runat="server" /></div>
