<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Vendor.ManageBookings" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<table id="ButtonRow" runat="server"><tr><td>
    <asp:Button ID="btnAdminMenu" runat="server" Text="Back" OnClick="btnBack_Click" />
    <asp:Button ID="btnGridBookingNav" runat="server" Text="Bookings" OnClick="btnGridBookingNav_Click" />
</td></tr></table>
<div id="MessageBox" runat="server" visible="false"><asp:Label ID="lblMessage" runat="server" /></div>
<asp:HiddenField ID="hdBookingID" runat="server" />
<asp:MultiView ID="mvMain" runat="server">
<asp:View ID="viewGridBooking" runat="server" OnActivate="viewGridBooking_Activate">
    <h3><asp:Label ID="lblBookingTitle" runat="server" Text="Bookings" /></h3>
    <div id="VendorBox" runat="server">Vendor
        <asp:DropDownList ID="ddlVendor" runat="server" DataTextField="VendorName" DataValueField="VendorID" AutoPostBack="true" OnSelectedIndexChanged="ddlVendor_SelectedIndexChanged" /></div>
    <div id="ProductBox" runat="server">Product
        <asp:DropDownList ID="ddlProduct" runat="server" DataTextField="ProductName" DataValueField="ProductID" AutoPostBack="true" OnSelectedIndexChanged="ddlProduct_SelectedIndexChanged" /></div>
    <div id="GridBookingBox" runat="server">
    <asp:GridView ID="grdBooking" runat="server" AutoGenerateColumns="false" DataKeyNames="VendorBookingID">
        <Columns>
            <asp:TemplateField HeaderText="Start"><ItemTemplate><%# FormatDateTime(Eval("StartDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="End"><ItemTemplate><%# FormatDateTime(Eval("EndDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Reserved"><ItemTemplate><asp:Label ID="lblQtyReserved" runat="server" Text='<%# Eval("BookQtyReserved") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Purchased"><ItemTemplate><asp:Label ID="lblQtyPurchased" runat="server" Text='<%# Eval("BookQtyPurchased") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate>
                <asp:LinkButton ID="lkEditBooking" runat="server" Text="Edit" OnClick="lkEditBooking_Click" />
                <asp:LinkButton ID="lkSelectBooking" runat="server" Text="Purchase" OnClick="lkSelectBooking_Click" />
                <asp:LinkButton ID="lkDeleteBooking" runat="server" Text="Delete" OnClick="lkDeleteBooking_Click" /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    </div>
</asp:View>
<asp:View ID="viewEditBooking" runat="server" OnActivate="viewEditBooking_Activate">
    <h3><asp:Label ID="lblEditorTitle" runat="server" /></h3>
    <table>
        <tr><td><asp:Label ID="lblEditVendor" runat="server" Text="Vendor" /></td><td><asp:Label ID="lblVendor" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEditProduct" runat="server" Text="Product" /></td><td><asp:Label ID="lblProduct" runat="server" /></td></tr>
        <tr><td>Start</td><td><telerik:RadDateTimePicker ID="RadDatePicker1" runat="server" /></td></tr>
        <tr><td>End</td><td><telerik:RadDateTimePicker ID="RadDatePicker2" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblQuantity" runat="server" Text="Quantity" /></td><td><asp:TextBox ID="txtQuantity" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    <asp:Button ID="btnAddBooking" runat="server" OnClick="btnAddBooking_Click" />
</asp:View>
</asp:MultiView>
