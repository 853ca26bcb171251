<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.SalesRep.SalesRep" %>
<div><asp:Label ID="lblWelcomeRep" runat="server" /></div>
<div><asp:Label ID="lblTotal" runat="server" /></div>
<div id="dvReportButton" runat="server">
    <asp:ImageButton ID="ibRunSalesReport" runat="server" ImageUrl="~/DesktopModules/Valvilio.SalesRep/images/report.png" AlternateText="Commission report" OnClick="ibRunSalesReport_Click" />
    <asp:LinkButton ID="lbRunSalesReport" runat="server" Text="Commission report" OnClick="lbRunSalesReport_Click" />
</div>
