<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MyAccount.MyAccountInvoice" %>
