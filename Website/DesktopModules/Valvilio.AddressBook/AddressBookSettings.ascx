<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.AddressBook.AddressBookSettings" %>
<div><asp:Label ID="Label8" runat="server" Text="Shop page" /> <asp:DropDownList ID="ddlBuyNowPage" runat="server" DataTextField="TabName" DataValueField="TabID" /></div>
<div><label>Theme</label> <asp:DropDownList ID="ddlAddressBookTheme" runat="server" /></div>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<asp:Label ID="lblMsg" runat="server" Text="Settings saved." Visible="false" />
