<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="frmTransferInOrder.aspx.cs" Inherits="MF_frmTransferInOrder" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Transfer In Order</title>
    <style type="text/css">@media print { .noprint { display: none; } }</style>
    <script type="text/javascript">
        // each row's online folio list is enabled while its Yes is checked
        function onMergeFolio() {
            for (var i = 1; i <= 5; i++) {
                var objYes = document.getElementById('radMergewithOnline' + i + '_0');
                var objFolio = document.getElementById('ddlOnlineFolio' + i);
                if (objYes && objFolio) objFolio.disabled = !objYes.checked;
            }
            return true;
        }
    </script>
</head>
<body>
<form id="frmTransferInOrder" runat="server">
    <asp:HiddenField ID="hdMode" runat="server" Value="E" />
    <div class="noprint">
        <h3>Transfer In Order</h3>
        <asp:Label ID="lblConfigMessage" runat="server" />
        <div id="dvTextMessage" runat="server"></div>
        <asp:Label ID="lblAMC" runat="server" Text="AMC " />
        <asp:DropDownList ID="ddlAMC" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="--">-Select-</asp:ListItem></asp:DropDownList>
        <asp:Button ID="btnGo" runat="server" Text="Go" OnClick="btnGo_Click" />
        <p><asp:Label ID="lblErrorMsg" runat="server" ForeColor="Red" /></p>
        <div id="divConfirmPrint" runat="server" style="display:none">
            Your transfer-in request is placed under the form number <asp:Label ID="lblFormNo" runat="server" />.
            <asp:LinkButton ID="lnkPrintOrder" runat="server" Text="Print the order" OnClick="lnkPrintOrder_Click" />
        </div>
    </div>
    <div id="dvOrderDetails" runat="server">
        <p>To,<br /><asp:Label ID="lblBroker" runat="server" /><br /><asp:Label ID="lblBrokerAddress" runat="server" /></p>
        <p><b><asp:Literal ID="FTWebLiteral2" runat="server" Text="Sub: Request to transfer in my offline MF folios of " /><asp:Label ID="lblAMCName1" runat="server" /></b></p>
        <p>Dear Sir/Madam,</p>
        <p><asp:Literal ID="FTWebLiteral3" runat="server" Text="I hold the Client Id " /><asp:Label ID="lblClientId" runat="server" />.
            <asp:Literal ID="FTWebLiteral4" runat="server" Text="Please transfer my existing offline folios of " /><asp:Label ID="lblAMCName2" runat="server" />
            <asp:Literal ID="FTWebLiteral5" runat="server" Text="into my online folios as detailed below." /></p>
        <table border="1" cellpadding="3">
            <tr><th>Scheme</th><th>Existing Folio No.</th><th>Units</th><th>Merge with Online Folio</th><th>Online Folio No.</th></tr>
            <tr>
                <td><asp:DropDownList ID="ddlScheme1" runat="server" /></td>
                <td><asp:TextBox ID="txtExistingFolio1" runat="server" MaxLength="20" /></td>
                <td><asp:TextBox ID="txtExistingUnits1" runat="server" MaxLength="15" /></td>
                <td><asp:RadioButtonList ID="radMergewithOnline1" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Check"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0" Selected="True">No</asp:ListItem></asp:RadioButtonList></td>
                <td><asp:DropDownList ID="ddlOnlineFolio1" runat="server" Enabled="false" /></td>
            </tr>
            <tr>
                <td><asp:DropDownList ID="ddlScheme2" runat="server" /></td>
                <td><asp:TextBox ID="txtExistingFolio2" runat="server" MaxLength="20" /></td>
                <td><asp:TextBox ID="txtExistingUnits2" runat="server" MaxLength="15" /></td>
                <td><asp:RadioButtonList ID="radMergewithOnline2" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0" Selected="True">No</asp:ListItem></asp:RadioButtonList></td>
                <td><asp:DropDownList ID="ddlOnlineFolio2" runat="server" Enabled="false" /></td>
            </tr>
            <tr>
                <td><asp:DropDownList ID="ddlScheme3" runat="server" /></td>
                <td><asp:TextBox ID="txtExistingFolio3" runat="server" MaxLength="20" /></td>
                <td><asp:TextBox ID="txtExistingUnits3" runat="server" MaxLength="15" /></td>
                <td><asp:RadioButtonList ID="radMergewithOnline3" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0" Selected="True">No</asp:ListItem></asp:RadioButtonList></td>
                <td><asp:DropDownList ID="ddlOnlineFolio3" runat="server" Enabled="false" /></td>
            </tr>
            <tr>
                <td><asp:DropDownList ID="ddlScheme4" runat="server" /></td>
                <td><asp:TextBox ID="txtExistingFolio4" runat="server" MaxLength="20" /></td>
                <td><asp:TextBox ID="txtExistingUnits4" runat="server" MaxLength="15" /></td>
                <td><asp:RadioButtonList ID="radMergewithOnline4" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0" Selected="True">No</asp:ListItem></asp:RadioButtonList></td>
                <td><asp:DropDownList ID="ddlOnlineFolio4" runat="server" Enabled="false" /></td>
            </tr>
            <tr>
                <td><asp:DropDownList ID="ddlScheme5" runat="server" /></td>
                <td><asp:TextBox ID="txtExistingFolio5" runat="server" MaxLength="20" /></td>
                <td><asp:TextBox ID="txtExistingUnits5" runat="server" MaxLength="15" /></td>
                <td><asp:RadioButtonList ID="radMergewithOnline5" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0" Selected="True">No</asp:ListItem></asp:RadioButtonList></td>
                <td><asp:DropDownList ID="ddlOnlineFolio5" runat="server" Enabled="false" /></td>
            </tr>
        </table>
        <p>I confirm that the above details are correct.<br />Yours faithfully,<br /><br />(Signature of the client)</p>
    </div>
    <div id="dvOrderButtons" runat="server" class="noprint">
        <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
        <asp:Button ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
        <asp:Button ID="btnPrint" runat="server" Text="Print" OnClientClick="window.print(); return false;" />
        <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
    </div>
</form>
</body>
</html>
