/*
 * Stores notes in a single SQLite table and rebuilds NoteDataInfo objects from query rows. Each
 * timestamp is saved twice: once as fixed-width "yyyy-MM-dd HH:mm:ss" text, which compares and
 * sorts chronologically as a string, and once as separate year, month, day and time columns used
 * by the daily and monthly filters. Every operation opens and disposes its own connection through
 * GetConnection, so the instance holds only the file path. Read helpers turn every column into a
 * string, while write failures are logged and rethrown but read failures are logged and return
 * whatever rows were collected.
 */
using System;
using System.Collections.Generic;

using System.Data.SQLite;
using ZaldeZa.Core;

namespace ZaldeZa.Innovator {
    internal class NoteDataManager {
		/// <summary>
		/// Becomes the "Data Source" of the connection string that every operation builds.
		/// </summary>
		private string dbFilePath;
		
		private Logger log = Logger.GetLogger("ZaldeZa.Innovator");

		public NoteDataManager(string dbFilePath) {
			this.dbFilePath = dbFilePath;
			// The schema is created only when the file is missing; an existing file is opened as
			// it is.
			if (!System.IO.File.Exists(dbFilePath)) {
				CreateDatabase();
			}
		}

		/// <summary>
		/// This overload has no WHERE or ORDER BY, so it returns every stored note in the order the
		/// database yields it.
		/// </summary>
		public List<NoteDataInfo> GetMonthlyData() {
            List<List<string>> result =
                ExecuteReader("SELECT id, title, create_date, update_date FROM t_note_data;", null);
			List<NoteDataInfo> noteList = new List<NoteDataInfo>();
		    foreach (List<string> data in result) {
                noteList.Add(CreateNoteDataInfo(data));
            }
			return noteList;
		}
		
		public void CreateDatabase() {
			// The split year, month and day columns let the daily and monthly queries match exact
			// integers, and the two indexes cover those columns in that order.
			string[] sqlExpressions = {
				"CREATE TABLE IF NOT EXISTS t_note_data (" +
                    " id VARCHAR(255) NOT NULL," +
                    " title VARCHAR(255) NOT NULL," +
                    " create_date VARCHAR(19) NOT NULL," +
                    " create_date_year INTEGER NOT NULL," +
                    " create_date_month INTEGER NOT NULL," +
                    " create_date_day INTEGER NOT NULL," +
                    " create_date_time VARCHAR(8) NOT NULL," +
                    " update_date VARCHAR(19)," +
                    " update_date_year INTEGER," +
                    " update_date_month INTEGER," +
                    " update_date_day INTEGER," +
                    " update_date_time VARCHAR(8)," +
                    " PRIMARY KEY (id)" +
                    ");",
                "CREATE INDEX IF NOT EXISTS idx_note_data_create ON t_note_data(" +
				    " create_date_year, create_date_month, create_date_day, create_date_time);",
                "CREATE INDEX IF NOT EXISTS idx_note_data_update ON t_note_data(" +
				    " update_date_year, update_date_month, update_date_day, update_date_time);"
			};
			foreach (string sql in sqlExpressions) {
				ExecuteNoQuery(sql, null);
			}
		}

