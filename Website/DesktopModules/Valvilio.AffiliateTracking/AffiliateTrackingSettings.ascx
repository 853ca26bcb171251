<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.AffiliateTracking.AffiliateTrackingSettings" %>
<label for="<%= txtAffiliateIdName.ClientID %>">Affiliate parameter name</label>
<asp:TextBox ID="txtAffiliateIdName" runat="server" />
