// Stand-in for the Microsoft Jet OLE DB provider (System.Data.OleDb over an Access database), which Mono
// does not have. Compiled into Prinevik.XSPData, where these internal classes take the place of the
// framework's (warning CS0436). Only the members the data layer calls. The database file is the connection
// string's Data Source; the SQL is handed to SQLite through Mono.Data.Sqlite after the Jet forms that
// SQLite rejects are rewritten, outside quoted strings only. Jet's True is kept as -1.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal sealed class OleDbConnection : IDisposable
	{
		internal SqliteConnection sqlite;

		public OleDbConnection(string connectionString)
		{
			string file = Regex.Match(connectionString, @"(?:^|;)\s*Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value;
			file = file.Replace('\\', Path.DirectorySeparatorChar);
			sqlite = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True;Default Timeout=30");
		}

		public void Open()
		{
			sqlite.Open();
		}

		public void Close()
		{
			sqlite.Close();
		}

		public void Dispose()
		{
			sqlite.Dispose();
		}
	}

	internal sealed class OleDbCommand
	{
		SqliteCommand command;

		public OleDbCommand(string sql, OleDbConnection connection)
		{
			command = new SqliteCommand(JetSql.ToSqlite(sql), connection.sqlite);
		}

		public int ExecuteNonQuery()
		{
			return command.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			// Jet's Integer (Long) is 32 bits; SQLite hands every integer back as a long.
			object ret = command.ExecuteScalar();
			if (ret is long && (long)ret >= int.MinValue && (long)ret <= int.MaxValue)
				return (int)(long)ret;
			return ret;
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(command.ExecuteReader());
		}
	}

	internal sealed class OleDbDataReader
	{
		SqliteDataReader reader;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			this.reader = reader;
		}

		public bool Read() { return reader.Read(); }
		public int FieldCount { get { return reader.FieldCount; } }
		public string GetName(int i) { return reader.GetName(i); }
		public bool IsDBNull(int i) { return reader.IsDBNull(i); }
		public object this[int i] { get { return reader[i]; } }
		public void Close() { reader.Close(); }

		public Type GetFieldType(int i)
		{
			Type t = reader.GetFieldType(i);
			return t == typeof(long) ? typeof(int) : t;
		}

		public short GetInt16(int i) { return Convert.ToInt16(reader.GetValue(i)); }
		public int GetInt32(int i) { return Convert.ToInt32(reader.GetValue(i)); }
		public float GetFloat(int i) { return Convert.ToSingle(reader.GetValue(i), CultureInfo.InvariantCulture); }
		public double GetDouble(int i) { return Convert.ToDouble(reader.GetValue(i), CultureInfo.InvariantCulture); }
		public decimal GetDecimal(int i) { return Convert.ToDecimal(reader.GetValue(i), CultureInfo.InvariantCulture); }
		public DateTime GetDateTime(int i) { return reader.GetDateTime(i); }
		public string GetString(int i) { return Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture); }
		public bool GetBoolean(int i) { return Convert.ToInt64(reader.GetValue(i)) != 0; }
	}

	/// <summary>Rewrites the Jet SQL forms the data layer sends that SQLite does not take.</summary>
	internal sealed class JetSql
	{
		static readonly CultureInfo english = CultureInfo.CreateSpecificCulture("en-US");

		public static string ToSqlite(string sql)
		{
			// Quoted strings ('...' with '' inside) are data: only the text between them is rewritten.
			string[] parts = Regex.Split(sql, "('(?:[^']|'')*')");
			StringBuilder result = new StringBuilder();
			string limit = "";
			for (int i = 0; i < parts.Length; i++)
			{
				string part = parts[i];
				if (i % 2 == 0)
				{
					Match top = Regex.Match(part, @"\bTOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
					if (top.Success && limit.Length == 0)
					{
						limit = " LIMIT " + top.Groups[1].Value;
						part = part.Remove(top.Index, top.Length);
					}
					part = Regex.Replace(part, @"#(\d{1,2} \w{3} \d{4} \d{2}:\d{2}:\d{2})#", new MatchEvaluator(JetDate));
					part = Regex.Replace(part, @"\bTrue\b", "-1", RegexOptions.IgnoreCase);
					part = Regex.Replace(part, @"\bFalse\b", "0", RegexOptions.IgnoreCase);
					part = Regex.Replace(part, @"^\s*DELETE\s+(\*|[\w\[\]\.]+)\s+FROM\b", "DELETE FROM", RegexOptions.IgnoreCase);
					// Jet's index names belong to their table, SQLite's to the database: "<table>_<name>".
					part = Regex.Replace(part, @"^\s*DROP\s+INDEX\s+\[?(\w+)\]?\s+ON\s+\[?(\w+)\]?", "DROP INDEX IF EXISTS [$2_$1]", RegexOptions.IgnoreCase);
					part = Regex.Replace(part, @"^\s*CREATE\s+(UNIQUE\s+)?INDEX\s+\[?(\w+)\]?\s+ON\s+\[?(\w+)\]?", "CREATE $1INDEX [$3_$2] ON [$3]", RegexOptions.IgnoreCase);
					part = Regex.Replace(part, @"\s+WITH\s+(COMPRESSION|IGNORE\s+NULL)\b", "", RegexOptions.IgnoreCase);
					// Jet adds a NOT NULL column to a table holding rows (they stay empty until the
					// code fills them in); SQLite refuses that unless the NOT NULL goes.
					if (Regex.IsMatch(part, @"^\s*ALTER\s+TABLE\b.*\bADD\b", RegexOptions.IgnoreCase))
						part = Regex.Replace(part, @"\s+NOT\s+NULL\b", "", RegexOptions.IgnoreCase);
				}
				result.Append(part);
			}
			return result.ToString() + limit;
		}

		static string JetDate(Match m)
		{
			DateTime d = DateTime.ParseExact(m.Groups[1].Value, "dd MMM yyyy HH:mm:ss", english);
			return "'" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
		}
	}
}