		/// <summary>
		/// Only the creation columns are written, so the update columns start as NULL and
		/// info.UpdateDate is not stored.
		/// </summary>
		public void InsertCalendarData(NoteDataInfo info) {
            List<object> param = new List<object>();
		    param.Add(info.Id);
		    param.Add(info.Title);
            // The full 19-character text is what create_date ordering, the BETWEEN range and the
            // min or max lookups compare against.
            param.Add(info.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
            param.Add(info.CreateDate.Year);
            param.Add(info.CreateDate.Month);
            param.Add(info.CreateDate.Day);
            param.Add(info.CreateDate.ToString("HH:mm:ss"));
			// A duplicate id violates the primary key; the failure is logged inside ExecuteNoQuery
			// and rethrown to the caller.
			ExecuteNoQuery("INSERT INTO t_note_data (" +
                    " id," +
			        " title," +
				    " create_date," +
				    " create_date_year," +
				    " create_date_month," +
				    " create_date_day," +
				    " create_date_time" +
				" ) VALUES ( ?, ?, ?, ?, ?, ?, ?);", param);
		}

		/// <summary>
		/// Matches the integer date parts and ignores the time of day passed in; results come back
		/// oldest first.
		/// </summary>
		public List<NoteDataInfo> GetDailyData(DateTime date) {
            List<object> param = new List<object>();
		    param.Add(date.Year);
		    param.Add(date.Month);
		    param.Add(date.Day);
			List<List<string>> resultList = ExecuteReader("SELECT id, title, create_date, update_date" +
                    " FROM t_note_data " +
                    "WHERE create_date_year = ?" +
                    " AND create_date_month = ?" +
                    " AND create_date_day = ? ORDER BY create_date ASC", param);
		    List<NoteDataInfo> noteList = new List<NoteDataInfo>();
		    foreach (List<string> data in resultList) {
                    noteList.Add(CreateNoteDataInfo(data));
            }
		    return noteList;
		}

		public List<NoteDataInfo> GetMonthlyData(DateTime date) {
            List<object> param = new List<object>();
		    param.Add(date.Year);
		    param.Add(date.Month);
		    List<List<string>> resultList = ExecuteReader("SELECT id, title, create_date, update_date FROM t_note_data WHERE create_date_year = ? AND create_date_month = ? ORDER BY create_date ASC", param);
			List<NoteDataInfo> noteList = new List<NoteDataInfo>();
		    foreach (List<string> data in resultList) {
                    noteList.Add(CreateNoteDataInfo(data));
            }
			return noteList;
		}

		/// <summary>
		/// BETWEEN includes both ends, and the time parts of the arguments are replaced, so the
		/// range covers the whole of both days.
		/// </summary>
		public List<NoteDataInfo> GetWeeklyData(DateTime startDate, DateTime endDate) {
			List<object> param = new List<object>();
			param.Add(startDate.ToString("yyyy-MM-dd 00:00:00"));
			param.Add(endDate.ToString("yyyy-MM-dd 23:59:59"));
			List<List<string>> resultList = ExecuteReader("SELECT id, title, create_date, update_date FROM t_note_data WHERE create_date " +
                    " BETWEEN ? AND ? ORDER BY create_date ASC", param);
			List<NoteDataInfo> noteList = new List<NoteDataInfo>();
			foreach (List<string> data in resultList) {
				noteList.Add(CreateNoteDataInfo(data));
			}
			return noteList;
		}

		/// <summary>
		/// Returns null when nothing matches; id is the primary key, so at most one row can come
		/// back.
		/// </summary>
		public NoteDataInfo GetDataById(string id) {
		    List<object> param = new List<object>();
		    param.Add(id);
            List<List<string>> resultList = ExecuteReader("SELECT" +
                " id," +
                " title," +
                " create_date," +
                " update_date" +
                " FROM t_note_data WHERE id = ?;", param);
            if(resultList.Count == 0) {
                return null;
            }
            return CreateNoteDataInfo(resultList[0]);
		}

		/// <summary>
		/// An id that does not exist removes no rows and raises no error.
		/// </summary>
		public void DeleteData(string id) {
			List<object> param = new List<object>();
		    param.Add(id);
		    ExecuteNoQuery("DELETE FROM t_note_data WHERE id = ?;", param);
		}
		
		/// <summary>
		/// Sets the update timestamp to the current time instead of info.UpdateDate and leaves the
		/// passed object unchanged; an unknown id changes no rows.
		/// </summary>
		public void UpdateData(NoteDataInfo info) {
			DateTime now = DateTime.Now;
			List<object> param = new List<object>();
			param.Add(info.Title);
			param.Add(now.ToString("yyyy-MM-dd HH:mm:ss"));
			param.Add(now.Year);
			param.Add(now.Month);
			param.Add(now.Day);
			param.Add(now.ToString("HH:mm:ss"));
			// The id goes last because it binds to the WHERE marker, after the six SET markers.
			param.Add(info.Id);
			string sql = "UPDATE t_note_data SET title = ?,"
                + " update_date = ?,"
				+ " update_date_year = ?,"
				+ " update_date_month = ?,"
				+ " update_date_day = ?,"
				+ " update_date_time = ?"
                + " WHERE id = ?;";
			ExecuteNoQuery(sql, param);
		}
		
		/// <summary>
		/// Finds the earliest creation timestamp at or after the start of the target's day, so a
		/// note later that same day counts.
		/// </summary>
		public DateTime SelectNextDay(DateTime target) {
			List<object> param = new List<object>();
			param.Add(target.ToString("yyyy-MM-dd 00:00:00"));
			List<List<string>> resultList = ExecuteReader("SELECT DISTINCT min(create_date) FROM t_note_data"
    				+ " WHERE create_date >= ?;", param);
			// The aggregate returns one row even when nothing matches, and its NULL reaches here
			// as an empty string; an empty list means the read failed. Both cases give year 1 as
			// the "not found" value.
			if (resultList.Count == 0 || resultList[0][0].Equals("")) {
				return new DateTime(1, 1, 1);
			}
			return CreateDateTime(resultList[0][0]);
		}
		
		/// <summary>
		/// The strict "&lt;" against midnight skips the target's own day and returns the latest
		/// note from an earlier day.
		/// </summary>
		public DateTime SelectPreDay(DateTime target) {
			List<object> param = new List<object>();
			param.Add(target.ToString("yyyy-MM-dd 00:00:00"));
			List<List<string>> resultList = ExecuteReader("SELECT DISTINCT max(create_date) FROM t_note_data WHERE create_date < ?;", param);
			if (resultList.Count == 0 || resultList[0][0].Equals("")) {
				return new DateTime(1, 1, 1);
			}
			return CreateDateTime(resultList[0][0]);
		}

		/// <summary>
		/// Parameters bind by position to the "?" markers, so the list order must match the SQL
		/// text. Errors are logged and then rethrown.
		/// </summary>
		private void ExecuteNoQuery(string sql, List<object> paramList) {
			using (SQLiteConnection con = GetConnection()) {
            using (SQLiteCommand cmd = con.CreateCommand()) {
				try {
					cmd.CommandText = sql;
					// A null or empty list runs the statement with no bound values.
					if (paramList != null && paramList.Count > 0) {
						foreach (object param in paramList) {
							SQLiteParameter p = cmd.CreateParameter();
							p.Value = param;
							cmd.Parameters.Add(p);
						}
					}
					cmd.ExecuteNonQuery();
					con.Close();
				} catch (Exception ex) {
					log.Error(ex);
					throw;
				}
			} }
		}
		
		/// <summary>construct query result </summary>
		private List<List<string>> ExecuteReader(string sql, List<object> paramList) {
			// Exceptions are logged and swallowed below, so a failed query looks the same as one
			// that found no rows.
			List<List<string>> resultList = new List<List<string>>();
			using(SQLiteConnection con = GetConnection()) {
            using (SQLiteCommand cmd = con.CreateCommand()) {
                try {
                    cmd.CommandText = sql;
                    if (paramList != null && paramList.Count > 0) {
                        foreach (object param in paramList) {
                            SQLiteParameter p = cmd.CreateParameter();
                            p.Value = param;
                            cmd.Parameters.Add(p);
                        }
                    }
                    using (SQLiteDataReader sdr = cmd.ExecuteReader()) {
                        while (sdr.Read()) {
                            List<string> data = new List<string>();
                            for (int i = 0; i < sdr.FieldCount; i++) {
                                // A NULL column becomes an empty string here, which the date
                                // parsing and the not-found checks rely on.
                                string value = sdr.GetValue(i).ToString();
                                data.Add(value);
                            }
                            resultList.Add(data);
                        }
                    }
                } catch (Exception ex) {
                    log.Error(ex);
                }
            } }
			return resultList;
		}

        /// <summary>
        /// Expects the columns in the order id, title, create_date, update_date, as every SELECT in
        /// this class returns them.
        /// </summary>
        private NoteDataInfo CreateNoteDataInfo(List<string> data) {
            NoteDataInfo noteInfo = new NoteDataInfo(data[0]);
            noteInfo.Title = data[1];
            DateTime create;
            // If create_date does not parse, the constructor's current-time value is kept.
            if (DateTime.TryParse(data[2], out create)) {
                noteInfo.CreateDate = create;
            }
            DateTime update;
            // An empty update_date fails to parse, so UpdateDate stays null for notes that were
            // never updated.
            if (DateTime.TryParse(data[3], out update)) {
                noteInfo.UpdateDate = update;
            }
            return noteInfo;
        }

        private DateTime CreateDateTime(string date) {
            DateTime dt;
            // On a parse failure dt is the default DateTime, which is the same year-1 value used
            // as "not found".
            DateTime.TryParse(date, out dt);
            return dt;
        }

        private SQLiteConnection GetConnection() {
            // The caller owns the opened connection and disposes it through its using block.
            var c = new SQLiteConnection("Data Source=" + dbFilePath);
            c.Open();
            return c;
        }
    }
}
