<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MyAccount.MyAccountManageOrders" %>
<script type="text/javascript">
    function showPayPopup() {
        document.getElementById('payPopup').style.display = 'block';
    }
</script>
<asp:HiddenField ID="hdTotal" runat="server" /><asp:HiddenField ID="hdSubTotal" runat="server" /><asp:HiddenField ID="hdOrderID" runat="server" />
<asp:HiddenField ID="hdCustomerID" runat="server" /><asp:HiddenField ID="hdPayHistID" runat="server" /><asp:HiddenField ID="hdGateway" runat="server" />
<asp:HiddenField ID="hdBuyNowTabID" runat="server" /><asp:HiddenField ID="hdBuyNowTabModuleID" runat="server" /><asp:HiddenField ID="hdValvilioTax" runat="server" />
<div id="searchContainer" runat="server">
    <asp:DropDownList ID="ddlSearch" runat="server"><asp:ListItem>OrderID</asp:ListItem><asp:ListItem>Status</asp:ListItem>
        <asp:ListItem>ShipLastName</asp:ListItem><asp:ListItem>ShipCity</asp:ListItem></asp:DropDownList>
    <asp:TextBox ID="txtSearch" runat="server" />
    <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" CausesValidation="false" />
    <asp:DropDownList ID="ddlRecords" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRecords_SelectedIndexChanged">
        <asp:ListItem>10</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>50</asp:ListItem></asp:DropDownList>
</div>
<div id="dvPayMessage" runat="server"><asp:Label ID="lblPayMessage" runat="server" /></div>
<asp:LinkButton ID="lbSignIn" runat="server" Text="Please sign in to see your orders." Visible="false" OnClick="lbSignIn_Click" CausesValidation="false" />
<asp:GridView ID="grdOrders" runat="server" AutoGenerateColumns="false" DataKeyNames="OrderID" AllowSorting="true"
    OnRowDataBound="grdOrders_RowDataBound" OnRowCreated="grdOrders_RowCreated" OnRowEditing="grdOrders_RowEditing"
    OnRowCancelingEdit="grdOrders_RowCancelingEdit" OnRowUpdating="grdOrders_RowUpdating" OnSorting="grdOrders_Sorting">
    <Columns>
        <asp:TemplateField HeaderText="OrderID" SortExpression="OrderID">
            <ItemTemplate>
                <asp:LinkButton ID="lkSelect" runat="server" OnClick="lkSelect_Click" CausesValidation="false"><asp:Label ID="lblOrderID" runat="server" Text='<%# Eval("OrderID") %>' /></asp:LinkButton>
                <asp:Label ID="lblCustomerID" runat="server" Text='<%# Eval("CustomerID") %>' Visible="false" />
                <asp:Label ID="lblPayHistID" runat="server" Text='<%# Eval("PayHistID") %>' Visible="false" />
                <asp:Label ID="lblDiscount" runat="server" Text='<%# Eval("Discount") %>' Visible="false" />
                <asp:Label ID="lblTax" runat="server" Text='<%# Eval("TaxTotal") %>' Visible="false" />
                <asp:Label ID="lblShipping" runat="server" Text='<%# Eval("ShippingTotal") %>' Visible="false" />
                <asp:Label ID="lblHandling" runat="server" Text='<%# Eval("HandlingCharge") %>' Visible="false" />
                <asp:Label ID="lblSurcharge" runat="server" Text='<%# Eval("Surcharge") %>' Visible="false" />
            </ItemTemplate>
            <EditItemTemplate><asp:Label ID="lblOrderID1" runat="server" Text='<%# Eval("OrderID") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Invoice">
            <ItemTemplate><asp:HyperLink ID="hlInvoice" runat="server" Text="Invoice" Target="_blank" NavigateUrl='<%# BuildPrintInvoiceLink(Eval("OrderID")) %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="PayNow">
            <ItemTemplate><asp:LinkButton ID="lkBuy" runat="server" Text="Pay now" Visible="false" OnClick="lkBuy_Click" CausesValidation="false" /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="OrderDate" HeaderText="OrderDate" SortExpression="OrderDate" DataFormatString="{0:yyyy-MM-dd}" ReadOnly="true" />
        <asp:TemplateField HeaderText="Status" SortExpression="Status">
            <ItemTemplate><asp:Label ID="lblStatus" runat="server" Text='<%# Eval("Status") %>' /></ItemTemplate>
            <EditItemTemplate>
                <asp:Label ID="lblStatus" runat="server" Text='<%# Eval("Status") %>' Visible="false" />
                <asp:DropDownList ID="ddlStatus" runat="server"><asp:ListItem>Open</asp:ListItem><asp:ListItem>BillMeLater</asp:ListItem>
                    <asp:ListItem>Pending</asp:ListItem><asp:ListItem>Shipped</asp:ListItem><asp:ListItem>Cancelled</asp:ListItem></asp:DropDownList>
            </EditItemTemplate>
        </asp:TemplateField>
        <asp:CommandField ShowEditButton="true" CausesValidation="false" />
        <asp:TemplateField HeaderText="ShipTo" />
        <asp:TemplateField HeaderText="FirstName" SortExpression="ShipFirstName">
            <ItemTemplate><asp:Label ID="lblFirstName" runat="server" Text='<%# Eval("ShipFirstName") %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="LastName" SortExpression="ShipLastName">
            <ItemTemplate><asp:Label ID="lblLastName" runat="server" Text='<%# Eval("ShipLastName") %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Address" SortExpression="ShipCity">
            <ItemTemplate><asp:Label ID="lblShipAddress1" runat="server" Text='<%# Eval("ShipAddress1") %>' /> <asp:Label ID="lblCity" runat="server" Text='<%# Eval("ShipCity") %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="State" SortExpression="ShipState">
            <ItemTemplate><asp:Label ID="lblState" runat="server" Text='<%# Eval("ShipState") %>' /> <asp:Label ID="lblShipZipCode" runat="server" Text='<%# Eval("ShipZipCode") %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Country" SortExpression="ShipCountry">
            <ItemTemplate><asp:Label ID="lblCountry" runat="server" Text='<%# Eval("ShipCountry") %>' /></ItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
