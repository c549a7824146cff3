using System;
using System.Data.OleDb;

public class myDataAccess
{
    public enum NumChoices { Next }

    string connectionString;

    public myDataAccess(string connectionString)
    {
        this.connectionString = connectionString;
    } // public myDataAccess(string connectionString)

    public OleDbDataReader myDataReader(string sql, params object[] values)
    {
        // The connection closes with the reader.
        OleDbConnection objConn = new OleDbConnection(connectionString);
        objConn.Open();
        OleDbCommand objCmd = new OleDbCommand(sql, objConn);
        foreach (object tValue in values)
        {
            objCmd.Parameters.AddWithValue("?", tValue);
        } // foreach (object tValue in values)
        return objCmd.ExecuteReader();
    } // public OleDbDataReader myDataReader(string sql, params object[] values)

    public string getOneField(string sql, bool zeroIfEmpty, params object[] values)
    {
        string retVal = "";
        using (OleDbDataReader objDR = myDataReader(sql, values))
        {
            if (objDR.Read())
            {
                retVal = objDR[0].ToString();
            } // if (objDR.Read())
        } // using (OleDbDataReader objDR = myDataReader(sql, values))
        if (retVal.Equals("") && zeroIfEmpty)
        {
            retVal = "0";
        } // if (retVal.Equals("") && zeroIfEmpty)
        return retVal;
    } // public string getOneField(string sql, bool zeroIfEmpty, params object[] values)

    public string getNextARACNum(NumChoices choice, string name)
    {
        // Next moves the counter kept under the name on by one; with no such counter the result is "".
        return getOneField("UPDATE ARAC_NUMBERS SET NextNum = NextNum + 1 WHERE ARACName = ? RETURNING NextNum", false, name);
    } // public string getNextARACNum(NumChoices choice, string name)

    public void addLicenseRecordFull(params object[] values)
    {
        addRecord("LICENSE", values);
    } // public void addLicenseRecordFull(params object[] values)

    public void addRelatedNameRecord(params object[] values)
    {
        addRecord("RELATED_NAME", values);
    } // public void addRelatedNameRecord(params object[] values)

    public void addActionRecord(params object[] values)
    {
        addRecord("ACTION", values);
    } // public void addActionRecord(params object[] values)

    protected void addRecord(string table, object[] values)
    {
        // The values fill the table's columns in order, one "?" each.
        string tSql = "INSERT INTO " + table + " VALUES (" + String.Join(",", new String('?', values.Length).ToCharArray()) + ")";
        myDataReader(tSql, values).Dispose();
    } // protected void addRecord(string table, object[] values)
} // public class myDataAccess
