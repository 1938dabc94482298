// Stand-in for the C#-SQLite SQLiteDatabaseReader wrapper (one prepared statement through SQLitePCLRaw).
using System;
using SQLitePCL;

namespace Community.CsharpSqlite
{
	public class SQLiteDatabaseReader
	{
		private sqlite3 db;
		private sqlite3_stmt stmt;
		private string error;
		private int bindIndex;

		public SQLiteDatabaseReader(sqlite3 db, sqlite3_stmt stmt, string error)
		{
			this.db = db;
			this.stmt = stmt;
			this.error = error;
		}

		/// <summary>
		/// The value of the named column in the current row: int, double, string, byte[] or null, by
		/// the stored type.
		/// </summary>
		public object this[string column]
		{
			get
			{
				int count = raw.sqlite3_column_count(stmt);
				for (int i = 0; i < count; i++)
				{
					if (raw.sqlite3_column_name(stmt, i).utf8_to_string() != column)
						continue;
					switch (raw.sqlite3_column_type(stmt, i))
					{
					case raw.SQLITE_INTEGER: return raw.sqlite3_column_int(stmt, i);
					case raw.SQLITE_FLOAT: return raw.sqlite3_column_double(stmt, i);
					case raw.SQLITE_TEXT: return raw.sqlite3_column_text(stmt, i).utf8_to_string();
					case raw.SQLITE_BLOB: return raw.sqlite3_column_blob(stmt, i).ToArray();
					default: return null;
					}
				}
				throw new IndexOutOfRangeException("No column " + column);
			}
		}

		public bool ReadNextRow()
		{
			if (stmt == null)
				return false;
			int rc = raw.sqlite3_step(stmt);
			if (rc == raw.SQLITE_ROW)
				return true;
			if (rc == raw.SQLITE_DONE)
				return false;
			throw new Exception("SQL error: " + raw.sqlite3_errmsg(db).utf8_to_string());
		}

		/// <summary>
		/// Binds the next ? parameter, in the order they appear.
		/// </summary>
		public void BindText(string value)
		{
			if (stmt != null)
				raw.sqlite3_bind_text(stmt, ++bindIndex, value);
		}

		public void BindDouble(double value)
		{
			if (stmt != null)
				raw.sqlite3_bind_double(stmt, ++bindIndex, value);
		}

		public void Execute()
		{
			if (error != null)
				throw new Exception("SQL error: " + error);
			while (ReadNextRow())
			{
			}
		}

		public void Cleanup()
		{
			if (stmt != null)
			{
				raw.sqlite3_finalize(stmt);
				stmt = null;
			}
		}
	}
}