<div id="orderNavContainer" runat="server">
    <asp:LinkButton ID="lbFirst" runat="server" Text="First" OnClick="lbFirst_Click" CausesValidation="false" />
    <asp:LinkButton ID="lbPrev" runat="server" Text="Prev" OnClick="lbPrev_Click" CausesValidation="false" />
    <asp:Label ID="lblResult" runat="server" />
    <asp:LinkButton ID="lbNext" runat="server" Text="Next" OnClick="lbNext_Click" CausesValidation="false" />
    <asp:LinkButton ID="lbLast" runat="server" Text="Last" OnClick="lbLast_Click" CausesValidation="false" />
</div>
<asp:Label ID="lblOrderDetail" runat="server" Text="Order details" Visible="false" />
<asp:GridView ID="grdOrderDetails" runat="server" AutoGenerateColumns="false" OnRowCreated="grdOrderDetails_RowCreated" OnRowDataBound="grdOrderDetails_RowDataBound">
    <Columns>
        <asp:BoundField DataField="ProductName" HeaderText="Product_Name" />
        <asp:BoundField DataField="ProductSKU" HeaderText="Sku" />
        <asp:BoundField DataField="Quantity" HeaderText="Quantity" DataFormatString="{0:0.##}" />
        <asp:TemplateField HeaderText="UnitCost"><ItemTemplate><asp:Label ID="lblUnitCost" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="VATRate"><ItemTemplate><%# FormatTaxRate(Eval("TaxRate")) %></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Amount">
            <ItemTemplate><asp:Label ID="lblExtendedPrice" runat="server" Text='<%# string.Format(GetMyCurrency(), "{0:C}", Convert.ToDecimal(Eval("UnitCost")) * Convert.ToDecimal(Eval("Quantity"))) %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Download">
            <ItemTemplate><%# Eval("WebServiceData") %> <a id="lnkDownloadNow" runat="server" visible="false">Download</a></ItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
<table id="tblSubTotal" runat="server" visible="false">
    <tr><td><asp:Label ID="Label27" runat="server" Text="Sub total" /></td><td><asp:Label ID="lblSubTotal" runat="server" /></td></tr>
    <tr id="trDiscount" runat="server" visible="false"><td><asp:Label ID="Label28" runat="server" Text="Discount" /></td><td><asp:Label ID="lblDiscount" runat="server" /></td></tr>
    <tr id="trOtherTax" runat="server"><td><asp:Label ID="Label26" runat="server" Text="Tax" /></td><td><asp:Label ID="lblTax" runat="server" /></td></tr>
    <tr id="trEUVAT0" runat="server" visible="false"><td><asp:Label ID="lblEUVATLabel0" runat="server" /></td><td><asp:Label ID="lblEUVATAmount0" runat="server" /></td></tr>
    <tr id="trEUVAT1" runat="server" visible="false"><td><asp:Label ID="lblEUVATLabel1" runat="server" /></td><td><asp:Label ID="lblEUVATAmount1" runat="server" /></td></tr>
    <tr id="trEUVAT2" runat="server" visible="false"><td><asp:Label ID="lblEUVATLabel2" runat="server" /></td><td><asp:Label ID="lblEUVATAmount2" runat="server" /></td></tr>
    <tr><td><asp:Label ID="Label1" runat="server" Text="Shipping and handling" /></td><td><asp:Label ID="lblShipTotal" runat="server" /></td></tr>
    <tr id="trSurcharge" runat="server" visible="false"><td><asp:Label ID="Label2" runat="server" Text="Surcharge" /></td><td><asp:Label ID="lblSurcharge" runat="server" /></td></tr>
    <tr><td><asp:Label ID="Label3" runat="server" Text="Total" /></td><td><asp:Label ID="lblOrderTotal" runat="server" /></td></tr>
