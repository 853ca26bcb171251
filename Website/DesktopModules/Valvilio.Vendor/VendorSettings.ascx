<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Vendor.VendorSettings" %>
<div><label>Shop page</label> <asp:DropDownList ID="ddlBuyNowPage" runat="server" DataTextField="TabName" DataValueField="TabID" /></div>
<div><label>Exit page</label> <asp:DropDownList ID="ddlExitButtonPage" runat="server" DataTextField="TabName" DataValueField="TabID" /></div>
<asp:RadioButtonList ID="rblVendorType" runat="server">
    <asp:ListItem Value="Vendor" Text="Vendor" Selected="True" />
    <asp:ListItem Value="Booking" Text="Booking" />
    <asp:ListItem Value="Rental" Text="Rental" />
    <asp:ListItem Value="GiftRegistrant" Text="Gift registry" />
    <asp:ListItem Value="WeddingRegistrant" Text="Wedding registry" />
</asp:RadioButtonList>
<div><asp:CheckBox ID="chkShowUDTB1" runat="server" Text="Show field 1" /> <asp:TextBox ID="txtUDTB1" runat="server" /></div>
<div><asp:CheckBox ID="chkShowUDTB2" runat="server" Text="Show field 2" /> <asp:TextBox ID="txtUDTB2" runat="server" /></div>
<div><asp:CheckBox ID="chkShowUDTB3" runat="server" Text="Show field 3" /> <asp:TextBox ID="txtUDTB3" runat="server" /></div>
<div><asp:CheckBox ID="chkShowUDTB4" runat="server" Text="Show field 4" /> <asp:TextBox ID="txtUDTB4" runat="server" /></div>
<div><asp:CheckBox ID="chkShowUDTB5" runat="server" Text="Show field 5" /> <asp:TextBox ID="txtUDTB5" runat="server" /></div>
<div><label>Send welcome e-mails from</label> <asp:TextBox ID="txtSendFromEmail" runat="server" />
    <asp:RequiredFieldValidator ID="rfvSendFromEmail" runat="server" ControlToValidate="txtSendFromEmail" ErrorMessage="Enter the sender's e-mail address." />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtSendFromEmail" ValidationExpression="\S+@\S+\.\S+" ErrorMessage="Enter an e-mail address." /></div>
<div><label>Subject of the welcome e-mail</label> <asp:TextBox ID="txtVendorEmailSubject" runat="server" /></div>
