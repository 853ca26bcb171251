<%@ Control Language="C#" %>
<asp:GridView ID="grdQtyDiscounts" runat="server" AutoGenerateColumns="false">
    <Columns>
        <asp:BoundField DataField="QtyFrom" HeaderText="Quantity from" />
        <asp:BoundField DataField="QtyTo" HeaderText="Quantity to" />
        <asp:BoundField DataField="Discount" HeaderText="Discount" DataFormatString="{0:0.##} %" />
    </Columns>
</asp:GridView>
