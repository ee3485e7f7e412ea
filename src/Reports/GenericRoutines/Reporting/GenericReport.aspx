<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GenericReport.aspx.cs" Inherits="GenericRoutines_Reporting_GenericReport" %>
<%@ Register Assembly="Reports" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="Reports" Namespace="DevExpress.Web.ASPxCallbackPanel" TagPrefix="dxcp" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Order Confirmation Slip</title>
    <script type="text/javascript">
        function Page_Load() { }
        function SignOff() { window.location = '../../SignIn.axd'; }
        function ReceiveServerData(rValue) {
            var part = rValue.split('~');
            document.getElementById(part[0] == 'Clients' ? 'HiddenField_Client' : 'HiddenField_' + part[0]).value = part[1];
        }
        function SendItems() {
            CallServer(document.getElementById('cmbKind').value + '~' + document.getElementById('txtItems').value, null);
        }
        function CbpButtons_EndCallback(s) {
            if (s.cpClientMsg) alert(s.cpClientMsg);
            if (s.cpCommand == 'Generate') document.getElementById('btnReportExport').click();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>Order Confirmation Slip <span id="litSegmentMain" runat="server"></span></h3>
        <p>Report <dxe:ASPxComboBox ID="CmbName" runat="server" /></p>
        <p>View by <asp:DropDownList ID="ddlviewby" runat="server"><asp:ListItem Value="1">Clients</asp:ListItem><asp:ListItem Value="2">Broker</asp:ListItem></asp:DropDownList>
            Clients <asp:RadioButton ID="rdbClientALL" runat="server" GroupName="Client" Text="All" Checked="true" /><asp:RadioButton ID="rdbClientSelected" runat="server" GroupName="Client" Text="Selected" />
            Brokers <asp:RadioButton ID="rdbbrokerall" runat="server" GroupName="Broker" Text="All" Checked="true" /><asp:RadioButton ID="rdbbrokerSelected" runat="server" GroupName="Broker" Text="Selected" /></p>
        <p>Group by <asp:DropDownList ID="ddlGroup" runat="server" onchange="document.getElementById('btnhide').click();"><asp:ListItem Value="0">Branch</asp:ListItem><asp:ListItem Value="1">Group</asp:ListItem><asp:ListItem Value="2">Branch Group</asp:ListItem></asp:DropDownList>
            Branches <asp:RadioButton ID="rdbranchAll" runat="server" GroupName="Branch" Text="All" Checked="true" /><asp:RadioButton ID="rdbranchSelected" runat="server" GroupName="Branch" Text="Selected" />
            Group type <asp:DropDownList ID="ddlgrouptype" runat="server" />
            Groups <asp:RadioButton ID="rdddlgrouptypeAll" runat="server" GroupName="Group" Text="All" Checked="true" /><asp:RadioButton ID="rdddlgrouptypeSelected" runat="server" GroupName="Group" Text="Selected" /></p>
        <p>Segments <asp:RadioButton ID="rdbSegmentAll" runat="server" GroupName="Segment" Text="All" Checked="true" /><asp:RadioButton ID="rdbSegmentSelected" runat="server" GroupName="Segment" Text="Selected" /></p>
        <p>Select <select id="cmbKind"><option>Clients</option><option>Broker</option><option>Branch</option><option>BranchGroup</option><option>Group</option><option>Segment</option></select>
            <input id="txtItems" type="text" placeholder="id;name,id;name" /> <input type="button" value="Send" onclick="SendItems();" /></p>
        <p><asp:RadioButtonList ID="RblDatePeriod" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal"><asp:ListItem Value="P" Selected="True">Period</asp:ListItem><asp:ListItem Value="D">Date</asp:ListItem></asp:RadioButtonList>
            From <dxe:ASPxDateEdit ID="DtFrom" runat="server" /> To <dxe:ASPxDateEdit ID="DtTo" runat="server" /> Date <dxe:ASPxDateEdit ID="ToDate" runat="server" /></p>
        <p>Header id <input id="txtHeader_hidden" type="text" runat="server" /> Footer id <input id="txtFooter_hidden" type="text" runat="server" />
            <asp:CheckBox ID="ChkBothSidePrint" runat="server" Text="Both side print" /></p>
        <asp:HiddenField ID="HiddenField_Client" runat="server" />
        <asp:HiddenField ID="HiddenField_Broker" runat="server" />
        <asp:HiddenField ID="HiddenField_Branch" runat="server" />
        <asp:HiddenField ID="HiddenField_BranchGroup" runat="server" />
        <asp:HiddenField ID="HiddenField_Group" runat="server" />
        <asp:HiddenField ID="HiddenField_Segment" runat="server" />
        <dxcp:ASPxCallbackPanel ID="CbpButtons" runat="server" OnCallback="CbpButtons_Callback" EndCallback="CbpButtons_EndCallback">
            <input type="button" value="Generate" onclick="CbpButtons.PerformCallback('GenerateReport');" />
        </dxcp:ASPxCallbackPanel>
        <asp:Button ID="btnhide" runat="server" OnClick="btnhide_Click" style="display:none" />
        <asp:Button ID="btnReportExport" runat="server" OnClick="btnReportExport_Click" style="display:none" />
    </form>
</body>
</html>
