<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.AddressBook.ManageBuyers" %>
<asp:GridView ID="grdBuyers" runat="server" AutoGenerateColumns="false" DataKeyNames="BuyerID" OnRowDeleting="grdBuyers_RowDeleting">
    <Columns>
        <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" Text="Edit" OnClick="lkEditBuyer" CausesValidation="false" /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="FirstName" HeaderText="First name" />
        <asp:BoundField DataField="LastName" HeaderText="Last name" />
        <asp:BoundField DataField="DNNLogin" HeaderText="Login" />
        <asp:BoundField DataField="CompanyName" HeaderText="Company" />
        <asp:BoundField DataField="Email" HeaderText="E-mail" />
        <asp:BoundField DataField="Phone" HeaderText="Phone" />
        <asp:BoundField DataField="Fax" HeaderText="Fax" />
        <asp:CommandField ShowDeleteButton="true" CausesValidation="false" />
    </Columns>
</asp:GridView>
<asp:HiddenField ID="hdBuyerID" runat="server" />
<table>
    <tr><td><asp:Label ID="lblFname" runat="server" Text="First name" /></td><td><asp:TextBox ID="txtFirstName" runat="server" /></td></tr>
    <tr><td><asp:Label ID="lblLname" runat="server" Text="Last name" /></td><td><asp:TextBox ID="txtLastName" runat="server" /></td></tr>
    <tr><td><asp:Label ID="lblDNNLogin" runat="server" Text="Login" /></td><td><asp:TextBox ID="txtDNNLogin" runat="server" />
        <asp:RequiredFieldValidator ID="rfvDNNLogin" runat="server" ControlToValidate="txtDNNLogin" ErrorMessage="Enter the login." /></td></tr>
    <tr><td><asp:Label ID="lblCompanyName" runat="server" Text="Company" /></td><td><asp:TextBox ID="txtCompanyName" runat="server" /></td></tr>
    <tr><td><asp:Label ID="lblEmail" runat="server" Text="E-mail" /></td><td><asp:TextBox ID="txtEmail" runat="server" />
        <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="\S+@\S+\.\S+" ErrorMessage="Enter an e-mail address." /></td></tr>
    <tr><td><asp:Label ID="lblPhone" runat="server" Text="Phone" /></td><td><asp:TextBox ID="txtPhone" runat="server" />
        <asp:RegularExpressionValidator ID="revtxtPhone" runat="server" ControlToValidate="txtPhone" ValidationExpression="[0-9 ()+./-]+" ErrorMessage="Enter a phone number." /></td></tr>
    <tr><td><asp:Label ID="lblFax" runat="server" Text="Fax" /></td><td><asp:TextBox ID="txtFax" runat="server" /></td></tr>
</table>
<asp:Button ID="btnAddBuyer" runat="server" Text="Add Buyer" OnClick="btnAddBuyer_Click" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" CausesValidation="false" />
<asp:Label ID="lblMessage" runat="server" Visible="false" />
