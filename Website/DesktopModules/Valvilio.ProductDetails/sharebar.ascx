<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.ProductDetail.ShareBar" %>
<div class="shareBar">
    <img id="Img1" runat="server" src="~/DesktopModules/Valvilio.ProductDetails/images/share.png" alt="Share" />
    <img id="Img2" runat="server" src="~/DesktopModules/Valvilio.ProductDetails/images/share.png" alt="Print" />
    <img id="Img3" runat="server" src="~/DesktopModules/Valvilio.ProductDetails/images/share.png" alt="E-mail this product" />
    <asp:UpdatePanel ID="ProductUpdatePanel" runat="server"><ContentTemplate>
        <asp:Label ID="lblEmailTo" runat="server" Text="E-mail to" /> <asp:TextBox ID="txtEmailTo" runat="server" />
        <asp:Label ID="lblEmailMessage" runat="server" Text="Message" /> <asp:TextBox ID="txtEmailMessage" runat="server" TextMode="MultiLine" />
        <asp:Button ID="btnProductEmailSend" runat="server" Text="Send" OnClick="btnProductEmailSend_Click" CausesValidation="false" />
    </ContentTemplate></asp:UpdatePanel>
</div>
