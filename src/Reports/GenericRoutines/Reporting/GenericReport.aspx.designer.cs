// The controls of GenericReport.aspx that the page's code uses.
public partial class GenericRoutines_Reporting_GenericReport
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl litSegmentMain;
    protected global::DevExpress.Web.ASPxEditors.ASPxComboBox CmbName;
    protected global::System.Web.UI.WebControls.DropDownList ddlviewby;
    protected global::System.Web.UI.WebControls.RadioButton rdbClientALL;
    protected global::System.Web.UI.WebControls.RadioButton rdbbrokerall;
    protected global::System.Web.UI.WebControls.DropDownList ddlGroup;
    protected global::System.Web.UI.WebControls.RadioButton rdbranchAll;
    protected global::System.Web.UI.WebControls.DropDownList ddlgrouptype;
    protected global::System.Web.UI.WebControls.RadioButton rdddlgrouptypeAll;
    protected global::System.Web.UI.WebControls.RadioButton rdbSegmentAll;
    protected global::System.Web.UI.WebControls.RadioButtonList RblDatePeriod;
    protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit DtFrom;
    protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit DtTo;
    protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit ToDate;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtHeader_hidden;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtFooter_hidden;
    protected global::System.Web.UI.WebControls.CheckBox ChkBothSidePrint;
    protected global::System.Web.UI.WebControls.HiddenField HiddenField_Client;
    protected global::System.Web.UI.WebControls.HiddenField HiddenField_Broker;
    protected global::System.Web.UI.WebControls.HiddenField HiddenField_Branch;
    protected global::System.Web.UI.WebControls.HiddenField HiddenField_BranchGroup;
    protected global::System.Web.UI.WebControls.HiddenField HiddenField_Group;
    protected global::System.Web.UI.WebControls.HiddenField HiddenField_Segment;
    protected global::DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel CbpButtons;
}
