// Stand-in for the C#-SQLite SQLiteDatabase wrapper (a real database file through SQLitePCLRaw's native SQLite).
using System;
using SQLitePCL;

namespace Community.CsharpSqlite
{
	public class SQLiteDatabase
	{
		private sqlite3 db;

		static SQLiteDatabase()
		{
			Batteries_V2.Init();
		}

		/// <summary>
		/// Opens the file, creating it when missing; throws when it cannot be opened.
		/// </summary>
		public SQLiteDatabase(string fileName)
		{
			int rc = raw.sqlite3_open(fileName, out db);
			if (rc != raw.SQLITE_OK)
			{
				string msg = raw.sqlite3_errstr(rc).utf8_to_string();
				raw.sqlite3_close(db);
				db = null;
				throw new Exception("Could not open database file: " + fileName + " (" + msg + ")");
			}
		}

		/// <summary>
		/// Null once the database is closed.
		/// </summary>
		public sqlite3 Connection()
		{
			return db;
		}

		public void CloseDatabase()
		{
			if (db != null)
			{
				raw.sqlite3_close_v2(db);
				db = null;
			}
		}

		/// <summary>
		/// Runs every ;-separated statement of the text in turn.
		/// </summary>
		public void ExecuteNonQuery(string query)
		{
			if (raw.sqlite3_exec(db, query) != raw.SQLITE_OK)
			{
				throw new Exception("SQL error: " + raw.sqlite3_errmsg(db).utf8_to_string() + " in " + query);
			}
		}

		/// <summary>
		/// Prepares one statement; bind its ? parameters, then ReadNextRow or Execute it. A statement
		/// that cannot be prepared (say, its table is missing) reads no rows and fails on Execute.
		/// </summary>
		public SQLiteDatabaseReader ExecuteQuery(string query)
		{
			sqlite3_stmt stmt;
			if (raw.sqlite3_prepare_v2(db, query, out stmt) != raw.SQLITE_OK)
			{
				return new SQLiteDatabaseReader(db, null, raw.sqlite3_errmsg(db).utf8_to_string() + " in " + query);
			}
			return new SQLiteDatabaseReader(db, stmt, null);
		}
	}
}
