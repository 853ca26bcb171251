<%@ Page Language="C#" AutoEventWireup="false" Inherits="DotNetNuke.Framework.DefaultPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Valvilio shop</title></head>
<body>
<form id="Form" runat="server">
  <asp:ScriptManager ID="ScriptManager" runat="server" />
  <div class="menu"><asp:PlaceHolder ID="Menu" runat="server" /></div>
  <div class="content"><asp:PlaceHolder ID="ContentPane" runat="server" /></div>
</form>
</body>
</html>
