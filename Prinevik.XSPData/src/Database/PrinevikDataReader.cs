/*
 * Wraps a data reader together with the connection it was opened on, so closing the wrapper closes
 * both. The typed getters turn database nulls into fixed values of the requested type, so callers
 * need no null checks. In exchange, a stored -1, empty string or false can't be told apart from a
 * null.
 */
using System;
using System.Data.OleDb;

namespace Prinevik.XSPData.Database
{
    internal sealed class PrinevikDataReader : IDisposable
    {
        OleDbDataReader reader = null;
        OleDbConnection conn = null;
        /// <summary>
        /// Set by Close, so that Dispose, and the finalizer through it, close nothing a second
        /// time.
        /// </summary>
        bool isClosed = false;

        public PrinevikDataReader(OleDbDataReader reader, OleDbConnection conn)
        {
            this.reader = reader;
            this.conn = conn;
        }

        public bool Read()
        {
            return reader.Read();
        }

        public int FieldCount { get { return reader.FieldCount; } }

        public string GetName(int index)
        {
            return reader.GetName(index);
        }

        public Type GetFieldType(int index)
        {
            return reader.GetFieldType(index);
        }

        /// <summary>
        /// Closes the reader first, then the connection it reads from.
        /// </summary>
        public void Close()
        {
            reader.Close();
            conn.Close();
            isClosed = true;
        }

        public void Dispose()
        {
            if (!isClosed)
                Close();
        }

        ~PrinevikDataReader()
        {
            Dispose();
        }

        public short GetInt16(int index)
        {
            // A null in the database yields -1, here and in every numeric getter below.
            if (reader.IsDBNull(index))
                return -1;
            if (reader[index] == null)
                return -1;
            return reader.GetInt16(index);
        }

        public int GetInt32(int index)
        {
            if (reader.IsDBNull(index))
                return -1;
            if (reader[index] == null)
                return -1;
            return reader.GetInt32(index);
        }

        public float GetSingle(int index)
        {
            if (reader.IsDBNull(index))
                return -1;
            if (reader[index] == null)
                return -1;
            return reader.GetFloat(index);
        }

        public double GetDouble(int index)
        {
            if (reader.IsDBNull(index))
                return -1;
            if (reader[index] == null)
                return -1;
            return reader.GetDouble(index);
        }

        public decimal GetDecimal(int index)
        {
            if (reader.IsDBNull(index))
                return -1;
            if (reader[index] == null)
                return -1;
            return reader.GetDecimal(index);
        }

        public DateTime GetDateTime(int index)
        {
            // A null date yields the fixed value built here instead of throwing.
            if (reader.IsDBNull(index))
                return new DateTime(9999, 12, 31);
            if (reader[index] == null)
                return new DateTime(9999, 12, 31);
            return reader.GetDateTime(index);
        }

        public string GetString(int index)
        {
            // Null text comes back as an empty string, never as null.
            if (reader.IsDBNull(index))
                return "";
            if (reader[index] == null)
                return "";
            return reader.GetString(index);
        }

        public bool GetBoolean(int index)
        {
            // A null flag comes back as false.
            if (reader.IsDBNull(index))
                return false;
            if (reader[index] == null)
                return false;
            return reader.GetBoolean(index);
        }

    } //end of PrinevikDataReader
}
