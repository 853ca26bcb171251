<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.AddressBook.AddressBook" %>
<asp:HiddenField ID="hdBuyNowTabID" runat="server" />
<asp:HiddenField ID="hdBuyNowTabModuleID" runat="server" />
<div id="divAdminMenu" runat="server" visible="false">
    <asp:ImageButton ID="IbManageABCustomers" runat="server" AlternateText="Manage customers" OnClick="IbManageABCustomers_Click" />
    <asp:ImageButton ID="IbManageBuyers" runat="server" AlternateText="Manage buyers" OnClick="IbManageBuyers_Click" />
    <asp:ImageButton ID="IbABSettings" runat="server" AlternateText="Settings" OnClick="IbABSettings_Click" />
</div>
<asp:Label ID="lblCustomerLabel" runat="server" Text="Order for" />
<asp:DropDownList ID="ddlCustomer" runat="server" />
<asp:LinkButton ID="IbSelect" runat="server" Text="Select" OnClick="IbSelect_Click" />
<asp:Label ID="lblMessage" runat="server" Visible="false" />
