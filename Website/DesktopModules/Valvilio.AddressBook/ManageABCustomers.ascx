<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.AddressBook.ManageABCustomers" %>
<div id="ButtonRow" runat="server">
    <asp:Button ID="btnEditCustomerNav" runat="server" Text="Customers" OnClick="btnEditCustomerNav_Click" CausesValidation="false" />
    <asp:Button ID="btnAddCustomerNav" runat="server" Text="Add customer" OnClick="btnAddCustomerNav_Click" CausesValidation="false" />
    <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" CausesValidation="false" />
</div>
<asp:MultiView ID="mvMain" runat="server">
    <asp:View ID="viewEditCustomer" runat="server">
        <asp:Label ID="lblMessage" runat="server" Visible="false" />
        <asp:GridView ID="grdShipTo" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
            OnPageIndexChanging="grdShipTo_PageIndexChanging" OnRowDeleting="grdShipTo_RowDeleting">
            <Columns>
                <asp:TemplateField><ItemTemplate>
                    <asp:Label ID="lblCustomerID" runat="server" Text='<%# Eval("CustomerID") %>' Visible="false" />
                    <asp:LinkButton ID="lnkEdit" runat="server" Text="Edit" OnClick="lkUpdate_Edit" CausesValidation="false" />
                </ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="FirstName" HeaderText="FirstName" />
                <asp:BoundField DataField="LastName" HeaderText="LastName" />
                <asp:BoundField DataField="CompanyName" HeaderText="CompanyName" />
                <asp:BoundField DataField="City" HeaderText="City" />
                <asp:BoundField DataField="DNNLogin" HeaderText="DNNLogin" />
                <asp:BoundField DataField="BuyerRole" HeaderText="BuyerRole" />
                <asp:CommandField ShowDeleteButton="true" CausesValidation="false" />
            </Columns>
        </asp:GridView>
    </asp:View>
    <asp:View ID="viewAddCustomer" runat="server">
        <h3><asp:Label ID="lblEditorTitle" runat="server" Text="Add Customer" /></h3>
        <table>
            <tr><td>Company</td><td><asp:TextBox ID="txtCompanyName" runat="server" /></td></tr>
            <tr><td>First name</td><td><asp:TextBox ID="txtFirstName" runat="server" /></td></tr>
            <tr><td>Last name</td><td><asp:TextBox ID="txtLastName" runat="server" /></td></tr>
            <tr><td>Address</td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
            <tr><td></td><td><asp:TextBox ID="txtAddress2" runat="server" /></td></tr>
            <tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" /></td></tr>
            <tr><td>Country</td><td><asp:DropDownList ID="ddlCountry" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCountry_SelectedIndexChanged" CausesValidation="false" /></td></tr>
            <tr><td>State</td><td><asp:DropDownList ID="ddlState" runat="server" /><asp:TextBox ID="txtState" runat="server" />
                <asp:RequiredFieldValidator ID="rfvState" runat="server" ControlToValidate="ddlState" InitialValue="0" ErrorMessage="Choose the state." /></td></tr>
            <tr><td>Zip</td><td><asp:TextBox ID="txtZip" runat="server" />
                <asp:RequiredFieldValidator ID="rfvZip" runat="server" ControlToValidate="txtZip" ErrorMessage="Enter the zip code." /></td></tr>
            <tr><td>Phone</td><td><asp:TextBox ID="txtPriPhone" runat="server" /></td></tr>
            <tr><td>Second phone</td><td><asp:TextBox ID="txtSecPhone" runat="server" /></td></tr>
            <tr><td>E-mail</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
            <tr><td>Login</td><td><asp:TextBox ID="txtDNNLogin" runat="server" /></td></tr>
            <tr id="trPassword" runat="server"><td>Password</td><td><asp:TextBox ID="txtNewPassword" runat="server" TextMode="Password" /></td></tr>
            <tr id="trConfirmPassword" runat="server"><td>Confirm password</td><td><asp:TextBox ID="txtConfirmPassword" runat="server" TextMode="Password" />
                <asp:CompareValidator ID="cvPassword" runat="server" ControlToValidate="txtConfirmPassword" ControlToCompare="txtNewPassword" ErrorMessage="The passwords differ." /></td></tr>
            <tr><td>Buyer role</td><td><asp:DropDownList ID="ddlBuyerRole" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btnAddShipTo" runat="server" OnClick="btnAddShipTo_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
        <asp:Label ID="lblMsg" runat="server" />
    </asp:View>
</asp:MultiView>
