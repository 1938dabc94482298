// Stand-in for C#-SQLite's low-level Sqlite3 API (hands each call on to SQLitePCLRaw's native SQLite).
using System;

namespace Community.CsharpSqlite
{
	public static class Sqlite3
	{
		public const int SQLITE_OK = 0;
		public const int SQLITE_ROW = 100;
		public const int SQLITE_DONE = 101;

		public class sqlite3
		{
			internal SQLitePCL.sqlite3 handle;
		}

		public class Vdbe
		{
			internal SQLitePCL.sqlite3_stmt handle;
		}

		static Sqlite3()
		{
			SQLitePCL.Batteries_V2.Init();
		}

		public static int sqlite3_open(string fileName, ref sqlite3 db)
		{
			SQLitePCL.sqlite3 handle;
			int rc = SQLitePCL.raw.sqlite3_open(fileName, out handle);
			db = new sqlite3 { handle = handle };
			return rc;
		}

		/// <summary>
		/// Ignores callback, arg and errmsg. Unlike SQLite's exec, no row callback runs and no
		/// error text comes back.
		/// </summary>
		public static int sqlite3_exec(sqlite3 db, string sql, int callback, int arg, int errmsg)
		{
			return SQLitePCL.raw.sqlite3_exec(db.handle, sql);
		}

		/// <summary>
		/// Ignores nBytes and tail, and no tail text is handed back.
		/// </summary>
		public static int sqlite3_prepare_v2(sqlite3 db, string sql, int nBytes, ref Vdbe stmt, int tail)
		{
			SQLitePCL.sqlite3_stmt handle;
			int rc = SQLitePCL.raw.sqlite3_prepare_v2(db.handle, sql, out handle);
			stmt = rc == SQLITE_OK ? new Vdbe { handle = handle } : null;
			return rc;
		}

		public static int sqlite3_bind_text(Vdbe stmt, int index, string value, int nBytes, Action<object> xDel)
		{
			return SQLitePCL.raw.sqlite3_bind_text(stmt.handle, index, value);
		}

		public static int sqlite3_step(Vdbe stmt)
		{
			return SQLitePCL.raw.sqlite3_step(stmt.handle);
		}

		public static int sqlite3_reset(Vdbe stmt)
		{
			return SQLitePCL.raw.sqlite3_reset(stmt.handle);
		}

		public static int sqlite3_finalize(Vdbe stmt)
		{
			return SQLitePCL.raw.sqlite3_finalize(stmt.handle);
		}

		public static int sqlite3_close(sqlite3 db)
		{
			return SQLitePCL.raw.sqlite3_close(db.handle);
		}

		public static string sqlite3_column_text(Vdbe stmt, int index)
		{
			return SQLitePCL.raw.sqlite3_column_text(stmt.handle, index).utf8_to_string();
		}

		public static string sqlite3_errmsg(sqlite3 db)
		{
			return SQLitePCL.raw.sqlite3_errmsg(db.handle).utf8_to_string();
		}
	}
}
