/*
 * Produces an order-confirmation PDF report for the selected company, segment, branches or groups,
 * clients or brokers, and dates. On first load the page seeds the segment label, the default dates
 * and the segment list from session values. Client-side pickers send their choices through the
 * ASP.NET callback pair, which turns "key~id;name,..." into "key~id,..." for the browser to store
 * in hidden fields. On export, branch groups are expanded into branch ids, GetData builds the
 * stored-procedure parameters from the controls, hidden fields and session, and CreateReport fills
 * a Crystal Reports template and streams it as a PDF.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxCallbackPanel;
using DevExpress.Web.ASPxEditors;
using System.Configuration;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Text.RegularExpressions;

public partial class GenericRoutines_Reporting_GenericReport : System.Web.UI.Page, System.Web.UI.ICallbackEventHandler
{
    # region Define Variables
    Converter oconverter = new Converter();
    /// <summary>
    /// Opened on the DBConnectionDefault setting; CreateReport splits the same setting by position
    /// to log the report onto the database.
    /// </summary>
    DBEngine oDBEngine = new DBEngine(ConfigurationManager.AppSettings["DBConnectionDefault"]);
    DataSet ds = new DataSet();
    DataTable dtgroupcontactid = new DataTable();
    DataTable Distinctclient = new DataTable();
    ExcelFile objExcel = new ExcelFile();
    DataTable Distinctproduct = new DataTable();
    DataTable dtExport = new DataTable();
    /// <summary>
    /// Recreated inside each method that uses it rather than once per page.
    /// </summary>
    GenericMethod oGenericMethod;
    AspxHelper aspxHelper;
    /// <summary>
    /// Holds the callback reply between RaiseCallbackEvent and GetCallbackResult, which ASP.NET
    /// calls in that order on the same page instance; it stays null when the key is not recognised.
    /// </summary>
    string data;

    # endregion Define Variables

    /*----------Bind## Method ----------*/
    private void Bind_ImportFileName(string fileExtValue)
    {
        // Fills the report-name combo from GetFileName for the given extension value and puts a
        // "Select" item with value 0 at index 0. CbpButtons_Callback treats index 0 as no report
        // chosen, so the placeholder must stay first.
        oGenericMethod = new GenericMethod();
        aspxHelper = new AspxHelper();

        aspxHelper.Bind_Combo(CmbName);
        aspxHelper.Bind_Combo(CmbName, oGenericMethod.GetFileName(fileExtValue), "Text", "Value", 0);
        CmbName.Items.Insert(0, new DevExpress.Web.ASPxEditors.ListEditItem("Select", 0));
        CmbName.SelectedIndex = 0;
    }

    /*----------Bind GroupType ----------*/
    public void BindGroup()
    {
        // Lists each distinct gpm_Type from the group master, with a "Select GroupType" item of
        // value "0" at the top whether or not any rows came back.
        ddlgrouptype.Items.Clear();
        DataTable dsgroup = oDBEngine.GetDataTable("tbl_master_groupmaster", "distinct gpm_Type", null);
        if (dsgroup.Rows.Count > 0)
        {
            ddlgrouptype.DataSource = dsgroup;
            ddlgrouptype.DataTextField = "gpm_Type";
            ddlgrouptype.DataValueField = "gpm_Type";
            ddlgrouptype.DataBind();
            ddlgrouptype.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Select GroupType", "0"));
            dsgroup.Dispose();
        }
        else
        {
            ddlgrouptype.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Select GroupType", "0"));
        }
    }

    /// <summary>
    /// Accepts only letters, digits, underscores, apostrophes and commas, so "'A','B'" or "12,15"
    /// pass and "1;2" or anything with a space fails. Null is turned into an empty string, which
    /// matches because the pattern allows zero characters.
    /// </summary>
    private static bool IsSafeSqlList(string value)
    {
        return Regex.IsMatch(value ?? string.Empty, @"^[\w',]*$");
    }

    /// <summary>
    /// Applies only when the group dropdown text is "Branch Group": it turns the chosen branch
    /// groups into a comma list of branch ids and stores it in HiddenField_Branch. With "all", it
    /// takes every branch in the session's branch hierarchy that belongs to any group. Otherwise it
    /// uses the groups in HiddenField_BranchGroup, but only if that value passes IsSafeSqlList; if
    /// not, the table stays empty.
    /// </summary>
    private void fn_grpbranch()
    {
        if (ddlGroup.SelectedItem.Text == "Branch Group")
        {
            DataTable dsbranch = new DataTable();
            String branchid = null;
            if (rdbranchAll.Checked == true)
            {
                dsbranch = oDBEngine.GetDataTable("tbl_master_branch", "branch_id", "branch_id in(" + Session["userbranchHierarchy"].ToString() + ") and branch_id in (select distinct branchgroupmembers_branchid from trans_branchgroupmembers)");
               
            }
            else if (IsSafeSqlList(HiddenField_BranchGroup.Value))
            {
                dsbranch = oDBEngine.GetDataTable("tbl_master_branch", "branch_id", "branch_id in(" + Session["userbranchHierarchy"].ToString() + ") and branch_id in (select distinct branchgroupmembers_branchid from trans_branchgroupmembers where branchgroupmembers_branchgroupid in(" + HiddenField_BranchGroup.Value + "))");
            }
            // Rows with ids 3 and 7 give "3,7"; branchid starts as null so the first id is written
            // without a leading comma.
            if (dsbranch.Rows.Count > 0)
            {
                for (int j = 0; j < dsbranch.Rows.Count; j++)
                {
                    if (branchid == null)
                    {
                        branchid = dsbranch.Rows[j][0].ToString();
                    }
                    else
                    {
                        branchid = branchid + "," + dsbranch.Rows[j][0].ToString();
                    }
                }
            }
            // An empty result leaves the earlier HiddenField_Branch value in place instead of
            // blanking it.
            if (branchid != null)
            {
                HiddenField_Branch.Value = branchid;
            }
        }
    }
    #region Segment Methods

    /// <summary>
    /// Builds a comma list of exch_internalId values for the session's LastCompany, limited to the
    /// fixed exchange, segment and membership-type filter in both queries, and writes it to
    /// HiddenField_Segment.
    /// </summary>
    private void fn_Segment()
    {
        string SegmentId = null;
        DataTable dtsegment = new DataTable();
        // With "all" checked, every matching segment of the company is taken, whatever is already
        // in the hidden field.
        if (rdbSegmentAll.Checked == true)
        {
            dtsegment = oDBEngine.GetDataTable("tbl_master_companyExchange", "exch_internalId", "exch_compId='" + Session["LastCompany"].ToString() + "' " +
                "AND ((exch_exchid in('EXN0000002','EXB0000001') and exch_segmentid in('CM','FO')) OR EXCH_MEMBERSHIPTYPE IN('NSDL','CDSL'))");
            if (dtsegment.Rows.Count > 0)
            {
                for (int j = 0; j < dtsegment.Rows.Count; j++)
                {
                    if (SegmentId == null)
                    {
                        SegmentId = dtsegment.Rows[j][0].ToString();
                    }
                    else
                    {
                        SegmentId = SegmentId + "," + dtsegment.Rows[j][0].ToString();
                    }
                }
            }
        }
        else
        {
            // Otherwise the current hidden-field ids, such as the one BindSegmentHtml stores on
            // first load, are re-queried so that only those passing the same filter remain. A
            // value that fails IsSafeSqlList leaves the table empty.
            if (IsSafeSqlList(HiddenField_Segment.Value))
            {
                dtsegment = oDBEngine.GetDataTable("tbl_master_companyExchange", "exch_internalId", "exch_compId='" + Session["LastCompany"].ToString() + "' and exch_internalId in(" + HiddenField_Segment.Value + ") " +
                    "AND ((exch_exchid in('EXN0000002','EXB0000001') and exch_segmentid in('CM','FO')) OR EXCH_MEMBERSHIPTYPE IN('NSDL','CDSL'))");
            }
            if (dtsegment.Rows.Count > 0)
            {
                for (int j = 0; j < dtsegment.Rows.Count; j++)
                {
                    if (SegmentId == null)
                    {
                        SegmentId = dtsegment.Rows[j][0].ToString();
                    }
                    else
                    {
                        SegmentId = SegmentId + "," + dtsegment.Rows[j][0].ToString();
                    }
                }
            }
        }
        // As in fn_grpbranch, an empty result leaves the hidden field unchanged.
        if (SegmentId != null)
        {
            HiddenField_Segment.Value = SegmentId;
        }
    }

    #endregion Segment Methods



    /// <summary>
    /// Sets the single "to" date to GetDate and picks a default period running from the first of a
    /// month to a day in that month.
    /// </summary>
    protected void SetDateFinYear()
    {
        DateTime fyFrom = Convert.ToDateTime(Session["FinYearStart"].ToString());
        DateTime fyTo = Convert.ToDateTime(Session["FinYearEnd"].ToString());
        oGenericMethod = new GenericMethod();
        DateTime dt = oGenericMethod.GetDate();
        ToDate.Date = dt;
       
        // For these segment ids, the period comes from the first comma-separated part of the
        // session's StartdateFundsPayindate, running from the first of that month to that date.
        if (Session["ExchangeSegmentID"].ToString() == "1" || Session["ExchangeSegmentID"].ToString() == "4" || Session["ExchangeSegmentID"].ToString() == "15" || Session["ExchangeSegmentID"].ToString() == "19")
        {
            string settlementdt = Session["StartdateFundsPayindate"].ToString();

            dt = Convert.ToDateTime(settlementdt.Split(',')[0]);
            DtFrom.Value = new DateTime(dt.Year, dt.Month, 1);
          
            DtTo.Value = dt;
            

        }
        else if (fyTo < dt)
        {
            DtFrom.Value = new DateTime(fyTo.Year, fyTo.Month, 1);
            DtTo.Value = fyTo;
        }
        else if (fyTo > dt)
        {
            DtFrom.Value = new DateTime(dt.Year, dt.Month, 1);
            DtTo.Value = dt;
        }
        else
        {
            DtFrom.Value = new DateTime(dt.Year, dt.Month, 1);
            DtTo.Value = dt;
        }

    }
    /// <summary>
    /// Finds the company segment whose label matches the name of the user's last segment. The label
    /// is the exchange short name plus "-" plus the segment id, or the membership type when no
    /// exchange name is found. The first match is shown in brackets and its internal id is stored
    /// as the default segment; with no match, both stay as they were.
    /// </summary>
    private void BindSegmentHtml()
    {
        DataTable dtsegment = oDBEngine.GetDataTable("(select exch_internalId,isnull((select exh_shortName from tbl_master_Exchange where exh_cntId=tbl_master_companyExchange.exch_exchId)+'-'+exch_segmentId" +
            ",exch_membershiptype) as Comp from tbl_master_companyExchange where exch_compid='" + Session["LastCompany"].ToString() + "') as D"
            , "*", "Comp in(select seg_name from tbl_master_segment where seg_id=" + Session["userlastsegment"].ToString() + ")");
        if (dtsegment.Rows.Count > 0)
        {
            litSegmentMain.InnerText = '[' + dtsegment.Rows[0][1].ToString() + ']';
            HiddenField_Segment.Value = dtsegment.Rows[0][0].ToString();
        }
    }

    /// <summary>
    /// Reads the filters from the controls and session, passes them to the stored procedure named
    /// in the file-detail lookup, and returns its DataSet. It returns null when the lookup has no
    /// row or the result is empty.
    /// </summary>
    private DataSet GetData()
    {
        string BROKERS = string.Empty;
        string CLIENTS = string.Empty;
        string BRANCHORGROUP = string.Empty;
        string GROUPTYPE = string.Empty;
        string Segment = string.Empty;
        // View-by "2" reports by broker ("BO") and "1" by client ("NA"); any other value leaves
        // BROKERS and CLIENTS empty. "ALL" replaces the id list when the matching "all" option is
        // checked.
        if (ddlviewby.SelectedItem.Value == "2")
        {
            BROKERS = "BO";
            if (rdbbrokerall.Checked == true)
            {
                CLIENTS = "ALL";
            }

            else { CLIENTS = HiddenField_Broker.Value; }
        }

        if (ddlviewby.SelectedItem.Value == "1")
        {
            BROKERS = "NA";

            if (rdbClientALL.Checked == true)
            {
                CLIENTS = "ALL";
            }

            else { CLIENTS = HiddenField_Client.Value; }
        }

        // Group mode "0" uses branch ids with the branch "all" option. Mode "1" sends the selected
        // group type with the group ids. Any other mode sends branch ids but reads the group-type
        // "all" option.
        if (ddlGroup.SelectedItem.Value == "0")
        {
            GROUPTYPE = "BRANCH";
            if (rdbranchAll.Checked == true)
            {
                BRANCHORGROUP = "ALL";
            }
            else
            {

                BRANCHORGROUP = HiddenField_Branch.Value;
            }
        }

        else if (ddlGroup.SelectedItem.Value == "1")
        {
            GROUPTYPE = ddlgrouptype.SelectedItem.Text.Trim();
            if (rdddlgrouptypeAll.Checked == true)
            {

                BRANCHORGROUP = "ALL";
            }
            else
            {

                BRANCHORGROUP = HiddenField_Group.Value;
            }
        }
        else
        {
            GROUPTYPE = "BRANCH";
            if (rdddlgrouptypeAll.Checked == true)
            {
                BRANCHORGROUP = "ALL";
            }
            else
            {
                BRANCHORGROUP = HiddenField_Branch.Value;
            }
        }



        // The segment filter is either "ALL" or the session's UserSegId; the ids in
        // HiddenField_Segment are not sent here.
        if (rdbSegmentAll.Checked == true)
            Segment = "ALL";
        else
            Segment = Convert.ToString(Session["UserSegId"]);

        string strTODATE = String.Empty;
        string strFROMDATE = String.Empty;

        // "P" sends a period as yyyy-MM-dd strings. Any other choice sends only the "to" date and
        // an empty "from" date.
        if (RblDatePeriod.SelectedItem.Value == "P")
        {
            DateTime DtFromDate = Convert.ToDateTime(DtFrom.Value);
            strFROMDATE = DtFromDate.ToString("yyyy-MM-dd");
            DateTime DtToDate = Convert.ToDateTime(DtTo.Value);
            strTODATE = DtToDate.ToString("yyyy-MM-dd");
        }
        else
        {
            DateTime ToDateTime = Convert.ToDateTime(ToDate.Value);
            strTODATE = ToDateTime.ToString("yyyy-MM-dd");
            strFROMDATE = String.Empty;
        }

        // Each of the twelve entries joins name, DB type, size, value and direction with "|", for
        // example "Company|NVarChar|10|<LastCompany>|InputParameter".
        string[] paramValue = new string[12];
        paramValue[0] = "Company|"
           + GenericStoreProcedure.ParamDBType.NVarChar
           + "|10|"
           + Session["LastCompany"]
           + "|"
           + GenericStoreProcedure.ParamType.InputParameter;
        paramValue[1] = "segment|"
           + GenericStoreProcedure.ParamDBType.NVarChar
           + "|10|"
           + Segment
           + "|"
           + GenericStoreProcedure.ParamType.InputParameter;
        paramValue[2] = "FinYear|"
           + GenericStoreProcedure.ParamDBType.NVarChar
           + "|10|"
           + Session["LastFinYear"]
           + "|"
           + GenericStoreProcedure.ParamType.InputParameter;
        paramValue[3] = "ToDate|"
           + GenericStoreProcedure.ParamDBType.NVarChar
           + "|20|"
           + strTODATE
           + "|"
           + GenericStoreProcedure.ParamType.InputParameter;
        paramValue[4] = "MasterSegment|"
           + GenericStoreProcedure.ParamDBType.NVarChar
           + "|20|"
           + Session["ExchangeSegmentID"].ToString()
           + "|"
           + GenericStoreProcedure.ParamType.InputParameter;
        paramValue[5] = "GroupType|"
            + GenericStoreProcedure.ParamDBType.NVarChar
             + "|200|"
              + GROUPTYPE
             + "|"
             + GenericStoreProcedure.ParamType.InputParameter;
        paramValue[6] = "GroupBranchId|"
           + GenericStoreProcedure.ParamDBType.NVarChar
           + "|500|"
             + BRANCHORGROUP
          + "|"
          + GenericStoreProcedure.ParamType.InputParameter;
        paramValue[7] = "ClientsID|"
           + GenericStoreProcedure.ParamDBType.NVarChar
           + "|500|"
           + CLIENTS
           + "|"
           + GenericStoreProcedure.ParamType.InputParameter;
        paramValue[8] = "Broker|"
           + GenericStoreProcedure.ParamDBType.NVarChar
           + "|200|"
           + BROKERS
           + "|"
           + GenericStoreProcedure.ParamType.InputParameter;
        paramValue[9] = "userbranchHierarchy|"
           + GenericStoreProcedure.ParamDBType.NVarChar
           + "|200|"
           + Convert.ToString(Session["userbranchHierarchy"])
           + "|"
           + GenericStoreProcedure.ParamType.InputParameter;
        paramValue[10] = "UserSegID|"
           + GenericStoreProcedure.ParamDBType.NVarChar
           + "|10|"
           + Convert.ToString(Session["UserSegID"])
           + "|"
           + GenericStoreProcedure.ParamType.InputParameter;
        paramValue[11] = "FromDate|"
          + GenericStoreProcedure.ParamDBType.NVarChar
          + "|20|"
          + strFROMDATE
          + "|"
          + GenericStoreProcedure.ParamType.InputParameter;


        GenericStoreProcedure objSP = new GenericStoreProcedure();
        oGenericMethod = new GenericMethod();
        DataSet dsReport_Order = new DataSet();
        // Column 3 of the first row of this lookup holds the stored-procedure name; both calls
        // below use the same parameter array.
        DataTable dtSPMST_Import = oGenericMethod.GetFileDetail("6", "OCS");
        if (!oGenericMethod.isObjNull("DT", dtSPMST_Import, 1))
        {
            string strSP_Name = Convert.ToString(dtSPMST_Import.Rows[0][3]);
            objSP.PrepareExecuteSpContent(paramValue, strSP_Name);
            dsReport_Order = objSP.Procedure_DataSet(paramValue, strSP_Name);
            if (!oGenericMethod.isObjNull("DS", dsReport_Order))
                return dsReport_Order;
        }
        return null;
    }

    /// <summary>
    /// Fills the OrderConfirmationSlip Crystal Reports template with the DataSet and the header,
    /// footer and print options, then writes it to the current response as a PDF download.
    /// </summary>
    private void CreateReport(DataSet ds)
    {
        oGenericMethod = new GenericMethod();
        ReportDocument oRPT = new ReportDocument();
        DataTable dtHeaderFooters = null;
        string strheader = string.Empty;
        string strfooter = string.Empty;
        int headerId;
        int footerId;

        // The header and footer ids are parsed as integers before they go into the query, so any
        // non-numeric value skips the lookup and an empty string is passed to the report.
        if (txtHeader_hidden.Value.Length > 0 && int.TryParse(txtHeader_hidden.Value, out headerId))
        {
            dtHeaderFooters = oDBEngine.GetDataTable("Master_HeaderFooter ", "Ltrim(Rtrim(HeaderFooter_Content)) Content", "HeaderFooter_id=" + headerId);
            if (!oGenericMethod.isObjNull("DataTable", dtHeaderFooters))
            {
                strheader = Convert.ToString(dtHeaderFooters.Rows[0][0]);

            }
        }
        if (txtFooter_hidden.Value.Length > 0 && int.TryParse(txtFooter_hidden.Value, out footerId))
        {
            dtHeaderFooters = oDBEngine.GetDataTable("Master_HeaderFooter ", "Ltrim(Rtrim(HeaderFooter_Content)) Content", "HeaderFooter_id=" + footerId);
            if (!oGenericMethod.isObjNull("DataTable", dtHeaderFooters))
            {
                strfooter = Convert.ToString(dtHeaderFooters.Rows[0][0]);

            }
        }

        // Writes the DataSet's XML schema as OrderConfirmationSlip.xsd under the SaveCSVsql folder
        // on every export.
        ds.WriteXmlSchema(ConfigurationManager.AppSettings["SaveCSVsql"] + "\\reports\\OrderConfirmationSlip.xsd");


        string DBConnectionDefault = System.Configuration.ConfigurationManager.AppSettings["DBConnectionDefault"];

        // SetDatabaseLogon takes user, password, server and database, so the connection string is
        // read by position: the third and fourth "key=value" parts are user and password, and the
        // first and second are server and database. For "a=Srv;b=Db;c=U;d=P" this gives U, P, Srv
        // and Db, taking the text after the first "=" and trimming it.
        string[] strArrConn = DBConnectionDefault.Split(';');
        string strPath = Server.MapPath("..\\Reporting\\RPT\\OrderConfirmationSlip.rpt");
        DateTime time = DateTime.Now;
        // Removing "/", ":" and "." leaves "MMddyyyy hhmmssfff" digits with the space kept, on a
        // 12-hour clock with no AM/PM marker.
        String strTimeFormat = time.ToString("MM/dd/yyyy hh:mm:ss.fff").Replace("/", "").Replace(":", "").Replace(".", "");

        oRPT.Load(strPath);
        oRPT.SetDatabaseLogon(strArrConn[2].Substring(strArrConn[2].IndexOf("=") + 1).Trim(), strArrConn[3].Substring(strArrConn[3].IndexOf("=") + 1).Trim(), strArrConn[0].Substring(strArrConn[0].IndexOf("=") + 1).Trim(), strArrConn[1].Substring(strArrConn[1].IndexOf("=") + 1).Trim(), false);

        oRPT.SetDataSource(ds);

        oRPT.SetParameterValue("@PrintDate", DateTime.Now.ToString("dd-MM-yyyy"));
        oRPT.SetParameterValue("@FinacialYear", Convert.ToString(Session["LastFinYear"]));
        oRPT.SetParameterValue("@Header", strheader);
        oRPT.SetParameterValue("@Footer", strfooter);
        // The template receives "YES" or "NO" for both-side printing.
        if (ChkBothSidePrint.Checked)
        {
            oRPT.SetParameterValue("@BothSidePrint", "YES");
        }
        else
        {
            oRPT.SetParameterValue("@BothSidePrint", "NO");
        }

        // The final argument makes the PDF an attachment named "OrderConfirmationSlip_" plus the
        // timestamp.
        oRPT.ExportToHttpResponse(ExportFormatType.PortableDocFormat, System.Web.HttpContext.Current.Response, true, "OrderConfirmationSlip_" + strTimeFormat);

        oRPT.Dispose();
        GC.Collect();

    }

    #region Events
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing userid only queues the client SignOff script; the rest of the load still runs.
        if (Context.Session["userid"] == null)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "SignOff", "<script>SignOff();</script>");
        }

        // Defines the client function CallServer(arg, context), which sends arg to
        // RaiseCallbackEvent and hands the reply to the client's ReceiveServerData.
        String cbReference = Page.ClientScript.GetCallbackEventReference(this, "arg", "ReceiveServerData", "context");
        String callbackScript = "function CallServer(arg, context){ " + cbReference + ";}";
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "CallServer", callbackScript, true);
        if (!IsPostBack)
        {
            // Order matters: BindSegmentHtml stores the default segment id before fn_Segment may
            // re-filter it, and both run only on the first request.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "JScript", "<script language='javascript'>Page_Load();</script>");
            BindSegmentHtml();
            SetDateFinYear();

            fn_Segment();
            Bind_ImportFileName("6");
        }
    }


    #endregion

    #region Select Button

    #region GroupType

    #endregion
    #endregion

    #region ICallbackEventHandler Members
    /// <summary>
    /// Expects "key~item,item,..." where each item is "id;name". For example,
    /// "Branch~12;Main,15;North" sets data to "Branch~12,15". Each item must contain ";" because
    /// the name part is read, and Clients and Broker are joined the same way as the other keys.
    /// </summary>
    void System.Web.UI.ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
    {
        string[] strSplitValue = eventArgument.Split('~');

        string[] strSplitComma = strSplitValue[1].Split(',');
        string values = "";
        string valuewithname = "";


        for (int i = 0; i < strSplitComma.Length; i++)
        {
            if (strSplitValue[0] != "Clients" && strSplitValue[0] != "Broker")
            {
                string strkey_Val = strSplitComma[i];
                string[] strKey_ValSplit = strkey_Val.Split(';');
                if (values == "")
                {
                    values = strKey_ValSplit[0];
                    valuewithname = strKey_ValSplit[0] + ";" + strKey_ValSplit[1];
                }
                else
                {
                    values = values + "," + strKey_ValSplit[0];
                    valuewithname = valuewithname + "," + strKey_ValSplit[0] + ";" + strKey_ValSplit[1];
                }
            }
            else
            {
                if (strSplitValue[0] != "Segment")
                {
                    string strkey_Val = strSplitComma[i];
                    string[] strKey_ValSplit = strkey_Val.Split(';');
                    if (values == "")
                    {
                        values = strKey_ValSplit[0];
                        valuewithname = strKey_ValSplit[0] + ";" + strKey_ValSplit[1];
                    }
                    else
                    {
                        values = values + "," + strKey_ValSplit[0];
                        valuewithname = valuewithname + "," + strKey_ValSplit[0] + ";" + strKey_ValSplit[1];
                    }
                }
                else
                {
                    string strkey_Val = strSplitComma[i];
                    string[] strKey_ValSplit = strkey_Val.Split(';');
                    string strkey_Valsegment = strKey_ValSplit[0];
                    string[] strKey_ValSplitsegment = strkey_Valsegment.Split('-');
                    if (values == "")
                    {
                        if (strSplitValue[0] == "MAILEMPLOYEE")
                        {
                            values = strKey_ValSplitsegment[0];
                        }
                        else
                        {
                            values = "'" + strKey_ValSplitsegment[0] + "'";
                            valuewithname = "'" + strKey_ValSplitsegment[0] + "';" + strKey_ValSplit[1];
                        }
                    }
                    else
                    {
                        if (strSplitValue[0] == "MAILEMPLOYEE")
                        {
                            values = values + "," + strKey_ValSplitsegment[0];
                        }
                        else
                        {
                            values = values + ",'" + strKey_ValSplitsegment[0] + "'";
                            valuewithname = valuewithname + ",'" + strKey_ValSplitsegment[0] + "';" + strKey_ValSplit[1];
                        }
                    }
                }
            }
        }
        // Only the listed keys set data; any other key leaves it null for GetCallbackResult.
        if (strSplitValue[0] == "Clients")
        {
            data = "Clients~" + values;

            return;
        }
        else if (strSplitValue[0] == "Broker")
        {
            data = "Broker~" + values;

            return;
        }
        else if (strSplitValue[0] == "BranchGroup")
        {
            data = "BranchGroup~" + values;

            return;
        }
        else if (strSplitValue[0] == "Group")
        {
            data = "Group~" + values;

            return;
        }

        else if (strSplitValue[0] == "Branch")
        {
            data = "Branch~" + values;

            return;
        }
        else if (strSplitValue[0] == "MAILEMPLOYEE")
        {
            data = "MAILEMPLOYEE~" + values;

            return;
        }
        else if (strSplitValue[0] == "Segment")
        {
            data = "Segment~" + values;

            return;
        }
    }

    string System.Web.UI.ICallbackEventHandler.GetCallbackResult()
    {
        return data;
    }
    #endregion

    /// <summary>
    /// Recomputes the segment list on this postback and refills the group types when group mode "1"
    /// has no groups chosen.
    /// </summary>
    protected void btnhide_Click(object sender, EventArgs e)
    {
        fn_Segment();
        if (ddlGroup.SelectedItem.Value == "1" && HiddenField_Group.Value.Trim() == "")
        {
            BindGroup();
        }
    }
    protected void CbpButtons_Callback(object source, CallbackEventArgsBase e)
    {
        // Both client properties are cleared first so no value from an earlier callback reaches
        // the browser.
        CbpButtons.JSProperties["cpClientMsg"] = null;
        CbpButtons.JSProperties["cpCommand"] = null;
        string[] parameter = e.Parameter.Split('~');
        // Only "GenerateReport" with a real report selected sets cpCommand to "Generate" and
        // returns early; every other parameter, or no selection, sends the "not selected" message.
        switch (parameter[0])
        {
            case "GenerateReport":
                if (CmbName.SelectedIndex != 0)
                {
                    CbpButtons.JSProperties["cpCommand"] = "Generate";
                    return;
                }
                break;

        }
        CbpButtons.JSProperties["cpClientMsg"] = "Report Name Not Selected!!!";
    }




    protected void btnReportExport_Click(object sender, EventArgs e)
    {
        // fn_grpbranch runs first so that HiddenField_Branch holds the expanded branch ids when
        // GetData reads it.
        fn_grpbranch();
        oGenericMethod = new GenericMethod();
        DataSet dsReport = GetData();
        // A null or empty result from GetData skips the export, so no PDF is written to the
        // response.
        if (!oGenericMethod.isObjNull("DS", dsReport, 1))
        {
            CreateReport(dsReport);
        }
    }
   
    
}
