<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.BuyNow.ManageSalesRep" %>
<div id="ButtonRow" runat="server">
    <asp:Button ID="btnAdminMenu" runat="server" Text="Store Admin" OnClick="btnAdminMenu_Click" />
    <asp:Button ID="btnSalesOrganization" runat="server" Text="Sales Reps" OnClick="btnSalesOrganization_Click" />
    <asp:Button ID="btnCommissions" runat="server" Text="Commissions" OnClick="btnCommissions_Click" />
</div>
<asp:MultiView ID="mvMain" runat="server">
<asp:View ID="viewSalesOrganization" runat="server">
    <asp:GridView ID="grdSalesRep" runat="server" AutoGenerateColumns="false" DataKeyNames="SalesRepID" OnRowDeleting="grdSalesRep_RowDeleting">
        <Columns>
            <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" Text="Edit" OnClick="lkEditSalesRep" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="OrgName" HeaderText="Organization" />
            <asp:BoundField DataField="FirstName" HeaderText="First name" />
            <asp:BoundField DataField="LastName" HeaderText="Last name" />
            <asp:BoundField DataField="City" HeaderText="City" />
            <asp:BoundField DataField="Email" HeaderText="E-mail" />
            <asp:BoundField DataField="IDNumber" HeaderText="ID number" />
            <asp:CommandField ShowDeleteButton="true" />
        </Columns>
    </asp:GridView>
    <asp:HiddenField ID="hdSalesRepID" runat="server" />
    <table>
        <tr><td>Organization</td><td><asp:TextBox ID="txtOrgName" runat="server" /></td></tr>
        <tr><td>First name</td><td><asp:TextBox ID="txtFirstName" runat="server" /></td></tr>
        <tr><td>Last name</td><td><asp:TextBox ID="txtLastName" runat="server" /></td></tr>
        <tr><td>Address</td><td><asp:TextBox ID="txtAddress1" runat="server" /><br /><asp:TextBox ID="txtAddress2" runat="server" /></td></tr>
        <tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" /></td></tr>
        <tr><td>Country</td><td><asp:DropDownList ID="ddlCountry" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCountry_SelectedIndexChanged" /></td></tr>
        <tr><td>State</td><td><asp:DropDownList ID="ddlState" runat="server" /><asp:TextBox ID="txtState" runat="server" /></td></tr>
        <tr><td>Zip</td><td><asp:TextBox ID="txtZip" runat="server" /></td></tr>
        <tr><td>E-mail</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
        <tr><td>Phone</td><td><asp:TextBox ID="txtPhone" runat="server" /></td></tr>
        <tr><td>Fax</td><td><asp:TextBox ID="txtFax" runat="server" /></td></tr>
        <tr><td>ID number</td><td><asp:TextBox ID="txtIDNumber" runat="server" /></td></tr>
        <tr><td>Notes</td><td><asp:TextBox ID="txtNotes" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    <asp:Button ID="btnAddSalesRep" runat="server" Text="Add Sales Rep" OnClick="btnAddSalesRep_Click" />
    <asp:Label ID="lblMessage" runat="server" Visible="false" />
</asp:View>
<asp:View ID="viewCommissions" runat="server">
    <asp:GridView ID="grdCommission" runat="server" AutoGenerateColumns="false" DataKeyNames="RepCommissionID" OnRowDeleting="grdCommission_RowDeleting">
        <Columns>
            <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" Text="Edit" OnClick="lkEditCommission" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="OrgName" HeaderText="Sales rep" />
            <asp:BoundField DataField="QtyFrom" HeaderText="Quantity from" />
            <asp:BoundField DataField="QtyTo" HeaderText="Quantity to" />
            <asp:BoundField DataField="CommissionPercent" HeaderText="Commission %" />
            <asp:CommandField ShowDeleteButton="true" />
        </Columns>
    </asp:GridView>
    <asp:HiddenField ID="hdRepCommissionID" runat="server" />
    <table>
        <tr><td>Sales rep</td><td><asp:DropDownList ID="ddlSalesRep" runat="server" /></td></tr>
        <tr><td>Quantity from</td><td><asp:TextBox ID="txtQtyFrom" runat="server" /></td></tr>
        <tr><td>Quantity to</td><td><asp:TextBox ID="txtQtyTo" runat="server" /></td></tr>
        <tr><td>Commission %</td><td><asp:TextBox ID="txtCommissionPercent" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnAddCommission" runat="server" Text="Add Sales Rep Commission" OnClick="btnAddCommission_Click" />
    <asp:Label ID="lblMsg2" runat="server" Visible="false" />
</asp:View>
</asp:MultiView>
