<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Vendor.ManageVendors" %>
<div>
    <asp:Button ID="btnAddVendor" runat="server" OnClick="btnAddVendor_Click" />
    <asp:DropDownList ID="ddlSearch" runat="server" /> <asp:TextBox ID="txtSearch" runat="server" />
    <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
    <asp:DropDownList ID="ddlRecords" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRecords_SelectedIndexChanged">
        <asp:ListItem>10</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>50</asp:ListItem></asp:DropDownList>
</div>
<asp:GridView ID="grdVendor" runat="server" AutoGenerateColumns="false" DataKeyNames="VendorID" AllowSorting="true" EnableViewState="false"
    OnRowCreated="grdVendor_RowCreated" OnRowDataBound="grdVendor_RowDataBound" OnRowDeleting="grdVendor_RowDeleting" OnSorting="grdVendor_Sorting">
    <Columns>
        <asp:TemplateField><ItemTemplate><asp:Label ID="lblVendorID" runat="server" Text='<%# Eval("VendorID") %>' Visible="false" />
            <asp:LinkButton ID="lkEdit" runat="server" Text="Edit" OnClick="lkUpdate_Edit" /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="VendorName" HeaderText="Name" SortExpression="VendorName" />
        <asp:BoundField DataField="LastName1" HeaderText="Contact" SortExpression="LastName1" />
        <asp:BoundField DataField="City" HeaderText="City" SortExpression="City" />
        <asp:BoundField DataField="StartDate" HeaderText="Start" SortExpression="StartDate" DataFormatString="{0:d}" />
        <asp:CheckBoxField DataField="Active" HeaderText="Active" />
        <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lkProducts" runat="server" Text="Products" OnClick="lkEditProducts" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lkDelete" runat="server" Text="Delete" CommandName="Delete" /></ItemTemplate></asp:TemplateField>
    </Columns>
</asp:GridView>
<div>
    <asp:LinkButton ID="lbFirst" runat="server" Text="First" OnClick="lbFirst_Click" />
    <asp:LinkButton ID="lbPrev" runat="server" Text="Prev" OnClick="lbPrev_Click" />
    <asp:Label ID="lblResult" runat="server" />
    <asp:LinkButton ID="lbNext" runat="server" Text="Next" OnClick="lbNext_Click" />
    <asp:LinkButton ID="lbLast" runat="server" Text="Last" OnClick="lbLast_Click" />
</div>
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
