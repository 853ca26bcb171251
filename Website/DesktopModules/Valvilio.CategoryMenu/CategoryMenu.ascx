<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.CategoryMenu.CategoryMenu" %>
<%@ Register TagPrefix="valvilio" Namespace="Valvilio.Web" Assembly="Valvilio" %>
<valvilio:TreeView ID="tvCatMenu" runat="server" ExpandDepth="0" PopulateNodesFromClient="false"
    OnTreeNodePopulate="tvCatMenu_TreeNodePopulate" OnSelectedNodeChanged="tvCatMenu_SelectedNodeChanged" />
