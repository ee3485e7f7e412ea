using System.Data;
using Npgsql;

// Runs the page's queries on the database that the connection string names.
public class DBEngine
{
    readonly string connectionString;

    public DBEngine(string connectionString)
    {
        this.connectionString = connectionString;
    }

    // select fieldNames from tableName [where whereClause]
    public DataTable GetDataTable(string tableName, string fieldNames, string whereClause)
    {
        DataTable table = new DataTable();
        string sql = "select " + fieldNames + " from " + tableName + (whereClause == null ? "" : " where " + whereClause);
        using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(sql, connectionString))
        {
            adapter.Fill(table);
        }
        return table;
    }
}
