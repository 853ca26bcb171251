<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.SalesRep.SalesRepSettings" %>
<div><label>Shop page</label> <asp:DropDownList ID="ddlBuyNowPage" runat="server" DataTextField="TabName" DataValueField="TabID" /></div>
