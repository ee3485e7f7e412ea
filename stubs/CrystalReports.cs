// Stand-in for Crystal Reports, a report renderer no package registry serves: Load wants the layout
// file, and the export is a plain PDF of the report's parameters and its data set's rows.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Web;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType { PortableDocFormat }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    using CrystalDecisions.Shared;

    public class ReportDocument : IDisposable
    {
        readonly List<string> lines = new List<string>();
        DataSet dataSet;

        /// <summary>
        /// Real Crystal Reports loads the layout from this file; the stub only checks that the file
        /// exists and reads nothing.
        /// </summary>
        public void Load(string fileName)
        {
            if (!File.Exists(fileName)) throw new FileNotFoundException("Report layout not found", fileName);
        }

        /// <summary>
        /// Ignores its arguments, whereas the real method applies the logon to the report's tables.
        /// </summary>
        public void SetDatabaseLogon(string user, string password, string server, string database, bool ignoreCase) { }

        public void SetDataSource(DataSet dataSet) { this.dataSet = dataSet; }

        public void SetParameterValue(string name, object value) { lines.Add(name + ": " + value); }

        public void ExportToHttpResponse(ExportFormatType format, HttpResponse response, bool asAttachment, string attachmentName)
        {
            foreach (DataTable table in dataSet.Tables)
            {
                List<string> columns = new List<string>();
                foreach (DataColumn column in table.Columns) columns.Add(column.ColumnName);
                lines.Add(string.Join(" | ", columns));
                foreach (DataRow row in table.Rows) lines.Add(string.Join(" | ", row.ItemArray));
            }
            response.Clear();
            response.ContentType = "application/pdf";
            response.AddHeader("Content-Disposition", (asAttachment ? "attachment" : "inline") + "; filename=\"" + attachmentName + ".pdf\"");
            response.BinaryWrite(Pdf());
            response.End();
        }

        // A4 pages of 60 lines in Courier; objects 1 catalog, 2 page tree, 3 font, then content and page by turns.
        byte[] Pdf()
        {
            List<string> objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", "", "<< /Type /Font /Subtype /Type1 /BaseFont /Courier >>" };
            StringBuilder kids = new StringBuilder();
            for (int first = 0; first < lines.Count; first += 60)
            {
                StringBuilder text = new StringBuilder("BT /F1 8 Tf 11 TL 30 812 Td");
                foreach (string line in lines.GetRange(first, Math.Min(60, lines.Count - first)))
                    text.Append(" (" + line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '");
                objects.Add("<< /Length " + (text.Length + 3) + " >>\nstream\n" + text + " ET\nendstream");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + objects.Count + " 0 R >>");
                kids.Append(objects.Count + " 0 R ");
            }
            objects[1] = "<< /Type /Pages /Kids [" + kids + "] /Count " + (objects.Count - 3) / 2 + " >>";
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            StringBuilder xref = new StringBuilder("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            for (int i = 0; i < objects.Count; i++)
            {
                xref.Append(pdf.Length.ToString("D10") + " 00000 n \n");
                pdf.Append(i + 1 + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            pdf.Append(xref + "trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + pdf.Length + "\n%%EOF\n");
            return Encoding.GetEncoding("iso-8859-1").GetBytes(pdf.ToString());
        }

        /// <summary>
        /// Empty, whereas the real Dispose closes the loaded report.
        /// </summary>
        public void Dispose() { }
    }
}
