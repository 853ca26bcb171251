<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.ManufacturerMenu.ManufacturerMenu" %>
<%@ Register TagPrefix="valvilio" Namespace="Valvilio.Web" Assembly="Valvilio" %>
<valvilio:TreeView ID="tvManufacturerMenu" runat="server" OnTreeNodePopulate="tvManufacturerMenu_TreeNodePopulate"
    OnSelectedNodeChanged="tvManufacturerMenu_SelectedNodeChanged" />
