<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.AffiliateTracking.TrackAffiliateId" %>
