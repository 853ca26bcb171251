<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Search.Search" %>
<script type="text/javascript">
    function showDialog() {
        var options = document.querySelector('[id$=rblSearchBoxSL]');
        if (options) options.style.display = options.style.display == 'none' ? '' : 'none';
    }
    function ShowPopupMessageSL(message) {
        alert(message);
    }
</script>
<asp:HiddenField ID="hdBuyNowTabID" runat="server" />
<asp:HiddenField ID="hdBuyNowTabModuleID" runat="server" />
<asp:HiddenField ID="hdSearchRBL" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:Panel ID="pnlSingleRowLayout" runat="server">
            <asp:TextBox ID="txtSearchSingleLayout" runat="server" />
            <asp:ImageButton ID="ibSearchSL" runat="server" AlternateText="Search" OnClick="ibSearchSL_Click" />
            <asp:ImageButton ID="imgArrowDown" runat="server" AlternateText="Options" OnClientClick="showDialog(); return false;" />
            <asp:RadioButtonList ID="rblSearchBoxSL" runat="server" style="display:none">
                <asp:ListItem Value="0" Selected="True">All</asp:ListItem>
                <asp:ListItem Value="1">Public only</asp:ListItem>
                <asp:ListItem Value="2">My roles only</asp:ListItem>
            </asp:RadioButtonList>
        </asp:Panel>
        <asp:Panel ID="pnlMultiRowLayout" runat="server">
            <table>
                <tr id="trDD1" runat="server" visible="false"><td><asp:Label ID="lblDD1Label" runat="server" /></td>
                    <td><asp:DropDownList ID="ddlDD1" runat="server"><asp:ListItem Value="0">Any</asp:ListItem></asp:DropDownList></td></tr>
                <tr id="trDD2" runat="server" visible="false"><td><asp:Label ID="lblDD2Label" runat="server" /></td>
                    <td><asp:DropDownList ID="ddlDD2" runat="server"><asp:ListItem Value="0">Any</asp:ListItem></asp:DropDownList></td></tr>
                <tr id="trCategory" runat="server" visible="false"><td><asp:Label ID="lblCatLabel" runat="server" /></td>
                    <td><asp:DropDownList ID="ddlCategory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Any</asp:ListItem></asp:DropDownList></td></tr>
                <tr id="trTextBox" runat="server" visible="false"><td><asp:Label ID="lblTBLabel" runat="server" /></td>
                    <td><asp:TextBox ID="txtSearchTB" runat="server" /></td></tr>
                <tr id="trSort" runat="server" visible="false"><td><asp:Label ID="lblSortLabel" runat="server" /></td>
                    <td><asp:DropDownList ID="ddlSort" runat="server" /></td></tr>
            </table>
            <asp:LinkButton ID="IbSearch" runat="server" Text="Search" OnClick="IbSearch_Click" />
        </asp:Panel>
        <asp:Label ID="lblMessage" runat="server" Visible="false" />
    </ContentTemplate>
</asp:UpdatePanel>
