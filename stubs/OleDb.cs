// Stand-in for System.Data.OleDb, which Mono lacks: what myDataAccess calls, handed on to Npgsql.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Npgsql;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal NpgsqlConnection conn;

        public OleDbConnection(string connectionString)
        {
            conn = new NpgsqlConnection(connectionString);
        } // public OleDbConnection(string connectionString)

        public void Open()
        {
            conn.Open();
        } // public void Open()
    } // public class OleDbConnection

    public class OleDbParameterCollection : List<object>
    {
        public void AddWithValue(string name, object value)
        {
            Add(value);
        } // public void AddWithValue(string name, object value)
    } // public class OleDbParameterCollection : List<object>

    public class OleDbCommand
    {
        string sql;
        OleDbConnection connection;
        public OleDbParameterCollection Parameters = new OleDbParameterCollection();

        public OleDbCommand(string sql, OleDbConnection connection)
        {
            this.sql = sql;
            this.connection = connection;
        } // public OleDbCommand(string sql, OleDbConnection connection)

        public OleDbDataReader ExecuteReader()
        {
            int tNum = 0;
            string tSql = Parameters.Count.Equals(0) ? sql : Regex.Replace(sql, @"\?", m => "@p" + (++tNum));
            NpgsqlCommand objCmd = new NpgsqlCommand(tSql, connection.conn);
            for (int i = 0; i < Parameters.Count; i++)
            {
                objCmd.Parameters.AddWithValue("p" + (i + 1), Parameters[i]);
            } // for (int i = 0; i < Parameters.Count; i++)
            return new OleDbDataReader(objCmd.ExecuteReader(CommandBehavior.CloseConnection));
        } // public OleDbDataReader ExecuteReader()
    } // public class OleDbCommand

    public class OleDbDataReader : IDisposable
    {
        NpgsqlDataReader objDR;

        internal OleDbDataReader(NpgsqlDataReader objDR)
        {
            this.objDR = objDR;
        } // internal OleDbDataReader(NpgsqlDataReader objDR)

        public bool Read()
        {
            return objDR.Read();
        } // public bool Read()

        public object this[string name] { get { return objDR[name]; } }

        public object this[int i] { get { return objDR[i]; } }

        public void Dispose()
        {
            objDR.Dispose();
        } // public void Dispose()
    } // public class OleDbDataReader
} // namespace System.Data.OleDb
