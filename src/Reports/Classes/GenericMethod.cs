using System;
using System.Configuration;
using System.Data;

public class GenericMethod
{
    /// <summary>
    /// The connection string is read from appSettings "DBConnectionDefault" when the object is
    /// constructed.
    /// </summary>
    DBEngine oDBEngine = new DBEngine(ConfigurationManager.AppSettings["DBConnectionDefault"]);

    // The report names of a type, as Text and Value (the short name).
    public DataTable GetFileName(string fileType)
    {
        return oDBEngine.GetDataTable("Master_FileDetail", "FileDetail_Name as \"Text\", FileDetail_ShortName as \"Value\"", "FileDetail_Type=@p0", fileType);
    }

    // The definition row of a report: type, short name, name, stored procedure, remarks.
    public DataTable GetFileDetail(string fileType, string shortName)
    {
        return oDBEngine.GetDataTable("Master_FileDetail", "*", "FileDetail_Type=@p0 and FileDetail_ShortName=@p1", fileType, shortName);
    }

    public DateTime GetDate()
    {
        // Local server time, not UTC.
        return DateTime.Now;
    }

    // True when obj (a DataSet "DS", or a DataTable "DT"/"DataTable") is null or has fewer than minRows rows in its (first) table.
    public bool isObjNull(string objType, object obj, int minRows = 1)
    {
        DataSet dataSet = obj as DataSet;
        // A DataSet with no tables counts as null. objType is never read; only the object's own
        // type decides.
        DataTable table = dataSet == null ? obj as DataTable : dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
        // Example: with minRows 2, a table of one row gives true.
        return table == null || table.Rows.Count < minRows;
    }
}
