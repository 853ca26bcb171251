<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.BuyNow.TotalSalesByProduct" %>
<h2><asp:Label ID="Label20" runat="server" Text="Total sales by product" /></h2>
<asp:Label ID="Label1" runat="server" Text="From" /> <asp:TextBox ID="txtFromDate" runat="server" />
<asp:Image ID="calendar" runat="server" ImageUrl="~/DesktopModules/Valvilio.BuyNow/images/calendar.png" AlternateText="Choose the date" />
<asp:Label ID="Label2" runat="server" Text="To" /> <asp:TextBox ID="txtToDate" runat="server" />
<asp:Image ID="calendar1" runat="server" ImageUrl="~/DesktopModules/Valvilio.BuyNow/images/calendar.png" AlternateText="Choose the date" />
<asp:Button ID="btnFilter" runat="server" Text="Filter" OnClick="btnFilter_Click" />
<asp:Button ID="txtShowAll" runat="server" Text="Show All" OnClick="txtShowAll_Click" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
    OnPageIndexChanged="DataGrid1_PageIndexChanged" OnSortCommand="DataGrid1_SortCommand">
    <Columns>
    <asp:BoundColumn DataField="ProductSKU" HeaderText="SKU" SortExpression="ProductSKU" />
    <asp:BoundColumn DataField="ProductName" HeaderText="Product" SortExpression="ProductName" />
    <asp:BoundColumn DataField="Quantity" HeaderText="Quantity" SortExpression="Quantity" DataFormatString="{0:0.##}" />
    <asp:BoundColumn DataField="TotalSales" HeaderText="Total sales" SortExpression="TotalSales" DataFormatString="{0:c}" />
    </Columns>
</asp:DataGrid>
<div>Total: <asp:Label ID="lblTotal" runat="server" /></div>
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