</table>
<asp:Label ID="lblPaymentHistory" runat="server" Text="Payments" Visible="false" />
<asp:GridView ID="grdPayHist" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdPayHist_RowDataBound">
    <Columns>
        <asp:BoundField DataField="PayType" HeaderText="PayType" />
        <asp:BoundField DataField="TransID" HeaderText="TransID" />
        <asp:BoundField DataField="Status" HeaderText="PayStatus" />
        <asp:TemplateField HeaderText="Amount"><ItemTemplate><asp:Label ID="lblAmount" runat="server" /></ItemTemplate></asp:TemplateField>
    </Columns>
</asp:GridView>
<asp:LinkButton ID="lkBack" runat="server" Text="Back" OnClick="lkBack_Click" CausesValidation="false" />
<div id="payPopup" style="display:none">
    <asp:Label ID="Label4" runat="server" Text="Pay for the order" />
    <table>
        <tr id="trCreditCardNumber" runat="server"><td><asp:Label ID="lblAcctLabel" runat="server" Text="Card number" /></td>
            <td><asp:TextBox ID="txtAccountNumber" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtAccountNumber" ValidationGroup="Pay" ErrorMessage="Enter the card number." /></td></tr>
        <tr id="trCreditCardMessage" runat="server"><td colspan="2"><asp:Label ID="lblCardMsg" runat="server" Text="The card is kept for the shop to charge." /></td></tr>
        <tr id="trSpacer2" runat="server"><td colspan="2"></td></tr>
        <tr id="trExpirationDate" runat="server"><td>Expires</td><td><asp:DropDownList ID="ddlExpireMonth" runat="server">
            <asp:ListItem>01</asp:ListItem><asp:ListItem>02</asp:ListItem><asp:ListItem>03</asp:ListItem><asp:ListItem>04</asp:ListItem><asp:ListItem>05</asp:ListItem><asp:ListItem>06</asp:ListItem>
            <asp:ListItem>07</asp:ListItem><asp:ListItem>08</asp:ListItem><asp:ListItem>09</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem>
            </asp:DropDownList><asp:DropDownList ID="ddlExpireYear" runat="server" /></td></tr>
        <tr id="trSpacer3" runat="server"><td colspan="2"></td></tr>
        <tr id="trSecurityCode" runat="server"><td>Security code</td><td><asp:TextBox ID="txtCVV2" runat="server" Columns="4" />
            <asp:LinkButton ID="LinkButton1" runat="server" Text="?" OnClientClick="return false;" CausesValidation="false" />
            <asp:CompareValidator ID="cvFreeShipDollars" runat="server" ControlToValidate="txtCVV2" Type="Integer" Operator="DataTypeCheck" ValidationGroup="Pay" ErrorMessage="Digits only." />
            <asp:Image ID="Image2" runat="server" Visible="false" /></td></tr>
        <tr id="trSpacer4" runat="server"><td colspan="2"></td></tr>
        <tr><td>Name</td><td><asp:TextBox ID="txtName" runat="server" /><asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="txtName" ValidationGroup="Pay" ErrorMessage="Enter the name." /></td></tr>
        <tr><td>Address</td><td><asp:TextBox ID="txtAddress" runat="server" /><asp:RequiredFieldValidator ID="rfvStreetAddress" runat="server" ControlToValidate="txtAddress" ValidationGroup="Pay" ErrorMessage="Enter the address." /></td></tr>
        <tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" /><asp:RequiredFieldValidator ID="rfvCity" runat="server" ControlToValidate="txtCity" ValidationGroup="Pay" ErrorMessage="Enter the city." /></td></tr>
        <tr><td>Country</td><td><asp:DropDownList ID="ddlCountry" runat="server" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlCountry_SelectedIndexChanged" CausesValidation="false">
            <asp:ListItem Value="0">--</asp:ListItem></asp:DropDownList>
            <asp:RequiredFieldValidator ID="rfvddlCountry" runat="server" ControlToValidate="ddlCountry" InitialValue="0" ValidationGroup="Pay" ErrorMessage="Choose the country." /></td></tr>
        <tr id="trHeighttxtState" runat="server"><td>State</td><td><asp:DropDownList ID="ddlState" runat="server"><asp:ListItem Value="0">--</asp:ListItem></asp:DropDownList>
            <asp:RequiredFieldValidator ID="rfvState" runat="server" ControlToValidate="ddlState" InitialValue="0" ValidationGroup="Pay" ErrorMessage="Choose the state." /></td></tr>
        <tr id="trtxtState" runat="server"><td></td><td><asp:TextBox ID="txtState" runat="server" /></td></tr>
        <tr><td>Zip</td><td><asp:TextBox ID="txtZip" runat="server" /><asp:RequiredFieldValidator ID="rfvZip" runat="server" ControlToValidate="txtZip" ValidationGroup="Pay" ErrorMessage="Enter the zip code." /></td></tr>
    </table>
    <asp:LinkButton ID="ibSubmitPayment" runat="server" Text="Pay" OnClick="ibSubmitPayment_Click" ValidationGroup="Pay" />
    <asp:LinkButton ID="ibCancel" runat="server" Text="Cancel" OnClick="ibCancel_Click" CausesValidation="false" />
    <asp:Label ID="Label5" runat="server" />
</div>
