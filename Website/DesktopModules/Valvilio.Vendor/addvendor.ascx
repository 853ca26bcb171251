<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Vendor.AddVendor" %>
<h2><asp:Label ID="lblFormTitle" runat="server" Text="Vendor" /></h2>
<asp:Label ID="lblVendorID" runat="server" Visible="false" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<table>
    <tr><td><asp:Label ID="lblVendorName" runat="server" Text="Name" /></td><td><asp:TextBox ID="txtVendorName" runat="server" /> <asp:RequiredFieldValidator ID="rfvVendorName" runat="server" ControlToValidate="txtVendorName" ErrorMessage="Enter the name." Text="*" /></td></tr>
    <tr><td><asp:Label ID="lblFname1" runat="server" Text="First name" /></td><td><asp:TextBox ID="txtFirstName1" runat="server" /> <asp:RequiredFieldValidator ID="rfvFname1" runat="server" ControlToValidate="txtFirstName1" ErrorMessage="Enter the first name." Text="*" /></td></tr>
    <tr><td><asp:Label ID="lblLname1" runat="server" Text="Last name" /></td><td><asp:TextBox ID="txtLastName1" runat="server" /> <asp:RequiredFieldValidator ID="rfvLname1" runat="server" ControlToValidate="txtLastName1" ErrorMessage="Enter the last name." Text="*" /></td></tr>
    <tr><td><asp:Label ID="lblFname2" runat="server" Text="Second first name" /></td><td><asp:TextBox ID="txtFirstName2" runat="server" /></td></tr>
    <tr><td><asp:Label ID="lblLname2" runat="server" Text="Second last name" /></td><td><asp:TextBox ID="txtLastName2" runat="server" /></td></tr>
    <tr><td><asp:Label ID="lblStartDate" runat="server" Text="Start date" /></td><td><asp:TextBox ID="txtStartDate" runat="server" /> <asp:Image ID="calendar" runat="server" ImageUrl="~/DesktopModules/Valvilio.BuyNow/images/calendar.png" AlternateText="Choose the date" /></td></tr>
    <tr><td><asp:Label ID="lblEndDate" runat="server" Text="End date" /></td><td><asp:TextBox ID="txtEndDate" runat="server" /> <asp:Image ID="calendar1" runat="server" ImageUrl="~/DesktopModules/Valvilio.BuyNow/images/calendar.png" AlternateText="Choose the date" /></td></tr>
    <tr><td><asp:Label ID="lblUploadLogo" runat="server" Text="Logo" /></td><td><asp:FileUpload ID="FileUpload1" runat="server" /> <asp:Label ID="lblPhotoMsg" runat="server" Text="jpg, gif or png" /></td></tr>
    <tr><td><asp:Label ID="lblCurrentLogo" runat="server" Text="Current logo" /></td><td><asp:Image ID="ImgLogo" runat="server" AlternateText="Logo" /></td></tr>
    <tr><td><asp:Label ID="lblAddress" runat="server" Text="Address" /></td><td><asp:TextBox ID="txtParentAddress" runat="server" /> <asp:RequiredFieldValidator ID="rfvAddress" runat="server" ControlToValidate="txtParentAddress" ErrorMessage="Enter the address." Text="*" /></td></tr>
    <tr><td><asp:Label ID="lblAddress2" runat="server" Text="Address 2" /></td><td><asp:TextBox ID="txtAddress1" runat="server" /></td></tr>
    <tr><td><asp:Label ID="lblCity" runat="server" Text="City" /></td><td><asp:TextBox ID="txtParentCity" runat="server" /> <asp:RequiredFieldValidator ID="rfvCity" runat="server" ControlToValidate="txtParentCity" ErrorMessage="Enter the city." Text="*" /></td></tr>
    <tr><td><asp:Label ID="Country" runat="server" Text="Country" /></td><td><asp:DropDownList ID="ddlCountry" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCountry_SelectedIndexChanged" /> <asp:RequiredFieldValidator ID="rfvddlCountry" runat="server" ControlToValidate="ddlCountry" InitialValue="0" ErrorMessage="Choose the country." Text="*" /></td></tr>
    <tr><td><asp:Label ID="lblState" runat="server" Text="State" /></td><td><asp:DropDownList ID="ddlParentState" runat="server" /> <asp:RequiredFieldValidator ID="rfvState" runat="server" ControlToValidate="ddlParentState" InitialValue="0" ErrorMessage="Choose the state." Text="*" /> <asp:TextBox ID="txtState" runat="server" /></td></tr>
    <tr><td><asp:Label ID="lblPostalCode" runat="server" Text="Zip" /></td><td><asp:TextBox ID="txtParentZip" runat="server" /> <asp:RequiredFieldValidator ID="rfvZip" runat="server" ControlToValidate="txtParentZip" ErrorMessage="Enter the zip code." Text="*" /></td></tr>
    <tr><td><asp:Label ID="lblEmail" runat="server" Text="E-mail" /></td><td><asp:TextBox ID="txtParentEmail" runat="server" /> <asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtParentEmail" ErrorMessage="Enter the e-mail address." Text="*" /> <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtParentEmail" ValidationExpression="\S+@\S+\.\S+" ErrorMessage="Enter a valid e-mail address." Text="*" /></td></tr>
    <tr><td><asp:Label ID="lblPhone" runat="server" Text="Phone" /></td><td><asp:TextBox ID="txtPhone1" runat="server" /> <asp:RequiredFieldValidator ID="rfvPhone1" runat="server" ControlToValidate="txtPhone1" ErrorMessage="Enter the phone number." Text="*" /> <asp:RegularExpressionValidator ID="revtxtParentHomePhone" runat="server" ControlToValidate="txtPhone1" ValidationExpression="[0-9 ()+./-]+" ErrorMessage="Enter a valid phone number." Text="*" /></td></tr>
    <tr><td><asp:Label ID="Label11" runat="server" Text="Fax" /></td><td><asp:TextBox ID="txtFax" runat="server" /></td></tr>
    <tr id="trDNNLogin" runat="server" visible="false"><td><asp:Label ID="lblDNNLogin" runat="server" Text="Login" /></td><td><asp:TextBox ID="txtDNNLogin" runat="server" /> <asp:RequiredFieldValidator ID="rfvDNNLogin" runat="server" ControlToValidate="txtDNNLogin" ErrorMessage="Enter the login." Text="*" /></td></tr>
    <tr id="trUDTB1" runat="server" visible="false"><td><asp:Label ID="lblUDTB1" runat="server" Text="" /></td><td><asp:TextBox ID="txtUDTB1" runat="server" /></td></tr>
    <tr id="trUDTB2" runat="server" visible="false"><td><asp:Label ID="lblUDTB2" runat="server" Text="" /></td><td><asp:TextBox ID="txtUDTB2" runat="server" /></td></tr>
    <tr id="trUDTB3" runat="server" visible="false"><td><asp:Label ID="lblUDTB3" runat="server" Text="" /></td><td><asp:TextBox ID="txtUDTB3" runat="server" /></td></tr>
    <tr id="trUDTB4" runat="server" visible="false"><td><asp:Label ID="lblUDTB4" runat="server" Text="" /></td><td><asp:TextBox ID="txtUDTB4" runat="server" /></td></tr>
    <tr id="trUDTB5" runat="server" visible="false"><td><asp:Label ID="lblUDTB5" runat="server" Text="" /></td><td><asp:TextBox ID="txtUDTB5" runat="server" /></td></tr>
    <tr><td><asp:Label ID="lblComments" runat="server" Text="Comments" /></td><td><asp:TextBox ID="txtComments" runat="server" TextMode="MultiLine" /></td></tr>
    <tr><td><asp:Label ID="Label1" runat="server" Text="Active" /></td><td><asp:CheckBox ID="chkActive" runat="server" Checked="true" /></td></tr>
</table>
<asp:Panel ID="pnlSubmit" runat="server">
    <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" CausesValidation="false" />
    <asp:Button ID="btnSubmit" runat="server" Text="Save" OnClick="btnSubmit_Click" />
    <asp:Label ID="lblMsg" runat="server" />
</asp:Panel>
