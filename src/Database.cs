/*
 * Runs SQL text against one PostgreSQL connection per instance and reports failures by return
 * value and log line rather than by exception. OpenDB builds the connection, then SQLCmd,
 * GetValueSQL and GetDTFromDB each execute a command in a loop. If the error text mentions
 * "broken" or "not open", they close and reopen the connection and try once more. The
 * inTransaction flag, set by the transaction methods, turns that reconnect off. Every logged
 * failure goes through the static WriteLog to the shared LogWriter, which must be assigned
 * beforehand or messages are dropped.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Npgsql;

namespace servis
{
	public class Database
	{
		/// <summary>
		/// Static, so it switches the connection strings for every instance.
		/// </summary>
		public static bool testowyPostgres = false;
		/// <summary>
		/// One adapter is shared by all GetDTFromDB calls on this instance, and each call replaces
		/// its SelectCommand.
		/// </summary>
		private NpgsqlDataAdapter SQA = new NpgsqlDataAdapter();
		private NpgsqlConnection ConnectionToDB;
		private DateTime LastTimeErr = DateTime.Now;
		private bool inTransaction = false;
        /// <summary>
        /// Holds only the last GetDTFromDB error message and is shared across instances.
        /// </summary>
        public static string errMsg;
        public static StreamWriter LogWriter;
		public bool OpenDB()
		{
            return OpenDB(GetConnectionStr("serwis_nowy"));
        }
        /// <summary>
        /// Returns false instead of throwing, so callers must check the result before using the
        /// other methods.
        /// </summary>
        public bool OpenDB(string ConnString)
        {
            try
            {
                ConnectionToDB = new NpgsqlConnection(ConnString);
                ConnectionToDB.Open();
            }
            catch (Exception ex)
            {
                WriteLog("Błąd otwarcia bazy (" + ex.Message + ")", "");
                return false;
            }
            return true;
		}

		/// <summary>
		/// ret doubles as the retry counter. A "broken" error sets it to 1, reconnects and loops; a
		/// success of 3 rows then returns 3. A second failure logs and returns 0, so 0 means both
		/// "no rows" and "error".
		/// </summary>
		public int SQLCmd(string Command)
		{
			int ret = 0;
			int out1 = 0;

			while( true )
			{
				try
				{
					var Cmd = new NpgsqlCommand(Command, ConnectionToDB);
					out1 = 0;
					out1 = Cmd.ExecuteNonQuery();
					LastTimeErr = DateTime.Now;
					ret = out1;
				}
				catch(Exception ex)
				{
					// A duplicate key is reported as -1 without logging, so callers can tell it
					// apart from other errors.
					if( ex.Message.ToLower().Contains("duplicate key") ) { ret = -1; break; }
                    if ((ex.Message.ToLower().Contains("broken") || ex.Message.ToLower().Contains("not open")) && ret < 1 && !inTransaction)
                    {
                        ret++;
                        try
                        {
                            ConnectionToDB.Close();
                            ConnectionToDB.Open();
                        }
                        catch { };
                        continue;
                    }
                    WriteLog("(SQLCmd) - Błąd polecenia SQL: " + Command + " (" + ex.Message + "), " + Command, ConnectionToDB.Database);
				
					// Also resets a retry count of 1, so a failed retry returns 0.
					ret = 0;
				}
				break;
			}
			return ret;
		}

		/// <summary>
		/// Returns the first column of the first row. It returns 0 on a "unique" error and null on
		/// any other logged failure.
		/// </summary>
		public object GetValueSQL(string Command)
		{
			int ret = 0;
			var Cmd = new NpgsqlCommand(Command, ConnectionToDB);

			while( true )
			{
				try
				{
					object out1 = Cmd.ExecuteScalar();
					LastTimeErr = DateTime.Now;
					return out1;
				}
				catch(Exception ex)
				{
                    if (ex.Message.ToLower().Contains("unique"))
                    {
                        return 0;
                    }

                    if ((ex.Message.ToLower().Contains("broken") || ex.Message.ToLower().Contains("not open")) && ret < 1 && !inTransaction)
                    {
                        ret++;
                        try
                        {
                            ConnectionToDB.Close();
                            ConnectionToDB.Open();
                        }
                        catch { };
                        continue;
                    }
                    WriteLog("(GetValueSQL) - Błąd: " + ex.Message + ", " + Command, ConnectionToDB.Database);
                    return null;
				}
			}
		}

		/// <summary>
		/// Returns null, not an empty table, on failure; the message is kept in errMsg.
		/// </summary>
		public DataTable GetDTFromDB(string SQLCommand)
		{
			DataTable ret = new DataTable();
			int ile = 0;
            while( true )
			{
				try
				{
					SQA.SelectCommand = new NpgsqlCommand(SQLCommand, ConnectionToDB);
					SQA.Fill(ret);
					LastTimeErr = DateTime.Now;
					return ret;
				}
				catch(Exception ex)
				{
					if(( ex.Message.ToLower().Contains("broken") || ex.Message.ToLower().Contains("not open")) && ile < 1 && !inTransaction )
					{
						ile++;
                        try
                        {
                            ConnectionToDB.Close();
                            ConnectionToDB.Open();
                        }
                        catch { };
                        continue;
					}
                    WriteLog("(GetDTFromDB) - Błąd: + " + ex.Message + ", " + SQLCommand, ConnectionToDB.Database);
			
					errMsg = ex.Message;
					break;
				}
			}
			return null;
		}

        /// <summary>
        /// The query should yield a count. Null, DBNull and values that cannot convert to an
        /// integer all give false, the same as zero.
        /// </summary>
        public bool SqlExist(string sql)
        {
            object obj = this.GetValueSQL(sql);
            if (obj == null)
                return false;
            try
            {
                return Convert.ToInt32(obj) > 0;
            }
            catch
            {
                return false;
            }
        }
        public void CloseConnectionDB()
        {
            if (ConnectionToDB != null)
                ConnectionToDB.Close();
        }
        /// <summary>
        /// Test mode maps the main database name to its test counterpart and omits CommandTimeout,
        /// so Npgsql's default timeout applies instead of 60 seconds.
        /// </summary>
        public static string GetConnectionStr(string dbName)
        {
            if (!testowyPostgres)
            {
                return string.Format("Server={0};Port={1};User Id={2};Password={3};Database={4};CommandTimeout=60;pooling=false", Setting("DbHost", "10.0.0.9"), "5432", Setting("DbUser", "<db_user>"), Setting("DbPassword", "<db_password>"), dbName);
            }
            else
            {
                if (dbName == "serwis_nowy")
                    dbName = "serwis_test";
                return string.Format("Server={0};Port={1};User Id={2};Password={3};Database={4};pooling=false", Setting("DbHost", "10.0.0.9"), "5432", Setting("DbUser", "<db_user>"), Setting("DbPassword", "<db_password>"), dbName);
            }
        }
        // Hosts and logon come from App.config (appSettings); the named values stay as the fallback.
        private static string Setting(string key, string fallback)
        {
            return System.Configuration.ConfigurationManager.AppSettings[key] ?? fallback;
        }
        /// <summary>
        /// Uses its own host setting and a 600-second command timeout for long-running queries.
        /// </summary>
        public static string GetConnectionStrXeon(string dbName)
        {
               return string.Format("Server={0};Port={1};User Id={2};Password={3};Database={4}; CommandTimeout={5};pooling=false", Setting("DbHostXeon", "10.0.0.2"), "5432", Setting("DbUser", "<db_user>"), Setting("DbPassword", "<db_password>"), dbName, "600");
        }
		/// <summary>
		/// Transaction statements go through SQLCmd; while a transaction is open no reconnect is
		/// attempted, so a broken connection is reported instead of ending the transaction silently.
		/// </summary>
		public void BeginTransaction()
		{
			SQLCmd("BEGIN;");
			inTransaction = true;
		}
		/// <summary>
		/// The flag is cleared even if COMMIT fails, because SQLCmd reports failure only through
		/// its return value.
		/// </summary>
		public void EndTransaction()
		{
			SQLCmd("COMMIT;");
			inTransaction = false;
		}
		public void Rollback()
		{
			SQLCmd("ROLLBACK;");
			inTransaction = false;
		}
		/// <summary>
		/// The command shares this instance's connection, so it fails if OpenDB has not succeeded.
		/// </summary>
		public NpgsqlCommand GetCommand(string cmd)
		{
			return new NpgsqlCommand(cmd, ConnectionToDB);
		}

		/// <summary>
		/// Any exception while writing, including an unassigned LogWriter or a null db, is
		/// swallowed, so logging never interrupts the caller.
		/// </summary>
		public static void WriteLog(string Err, string db)
		{
            try
            {
                LogWriter.WriteLine(DateTime.Now + ", IP: " + db.Trim() + ", Err: " + Err.Trim());
                LogWriter.Flush();
            }
            catch { }
		}


	}
}
