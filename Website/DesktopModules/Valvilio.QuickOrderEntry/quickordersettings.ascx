<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.QuickOrderEntry.QuickOrderSettings" %>
<div><label>Shop page</label> <asp:DropDownList ID="ddlBuyNowPage" runat="server" DataTextField="TabName" DataValueField="TabID" /></div>
<div><asp:CheckBox ID="chkShowQOEPrice" runat="server" Text="Show the price" /></div>
<div><asp:CheckBox ID="chkShowQOETotal" runat="server" Text="Show the total" /></div>
