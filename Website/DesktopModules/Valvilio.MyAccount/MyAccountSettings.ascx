<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MyAccount.MyAccountSettings" %>
<%@ Register TagPrefix="dnn" Namespace="DotNetNuke.UI.UserControls" Assembly="DotNetNuke" %>
<div><label>Shop page</label> <asp:DropDownList ID="ddlBuyNowPage" runat="server" DataTextField="TabName" DataValueField="TabID" /></div>
<div><label>Theme</label> <asp:DropDownList ID="ddlTheme" runat="server" /></div>
<div><dnn:LabelControl ID="lblCustomLoginPage" runat="server" Text="Sign-in address" /> <asp:TextBox ID="txtCustomLoginURL" runat="server" /></div>
<div><asp:CheckBox ID="chkShowPayNow" runat="server" Text="Offer to pay orders to be paid later" /></div>
<div><asp:CheckBox ID="chkShowWSField" runat="server" Text="Show the web service data of order lines" /></div>
<div><asp:CheckBox ID="chkHideShipTo" runat="server" Text="Hide the ship-to columns" /></div>
<div><asp:CheckBox ID="chkHideDownloadLink" runat="server" Text="Hide download links" /></div>
<div><asp:CheckBox ID="chkHideInvoiceLink" runat="server" Text="Hide the invoice link" /></div>
