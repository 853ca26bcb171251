<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.CategoryMenu.CatMenuSettings" %>
<div><label>Shop page</label> <asp:DropDownList ID="ddlBuyNowPage" runat="server" DataTextField="TabName" DataValueField="TabID" /></div>
<div><label>On first view</label>
<asp:RadioButtonList ID="rblCatMenuSetup" runat="server">
    <asp:ListItem Value="CollapseAll" Selected="True">Collapse all</asp:ListItem>
    <asp:ListItem Value="ExpandFirst">Expand the first category</asp:ListItem>
    <asp:ListItem Value="ExpandAll">Expand all</asp:ListItem>
</asp:RadioButtonList></div>
<div><label>Expand and collapse images</label>
<asp:RadioButtonList ID="rblCatMenuImage" runat="server">
    <asp:ListItem Value="UseImage" Selected="True">Show</asp:ListItem>
    <asp:ListItem Value="NoImage">Hide</asp:ListItem>
</asp:RadioButtonList></div>
