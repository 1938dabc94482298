/*
 * Runs a round-trip check of the SQLite library and reports the result through a PlayMaker string
 * variable. On entering the state it recreates a database file in the temporary cache folder and
 * creates a table. It inserts one string through a bound parameter, then closes and reopens the
 * file, reads the row back and compares it with the original. Each SQLite call's return code is
 * checked and any unexpected code throws. The single catch block then writes the failure text and
 * releases whatever statement or connection is still open, and Finish is reached in both outcomes.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Community.CsharpSqlite;
using System;

namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("SQLite"), Tooltip("test action")]
    public class SQLiteTest : GUIAction {
        /// <summary>
        /// Receives the outcome text: a pass message with the database path, or the exception plus
        /// the SQLite error message.
        /// </summary>
        public FsmString log;

        private string getTempFolder() {
            return Application.temporaryCachePath;
        }

        public override void OnEnter() {
            // Both handles start null and are set back to null right after each release, so the
            // catch block can tell which of them still needs finalizing or closing.
            Sqlite3.Vdbe statement = null;
            Sqlite3.sqlite3 dbHandle = null;
            try {
                // Mixes Latin with non-Latin scripts so the final comparison shows whether
                // multi-byte text survives storage and retrieval unchanged.
                string testString = "test string фывф شسيشيشسييص";
                string testString2 = string.Empty;

                string fileName = getTempFolder() + "/" + "test.db";
                // The value column ends up as column 1 of SELECT *, after id at column 0, which
                // the read-back depends on.
                string queryCreate = "CREATE TABLE test_strings (id INTEGER PRIMARY KEY, value TEXT);";
                // The single ? placeholder is parameter index 1 for the bind call below.
                string queryInsert = "INSERT INTO test_strings (value) VALUES(?);";
                string querySelect = "SELECT * FROM test_strings;";



                //create DB / open DB
                try {
                    // Starting from an absent file keeps CREATE TABLE from failing on a table left
                    // by an earlier run; any IO error other than a missing directory falls through
                    // to the outer catch.
                    System.IO.File.Delete(fileName);
                } catch (System.IO.DirectoryNotFoundException) {
                    //if didn't exists, it will throw exception, but i don't care
                }

                if (Sqlite3.sqlite3_open(fileName, ref dbHandle) != Sqlite3.SQLITE_OK) {
                    throw new Exception("Error with opening database " + fileName + "!");
                }



                //create table
                if (Sqlite3.sqlite3_exec(dbHandle, queryCreate, 0, 0, 0) != Sqlite3.SQLITE_OK) {
                    throw new Exception("Error with table creation!");
                }



                //prepeare insert query
                if (Sqlite3.sqlite3_prepare_v2(dbHandle, queryInsert, queryInsert.Length, ref statement, 0) != Sqlite3.SQLITE_OK) {
                    throw new Exception("Error with prepare insert!");
                }



                //bind test string
                if (Sqlite3.sqlite3_bind_text(statement, 1, testString, -1, null) != Sqlite3.SQLITE_OK) {
                    throw new Exception("Error with bind test string!");
                }



                //insert value and check that all ok
                if (Sqlite3.sqlite3_step(statement) != Sqlite3.SQLITE_DONE) {
                    // An INSERT produces no rows, so a successful step reports SQLITE_DONE rather
                    // than SQLITE_ROW.
                    throw new Exception("Error with inserting!");
                }
                if (Sqlite3.sqlite3_reset(statement) != Sqlite3.SQLITE_OK) {
                    throw new Exception("Error with sqlite3_reset!");
                }



                //finalize statement
                if (Sqlite3.sqlite3_finalize(statement) != Sqlite3.SQLITE_OK) {
                    throw new Exception("Error with sqlite3_finalize!");
                }
                // Cleared so the catch block cannot finalize the same statement a second time.
                statement = null;



                //close database
                if (Sqlite3.sqlite3_close(dbHandle) != Sqlite3.SQLITE_OK) {
                    throw new Exception("Error with closing database!");
                }
                // Cleared for the same reason, so a later failure does not close this connection
                // twice.
                dbHandle = null;



                //open database again
                if (Sqlite3.sqlite3_open(fileName, ref dbHandle) != Sqlite3.SQLITE_OK) {
                    // Reopening from disk shows the row was written to the file, not just held by
                    // the first connection.
                    throw new Exception("Error with opening database " + fileName + "!");
                }



                //select once query
                if (Sqlite3.sqlite3_prepare_v2(dbHandle, querySelect, querySelect.Length, ref statement, 0) != Sqlite3.SQLITE_OK) {
                    throw new Exception("Error with prepare select!");
                }



                //read all values from the result of query (just once)
                if (Sqlite3.sqlite3_step(statement) != Sqlite3.SQLITE_ROW) {
                    throw new Exception("Error with reading row!");
                }
                testString2 = Sqlite3.sqlite3_column_text(statement, 1);



                //iterate to end of recordset
                if (Sqlite3.sqlite3_step(statement) != Sqlite3.SQLITE_DONE) {
                    // A second step must report DONE, which confirms the table holds exactly one
                    // row.
                    throw new Exception("Error with sqlite3_step!");
                }



                //reset statement
                if (Sqlite3.sqlite3_reset(statement) != Sqlite3.SQLITE_OK) {
                    throw new Exception("Error with sqlite3_reset!");
                }



                //finalize statement
                if (Sqlite3.sqlite3_finalize(statement) != Sqlite3.SQLITE_OK) {
                    throw new Exception("Error with sqlite3_finalize!");
                }
                statement = null;



                //close database
                if (Sqlite3.sqlite3_close(dbHandle) != Sqlite3.SQLITE_OK) {
                    throw new Exception("Error with closing database!");
                }
                dbHandle = null;



                if (testString != testString2) {
                    throw new Exception("Error testString not equal to testString2!");
                }

                log.Value = "pass the test db:" + fileName;
            } catch (Exception e) {
                string errorMessage = "n/a";
                if (dbHandle != null) {
                    // Read before the connection is closed below, because the message belongs to
                    // that handle.
                    errorMessage = Sqlite3.sqlite3_errmsg(dbHandle);
                }
                if (statement != null) {
                    Sqlite3.sqlite3_reset(statement);
                    Sqlite3.sqlite3_finalize(statement);
                    statement = null;
                }
                if (dbHandle != null) {
                    Sqlite3.sqlite3_close(dbHandle);
                    dbHandle = null;
                }

                log.Value = "fail the test with exception: \n" + e.ToString() + "\n\n sqlite error: " + errorMessage;
            }

            // Reached after both the pass and the fail path, so the state always completes.
            Finish();
        }
    }
}
