<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.SalesRep.SalesRepCommissionRpt" %>
<div id="PrintArticle" runat="server">
    <h2><asp:Label ID="Label20" runat="server" Text="Commission report" /> <asp:Label ID="lblOrgName" runat="server" /></h2>
    <asp:HiddenField ID="hdOrgName" runat="server" />
    <asp:Label ID="Label1" runat="server" Text="Month" />
    <asp:DropDownList ID="ddlMonth" runat="server">
        <asp:ListItem Value="01" Text="January" />
        <asp:ListItem Value="02" Text="February" />
        <asp:ListItem Value="03" Text="March" />
        <asp:ListItem Value="04" Text="April" />
        <asp:ListItem Value="05" Text="May" />
        <asp:ListItem Value="06" Text="June" />
        <asp:ListItem Value="07" Text="July" />
        <asp:ListItem Value="08" Text="August" />
        <asp:ListItem Value="09" Text="September" />
        <asp:ListItem Value="10" Text="October" />
        <asp:ListItem Value="11" Text="November" />
        <asp:ListItem Value="12" Text="December" />
    </asp:DropDownList>
    <asp:Label ID="Label2" runat="server" Text="Year" /> <asp:DropDownList ID="ddlYear" runat="server" />
    <asp:Button ID="btnFilter" runat="server" Text="Show" OnClick="btnFilter_Click" />
    <asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" ShowFooter="true" AllowPaging="true" AllowSorting="true"
        OnItemDataBound="DataGrid1_ItemDataBound" OnPageIndexChanged="DataGrid1_PageIndexChanged" OnSortCommand="DataGrid1_SortCommand">
        <Columns>
        <asp:BoundColumn DataField="OrderID" HeaderText="Order" SortExpression="OrderID" />
        <asp:TemplateColumn HeaderText="Date" SortExpression="OrderDate"><ItemTemplate><%# loadDate(Eval("OrderDate")) %></ItemTemplate></asp:TemplateColumn>
        <asp:BoundColumn DataField="CustomerName" HeaderText="Customer" SortExpression="CustomerName" />
        <asp:BoundColumn DataField="ProductName" HeaderText="Product" SortExpression="ProductName" />
        <asp:TemplateColumn HeaderText="Total" SortExpression="Total"><ItemTemplate><asp:Label ID="lblTotal" runat="server" /></ItemTemplate><FooterTemplate><asp:Label ID="lblTotalSum" runat="server" /></FooterTemplate></asp:TemplateColumn>
        <asp:TemplateColumn HeaderText="Wholesale total" SortExpression="WholesaleTotal"><ItemTemplate><asp:Label ID="lblWholesaleTotal" runat="server" /></ItemTemplate><FooterTemplate><asp:Label ID="lblWholesaleTotalSum" runat="server" /></FooterTemplate></asp:TemplateColumn>
        <asp:BoundColumn DataField="CommissionPercent" HeaderText="Commission %" SortExpression="CommissionPercent" />
        <asp:TemplateColumn HeaderText="Commission"><ItemTemplate><asp:Label ID="lblCommissionAmt" runat="server" /></ItemTemplate><FooterTemplate><asp:Label ID="lblCommissionAmtSum" runat="server" /></FooterTemplate></asp:TemplateColumn>
        </Columns>
    </asp:DataGrid>
</div>
<asp:Button ID="btnPrint" runat="server" Text="Print" OnClientClick="window.print(); return false;" />
<asp:Button ID="btnBack" runat="server" Text="Close" OnClick="btnBack_Click" />
