<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Vendor.VendorProducts" %>
<table id="ButtonRow" runat="server"><tr><td>
    <asp:Button ID="btnAdminMenu" runat="server" Text="Back" OnClick="btnBack_Click" CausesValidation="false" />
    <asp:Button ID="btnEditProductNav" runat="server" Text="Products" OnClick="btnEditProductNav_Click" CausesValidation="false" />
    <asp:Button ID="btnAddProductNav" runat="server" Text="Add Product" OnClick="btnAddProductNav_Click" CausesValidation="false" />
</td></tr></table>
<asp:Label ID="lblMessage" runat="server" />
<asp:HiddenField ID="hdProductID" runat="server" />
<asp:MultiView ID="mvMain" runat="server">
<asp:View ID="viewEditProduct" runat="server">
    <asp:Label ID="Label1" runat="server" Text="Products of" /> <asp:Label ID="lblVendorName" runat="server" />
    <asp:Label ID="lblVendorLabel" runat="server" Text="Vendor" />
    <asp:DropDownList ID="ddlVendor" runat="server" DataTextField="VendorName" DataValueField="VendorID" AutoPostBack="true" OnSelectedIndexChanged="ddlVendor_SelectedIndexChanged" />
    <asp:GridView ID="grdVendorProduct" runat="server" AutoGenerateColumns="false" DataKeyNames="VendorProductID"
        OnRowDataBound="grdVendorProduct_RowDataBound" OnRowDeleting="grdVendorProduct_RowDeleting">
        <Columns>
            <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lkEdit" runat="server" Text="Edit" OnClick="lkUpdateProduct_Edit" CausesValidation="false" />
                <asp:Label ID="lblVendorProductID" runat="server" Text='<%# Eval("VendorProductID") %>' Visible="false" />
                <asp:Label ID="lblVendorID" runat="server" Text='<%# Eval("VendorID") %>' Visible="false" />
                <asp:Label ID="lblProductID" runat="server" Text='<%# Eval("ProductID") %>' Visible="false" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="VendorName" HeaderText="Vendor Name" />
            <asp:BoundField DataField="ProductName" HeaderText="Product" />
            <asp:BoundField DataField="AdjustedNotes" HeaderText="Adjusted notes" Visible="false" />
            <asp:TemplateField HeaderText="Limit"><ItemTemplate><asp:Label ID="lblQtyLimit" runat="server" Text='<%# Eval("QtyLimit") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Ordered"><ItemTemplate><asp:Label ID="lblQtyCount" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Purchased"><ItemTemplate><asp:Label ID="lblQtyPurchased" runat="server" Text='<%# Eval("QtyPurchased") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Refunded"><ItemTemplate><asp:Label ID="lblQtyRefunded" runat="server" Text='<%# Eval("QtyRefunded") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Remaining"><ItemTemplate><asp:Label ID="lblQtyRemaining" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:CommandField ShowDeleteButton="true" CausesValidation="false" />
        </Columns>
    </asp:GridView>
</asp:View>
<asp:View ID="viewAddProduct" runat="server">
    <h3><asp:Label ID="lblEditorTitle" runat="server" Text="Add Product" /></h3>
    <table>
        <tr><td>Vendor</td><td><asp:DropDownList ID="ddlVendor1" runat="server" DataTextField="VendorName" DataValueField="VendorID" /></td></tr>
        <tr><td>Product</td><td><asp:Label ID="lblProductName" runat="server" Visible="false" />
            <asp:DropDownList ID="ddlProduct" runat="server" DataTextField="ModelName" DataValueField="ProductID" /></td></tr>
        <tr><td>Quantity limit</td><td><asp:TextBox ID="txtQtyLimit" runat="server" />
            <asp:CompareValidator ID="CVQtyLimit" runat="server" ControlToValidate="txtQtyLimit" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a whole number." /></td></tr>
        <tr><td>Quantity purchased</td><td><asp:TextBox ID="txtQtyPurchased" runat="server" />
            <asp:CompareValidator ID="cvQtyPurchased" runat="server" ControlToValidate="txtQtyPurchased" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a whole number." /></td></tr>
        <tr><td>Quantity refunded</td><td><asp:TextBox ID="txtQtyRefunded" runat="server" />
            <asp:CompareValidator ID="cvQtyRefunded" runat="server" ControlToValidate="txtQtyRefunded" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a whole number." /></td></tr>
        <tr><td>Quantity returned</td><td><asp:TextBox ID="txtQtyReturned" runat="server" />
            <asp:CompareValidator ID="cvQtyReturned" runat="server" ControlToValidate="txtQtyReturned" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a whole number." /></td></tr>
        <tr><td><asp:Label ID="lblReturnDate" runat="server" Text="Return date" /></td><td><asp:TextBox ID="txtReturnDate" runat="server" />
            <asp:Image ID="calendar" runat="server" ImageUrl="~/DesktopModules/Valvilio.BuyNow/images/calendar.png" AlternateText="Choose the date" /></td></tr>
        <tr><td><asp:Label ID="lblReturnShipper" runat="server" Text="Return shipper" /></td><td><asp:TextBox ID="txtReturnShipper" runat="server" /></td></tr>
        <tr><td>Return notes</td><td><asp:TextBox ID="txtReturnNotes" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td>Adjusted notes</td><td><asp:TextBox ID="txtAdjustedNotes" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td>Comments</td><td><asp:TextBox ID="txtComments" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
    <asp:Button ID="btnAddProduct" runat="server" Text="Add Product" OnClick="btnAddProduct_Click" />
</asp:View>
</asp:MultiView>
