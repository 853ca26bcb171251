<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Vendor.VendorMenu" %>
<asp:HiddenField ID="hdVendorStoreType" runat="server" />
<h2><asp:Label ID="lblMenuTitle" runat="server" /></h2>
<table id="tbMain1" runat="server">
    <tr id="trMessage" runat="server" visible="false"><td colspan="4"><asp:Label ID="lblMessage" runat="server" /></td></tr>
    <tr>
        <td><asp:ImageButton ID="IbManageVendors" runat="server" ImageUrl="~/DesktopModules/Valvilio.Vendor/images/menu.png" AlternateText="Manage" OnClick="IbManageVendors_Click" />
            <asp:LinkButton ID="lbManageVendorButton" runat="server" OnClick="lbManageVendorButton_Click" /></td>
        <td><asp:ImageButton ID="IbManageProducts" runat="server" ImageUrl="~/DesktopModules/Valvilio.Vendor/images/menu.png" AlternateText="Products" OnClick="IbManageProducts_Click" />
            <asp:LinkButton ID="lbManageProducts" runat="server" Text="Manage Products" OnClick="lbManageProducts_Click" /></td>
        <td><asp:ImageButton ID="IbBooking" runat="server" ImageUrl="~/DesktopModules/Valvilio.Vendor/images/menu.png" AlternateText="Bookings" OnClick="IbManageBookings_Click" />
            <asp:LinkButton ID="lbBookingButton" runat="server" OnClick="lbManageBookings_Click" /></td>
        <td><asp:ImageButton ID="IbExit" runat="server" ImageUrl="~/DesktopModules/Valvilio.Vendor/images/menu.png" AlternateText="Exit" OnClick="IbExit_Click" />
            <asp:LinkButton ID="lbExit" runat="server" Text="Exit" OnClick="lbExit_Click" /></td>
    </tr>
</table>
