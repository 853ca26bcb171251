<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.ProductDetail.WriteReviews" %>
<%@ Register TagPrefix="ajaxToolkit" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>
<h2><asp:Label ID="lblModel" runat="server" /></h2>
<asp:Image ID="Image1" runat="server" AlternateText="Product" />
<table>
    <tr><td>Nickname</td><td><asp:TextBox ID="txtNickName" runat="server" />
        <asp:RequiredFieldValidator ID="rfvNickName" runat="server" ControlToValidate="txtNickName" ErrorMessage="Enter a nickname." /></td></tr>
    <tr><td>Comments</td><td><asp:TextBox ID="txtComments" runat="server" TextMode="MultiLine" />
        <asp:RequiredFieldValidator ID="rfvComments" runat="server" ControlToValidate="txtComments" ErrorMessage="Enter your comments." /></td></tr>
    <tr><td>Rating</td><td><ajaxToolkit:Rating ID="Rating1" runat="server" CurrentRating="3" MaxRating="5" OnChanged="Rating1_Changed" /></td></tr>
</table>
<asp:Button ID="IbSubmitReview" runat="server" Text="Submit Review" OnClick="IbSubmitReview_Click" />
