<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Search.SearchSettings" %>
<div><label>Shop page</label> <asp:DropDownList ID="ddlBuyNowPage" runat="server" DataTextField="TabName" DataValueField="TabID" /></div>
<div><label>Theme</label> <asp:DropDownList ID="ddlSearchTheme" runat="server" /></div>
<div><label>Layout</label>
<asp:RadioButtonList ID="rblSearchLayout" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rblSearchLayout_SelectedIndexChanged">
    <asp:ListItem Value="SingleRow" Selected="True">Single row</asp:ListItem>
    <asp:ListItem Value="MultiRow">Multi row</asp:ListItem>
</asp:RadioButtonList></div>
<asp:Panel ID="pnlMultiRowLayout" runat="server">
    <div><asp:CheckBox ID="chkShowDD1" runat="server" Text="First list" /> <asp:Label ID="Label4" runat="server" Text="Label" />
        <asp:TextBox ID="txtDD1Label" runat="server" /> <asp:Label ID="Label2" runat="server" Text="Values (comma separated)" /> <asp:TextBox ID="txtDD1Values" runat="server" /></div>
    <div><asp:CheckBox ID="chkShowDD2" runat="server" Text="Second list" /> <asp:Label ID="Label5" runat="server" Text="Label" />
        <asp:TextBox ID="txtDD2Label" runat="server" /> <asp:Label ID="Label1" runat="server" Text="Values (comma separated)" /> <asp:TextBox ID="txtDD2Values" runat="server" /></div>
    <div><asp:CheckBox ID="chkShowCatDD" runat="server" Text="Category list" /> <asp:Label ID="Label6" runat="server" Text="Label" /> <asp:TextBox ID="txtCatLabel" runat="server" /></div>
    <div><asp:CheckBox ID="chkShowSearchTB" runat="server" Text="Keyword box" /> <asp:Label ID="Label7" runat="server" Text="Label" /> <asp:TextBox ID="txtSearchTBLabel" runat="server" /></div>
    <div><asp:CheckBox ID="chkShowSortDD" runat="server" Text="Sort list" /> <asp:Label ID="Label8" runat="server" Text="Label" /> <asp:TextBox ID="txtSortLabel" runat="server" />
        <asp:Label ID="Label3" runat="server" Text="Sort by" /> <asp:CheckBox ID="chkShowSortDD1" runat="server" Text="first list" /> <asp:CheckBox ID="chkShowSortDD2" runat="server" Text="second list" />
        <asp:CheckBox ID="chkShowSortCat" runat="server" Text="category" /> <asp:CheckBox ID="chkShowSortPrice" runat="server" Text="price" /></div>
</asp:Panel>
<asp:Panel ID="pnlSingleRowLayout" runat="server">
    <div><asp:CheckBox ID="chkShowCatalogByRole" runat="server" Text="Show the catalogue by role" /></div>
    <div><asp:CheckBox ID="chkAllOption" runat="server" Text="All option" /> <asp:TextBox ID="txtAllLabel" runat="server" /></div>
    <div><asp:CheckBox ID="chkPublicOnlyOption" runat="server" Text="Public only option" /> <asp:TextBox ID="txtPublicOnlyLabel" runat="server" /></div>
    <div><asp:CheckBox ID="chkRoleOnlyOption" runat="server" Text="Role only option" /> <asp:TextBox ID="txtRoleOnlyLabel" runat="server" /></div>
</asp:Panel>
