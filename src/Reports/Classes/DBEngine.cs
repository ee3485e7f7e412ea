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

    // select fieldNames from tableName [where whereClause], with @p0, @p1, ... of whereClause bound to values
    public DataTable GetDataTable(string tableName, string fieldNames, string whereClause, params object[] values)
    {
        DataTable table = new DataTable();
        // fieldNames, tableName and whereClause go into the SQL text as given; only values are
        // bound as parameters.
        string sql = "select " + fieldNames + " from " + tableName + (whereClause == null ? "" : " where " + whereClause);
        using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(sql, connectionString))
        {
            // Values bind by position, so values[0] is @p0. With a null whereClause, no
            // placeholder uses them.
            for (int i = 0; i < values.Length; i++) adapter.SelectCommand.Parameters.AddWithValue("p" + i, values[i]);
            adapter.Fill(table);
        }
        return table;
    }
}
