/*
 * Turns parameter strings into a named-argument function call and runs it. Both methods split each
 * string on '|'. PrepareExecuteSpContent takes the first part for the SQL text. Procedure_DataSet
 * binds that same name as a varchar sized by the third part, with the fourth part as its value.
 */
using System.Configuration;
using System.Data;
using Npgsql;
using NpgsqlTypes;

// Calls a stored procedure (a PostgreSQL function) with parameters given as "name|type|size|value|direction".
public class GenericStoreProcedure
{
    public enum ParamDBType { NVarChar }

    public enum ParamType { InputParameter }

    // select * from spName(name := @name, ...)
    public string PrepareExecuteSpContent(string[] paramValue, string spName)
    {
        string[] arguments = new string[paramValue.Length];
        for (int i = 0; i < paramValue.Length; i++)
        {
            string name = paramValue[i].Split('|')[0];
            // "FromDate|NVarChar|20|2026-12-01|InputParameter" gives "FromDate := @FromDate", so
            // each placeholder matches the name bound in Procedure_DataSet.
            arguments[i] = name + " := @" + name;
        }
        return "select * from " + spName + "(" + string.Join(", ", arguments) + ")";
    }

    public DataSet Procedure_DataSet(string[] paramValue, string spName)
    {
        DataSet dataSet = new DataSet();
        using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(PrepareExecuteSpContent(paramValue, spName), ConfigurationManager.AppSettings["DBConnectionDefault"]))
        {
            foreach (string param in paramValue)
            {
                string[] parts = param.Split('|');
                // int.Parse throws if the size part is missing or not a number, and every value is
                // sent as text.
                adapter.SelectCommand.Parameters.Add(new NpgsqlParameter(parts[0], NpgsqlDbType.Varchar, int.Parse(parts[2]))).Value = parts[3];
            }
            adapter.Fill(dataSet);
        }
        return dataSet;
    }
}
