<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.AffiliateTracking.AffiliateTrackingSettings" %>
<label>Affiliate parameter name</label>
<asp:TextBox ID="txtAffiliateIdName" runat="server" />
