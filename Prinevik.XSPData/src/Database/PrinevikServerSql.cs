/*
 * Lazily builds one shared instance that points at a Jet OLE DB database file in the data folder,
 * and runs SQL text against it. Each query method opens its own connection, runs one command and
 * closes it. The exception is select, which hands the open connection to the returned reader for
 * the caller to close. The scalar helpers convert whatever numeric type the driver returns into
 * the requested type, and give -1, or null for strings, when there is no usable value.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
namespace Prinevik.XSPData.Database
{
    /// <summary>
    /// Generic provider of data functions for the oledb jet database provider
    /// </summary>
    public sealed class PrinevikServerSql
    {
        static PrinevikServerSql instance = null; //singleton class
        static string CONNECTION_STRING = "";

        /// <summary>
        /// Double-checked creation: the unlocked test avoids taking the lock on every access, and
        /// the test inside the lock stops two threads from each building an instance.
        /// </summary>
        public static PrinevikServerSql the
        {
            get
            {
                if (instance == null)
                    lock (CONNECTION_STRING)
                        if (instance == null)
                            instance = new PrinevikServerSql();
                return instance;
            }
        }

        private PrinevikServerSql()
        {
            // Data Source joins the folder path directly to the file name, so DataFolder must end
            // with a path separator.
            lock(CONNECTION_STRING)
            CONNECTION_STRING =
                "Provider=Microsoft.Jet.OLEDB.4.0;" +
                "Password=\"\";" +
                "User ID=Admin;" +
                "Data Source=" + PrinevikData.the.DataFolder + "SiteGenerator.sg;" +
                "Mode=Share Deny None;" +
                "Extended Properties=\"\";" +
                "Jet OLEDB:System database=\"\";" +
    "Jet OLEDB:Registry Path=\"\";" +
    "Jet OLEDB:Database Password=\"\";" +
    "Jet OLEDB:Engine Type=5;" +
    "Jet OLEDB:Database Locking Mode=1;" +
    "Jet OLEDB:Global Partial Bulk Ops=2;" +
    "Jet OLEDB:Global Bulk Transactions=1;" +
    "Jet OLEDB:New Database Password=\"\";" +
    "Jet OLEDB:Create System Database=False;" +
    "Jet OLEDB:Encrypt Database=False;" +
    "Jet OLEDB:Don't Copy Locale on Compact=False;" +
    "Jet OLEDB:Compact Without Replica Repair=False;" +
    "Jet OLEDB:SFP=False";
        }

        public string ConnectionString { get { return CONNECTION_STRING; } }

        public int executeNonQuery(string sql)
        {
            int ret = -1;
            using (OleDbConnection conn = new OleDbConnection(CONNECTION_STRING))
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(sql, conn);

                // Returns the driver's count of affected rows.
                ret = cmd.ExecuteNonQuery();

                conn.Close();
            }
            return ret;
        }

        public long selectLong(string sql)
        {
            object ret = null;
            using (OleDbConnection conn = new OleDbConnection(CONNECTION_STRING))
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(sql, conn);

                ret = cmd.ExecuteScalar();

                conn.Close();
            }
            // No row gives null. A database null, such as MAX over an empty table, comes back as
            // DBNull and falls through to the final -1, as does any type not tested here.
            if (ret == null)
                return -1;
            if (ret.GetType() == typeof(long))
                return (long)ret;
            if (ret.GetType() == typeof(int))
                return (int)ret;
            if (ret.GetType() == typeof(short))
                return (short)ret;
            // Fractional results are truncated toward zero, so 3.9 becomes 3 and -3.9 becomes -3.
            if (ret.GetType() == typeof(float))
                return (long)(float)ret; //unbox
            if (ret.GetType() == typeof(double))
                return (long)(double)ret; //unbox
            return -1;
        }

        public int selectInt(string sql)
        {
            object ret = null;
            using(OleDbConnection conn = new OleDbConnection(CONNECTION_STRING))
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(sql, conn);

                ret = cmd.ExecuteScalar();

                conn.Close();
            }
            if (ret == null)
                return -1;
            if (ret.GetType() == typeof(int))
                return (int)ret;
            if (ret.GetType() == typeof(long))
                return (int)(long)ret;
            if (ret.GetType() == typeof(short))
                return (short)ret;
            if (ret.GetType() == typeof(float))
                return (int)(float)ret; //unbox
            if (ret.GetType() == typeof(double))
                return (int)(double)ret; //unbox
            return -1;
        }

        public float selectSingle(string sql)
        {
            object ret = null;
            using (OleDbConnection conn = new OleDbConnection(CONNECTION_STRING))
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(sql, conn);

                ret = cmd.ExecuteScalar();

                conn.Close();
            }
            if (ret == null)
                return -1;
            if (ret.GetType() == typeof(double))
                return (float)(double)ret;
            if (ret.GetType() == typeof(float))
                return (float)ret;
            if (ret.GetType() == typeof(int))
                return (int)ret;
            if (ret.GetType() == typeof(short))
                return (short)ret;
            if (ret.GetType() == typeof(long))
                return (long)ret;
            return -1;
        }

        public string selectString(string sql)
        {
            object ret = null;
            using(OleDbConnection conn = new OleDbConnection(CONNECTION_STRING))
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(sql, conn);

                ret = cmd.ExecuteScalar();

                conn.Close();
            }
            // Anything other than a string, including no row or a database null, yields null.
            if(ret != null && ret.GetType() == typeof(string))
                return (string)ret;
            return null;
        }

        /// <summary>
        /// The connection stays open inside the returned reader. The caller must Close or Dispose
        /// it, for example through using, to release the connection.
        /// </summary>
        internal PrinevikDataReader select(string sql)
        {
            OleDbConnection conn = new OleDbConnection(CONNECTION_STRING);
            conn.Open();
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            return new PrinevikDataReader(cmd.ExecuteReader(), conn);
        }

        public int[] selectKeys(PrinevikDBEntity table, string where)
        {
            // By default rows are ordered by KeyTable and there is no row limit.
            return selectKeys(table.getTableName(), where, "KeyTable");
        }

        public int[] selectKeys(PrinevikDBEntity table, string where, string order)
        {
            return selectKeys(table.getTableName(), where, order, -1);
        }

        public int[] selectKeys(PrinevikDBEntity table, string where, string order, int topN)
        {
            return selectKeys(table.getTableName(), where, order, topN);
        }

        public int[] selectKeys(string table, string where)
        {
            return selectKeys(table, where, "KeyTable");
        }

        public int[] selectKeys(string table, string where, string order)
        {
            return selectKeys(table, where, order, -1);
        }


        public int[] selectKeys(string table, string where, string order, int topN)
        {
            string sql = "SELECT";
            // With topN 5, table T and where X=1, the text becomes SELECT TOP 5 KeyTable FROM T
            // WHERE X=1 ORDER BY KeyTable. The WHERE clause is always emitted, so where must be a
            // non-empty condition.
            if(topN > 0)
               sql += " TOP " + topN;
            sql += " KeyTable FROM " + table + " WHERE " + where + " ORDER BY " + order;

            ArrayList arl = null;

            using(OleDbConnection conn = new OleDbConnection(CONNECTION_STRING))
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(sql, conn);
                
                OleDbDataReader set = cmd.ExecuteReader();
                // The first column of every row must hold a 32-bit integer, because GetInt32 reads
                // it without conversion.
                arl = new ArrayList(10);
                // Only -1 means no limit. A topN of 0 or any other negative value leaves out TOP
                // but also stops the loop before the first row, so the result is an empty array.
                for(int i=0;set.Read() && (topN == -1 || i < topN);i++) //each row
                    arl.Add(set.GetInt32(0));

                conn.Close();
            }
            return (int[])arl.ToArray(typeof(int));
        }

        public string[] selectStrings(string sql)
        {
            ArrayList arl = null;

            using(OleDbConnection conn = new OleDbConnection(CONNECTION_STRING))
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(sql, conn);
                
                OleDbDataReader set = cmd.ExecuteReader();
                arl = new ArrayList(10);
                // Collects the first column of each row in row order; every value must be text for
                // GetString.
                while(set.Read()) //each row
                    arl.Add(set.GetString(0));

                conn.Close();
            }
            return (string[])arl.ToArray(typeof(string));
        }

    } //end of PrinevikServerSql
}
