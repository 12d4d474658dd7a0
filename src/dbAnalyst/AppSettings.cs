/*
 * Keeps the application's settings as text key/value rows in a local SQLite file and exposes them
 * as typed static properties. Initialize must run first: it builds the shared connection and
 * command and creates the table and unique key index. Typed setters turn values into text and
 * queue an insert-or-replace statement, which runs at once or waits for a batch depending on
 * IsImmediateExecute. Typed getters read the text back, trim it, and parse it, falling back to the
 * caller's default when the key is missing, blank or unparsable. Each database call opens and
 * closes the shared connection itself.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Data.SQLite;

namespace dbAnalyst {
	/// <summary>
	/// The application settings class.
	/// </summary>
	class AppSettings {

		/// <summary>
		/// Shared by every read and write below; both stay null until Initialize runs, so any
		/// setting access before then fails.
		/// </summary>
		private static IDbConnection _settingsCon;
		private static IDbCommand _settingsCmd;
		public static void Initialize() {
			// Application_DataFolder always ends with a backslash and creates the folder if
			// needed, so the file name can be appended directly.
			_settingsCon = new SQLiteConnection(string.Format(@"Data Source=""{0}dbAnalyst_Settings.db""", Application_DataFolder));
			_settingsCmd = _settingsCon.CreateCommand();
			try {
				_settingsCon.Open();
				_settingsCmd.CommandText = "create table if not exists settings_tb (key_tx text, value_tx text)";
				_settingsCmd.ExecuteNonQuery();
				// The unique index on key_tx is what makes "insert or replace" in SetValue
				// overwrite an existing key instead of adding a second row.
				_settingsCmd.CommandText = "create unique index if not exists settings_ix01 on settings_tb (key_tx)";
				_settingsCmd.ExecuteNonQuery();
			} catch {
				throw;
			} finally {
				// The connection is left closed after setup because each later operation opens it
				// again and closes it when done.
				if (_settingsCon.State == ConnectionState.Open) {
					_settingsCon.Close();
				}
			}
		}

		#region Local stuff

		private static bool _isImmediateExecute = true;
		/// <summary>
		/// Setting this to false makes setters only queue their statements; setting it back to true
		/// runs everything queued so far in one transaction.
		/// </summary>
		public static bool IsImmediateExecute {
			get { return _isImmediateExecute; }
			set {
				_isImmediateExecute = value;
				if (_isImmediateExecute) { ExecuteSettingSQL(); }
			}
		}

		private static StringCollection _sqlStatements = new StringCollection();
		/// <summary>
		/// Runs all queued statements in one transaction and commits only if all succeed, otherwise
		/// rolls back and rethrows. The queue is cleared in finally either way, so statements from
		/// a failed batch are dropped, not retried.
		/// </summary>
		private static void ExecuteSettingSQL() {
			if (_sqlStatements.Count == 0) { return; }
			IDbTransaction tran = null;
			try {
				_settingsCon.Open();
				tran = _settingsCon.BeginTransaction();
				foreach (string sql in _sqlStatements) {
					_settingsCmd.CommandText = sql;
					_settingsCmd.ExecuteNonQuery();
				}
				tran.Commit();
			} catch {
				if (tran != null) {
					tran.Rollback();
				}
				throw;
			} finally {
				_sqlStatements.Clear();
				if (_settingsCon.State == ConnectionState.Open) {
					_settingsCon.Close();
				}
			}
		}

		/// <summary>
		/// Opens the shared connection, fills a new DataSet with the query result and returns its
		/// first table; the connection is closed only if this call opened it.
		/// </summary>
		private static DataTable GetDataTable(string sql) {
			bool openedConnection = false;
			DataSet ds = new DataSet();

			try {
				using (SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(sql, (SQLiteConnection)_settingsCon)) {
					_settingsCon.Open();
					openedConnection = true;
					ds = new DataSet();
					dataAdapter.Fill(ds);
					return ds.Tables[0];
				}
			} catch {
				throw;
			} finally {
				if (openedConnection) {
					_settingsCon.Close();
				}
			}
		}

		private static void SetValue(string key, string value) {
			// Single quotes are doubled so the text fits inside the SQL string literal, e.g. the
			// value it's becomes 'it''s'.
			_sqlStatements.Add(string.Format("insert or replace into settings_tb values ('{0}','{1}')", key.Replace("'", "''"), value.Replace("'", "''")));
			// In deferred mode the statement stays queued and getters still see the old stored
			// value until the queue is flushed.
			if (IsImmediateExecute) { ExecuteSettingSQL(); }
		}
		private static void SetValueBoolean(string key, bool value) {
			SetValue(key, value.ToString());
		}
		private static void SetValueDateTime(string key, DateTime value) {
			// ToString uses the current culture, and GetValueDateTime parses with the current
			// culture too, so stored text reads back correctly only under the same culture.
			SetValue(key, value.ToString());
		}
		private static void SetValueDecimal(string key, decimal value) {
			SetValue(key, value.ToString());
		}
		private static void SetValueFloat(string key, float value) {
			SetValue(key, value.ToString());
		}
		private static void SetValueInteger(string key, int value) {
			SetValue(key, value.ToString());
		}

		/// <summary>
		/// No matching row gives null and returns defaultValue; a stored value that is empty or
		/// only whitespace also returns defaultValue; otherwise the trimmed text is returned.
		/// </summary>
		private static string GetValue(string key, string defaultValue) {
			object val;
			try {
				_settingsCon.Open();
				_settingsCmd.CommandText = "select value_tx from settings_tb where key_tx = '" + key.Replace("'", "''") + "'";
				val = _settingsCmd.ExecuteScalar();
				if (val == null) { return defaultValue; }
				string valString = val.ToString().Trim();
				if (valString.Length > 0) { return valString; }
				return defaultValue;
			} finally {
				if (_settingsCon.State == ConnectionState.Open) {
					_settingsCon.Close();
				}
			}
		}
		private static double GetValueDouble(string key, double defaultValue) {
			double number;
			// The default goes in as text, so a missing key returns that text, which parses back
			// to the same number; stored text that fails to parse also yields defaultValue.
			if (double.TryParse(GetValue(key, defaultValue.ToString()), out number)) { return number; }
			return defaultValue;
		}
		private static int GetValueInteger(string key, int defaultValue) {
			int number;
			if (int.TryParse(GetValue(key, defaultValue.ToString()), out number)) { return number; }
			return defaultValue;
		}
		private static DateTime GetValueDateTime(string key, DateTime defaultValue) {
			DateTime retDate;
			if (DateTime.TryParse(GetValue(key, defaultValue.ToString()), out retDate)) { return retDate; }
			return defaultValue;
		}
		private static bool GetValueBoolean(string key, bool defaultValue) {
			bool retBool;
			if (bool.TryParse(GetValue(key, defaultValue.ToString()), out retBool)) { return retBool; }
			return defaultValue;
		}
		private static decimal GetValueDecimal(string key, decimal defaultValue) {
			decimal retDec;
			if (decimal.TryParse(GetValue(key, defaultValue.ToString()), out retDec)) { return retDec; }
			return defaultValue;
		}
		private static float GetValueFloat(string key, float defaultValue) {
			float retDouble;
			if (float.TryParse(GetValue(key, defaultValue.ToString()), out retDouble)) { return retDouble; }
			return defaultValue;
		}
		#endregion Local stuff

		#region Application Settings

		/// <summary>
		/// The Show splash/About form at startup application setting property.
		/// </summary>
		public static bool Application_ShowAboutFormAtStartup {
			// Defaults to true until a value has been stored.
			get { return GetValueBoolean("Application_ShowAboutFormAtStartup", true); }
			set { SetValueBoolean("Application_ShowAboutFormAtStartup", value); }
		}
		/// <summary>
		/// The Application_ExecutableTimestamp application setting property.
		/// </summary>
		public static DateTime Application_ExecutableTimestamp {
			// DateTime.MinValue signals that no timestamp has been stored or that it could not be
			// parsed.
			get { return GetValueDateTime("Application_ExecutableTimestamp", DateTime.MinValue); }
			set { SetValueDateTime("Application_ExecutableTimestamp", value); }
		}
		/// <summary>
		/// Empty means no folder has been set; the getter then switches to the default on first
		/// read.
		/// </summary>
		private static string _applicationDataFolder = string.Empty;
		/// <summary>
		/// Resolves to a dbAnalyst folder under the user's roaming application data folder, with a
		/// trailing backslash.
		/// </summary>
		private static string _applicationDataFolderDefault = string.Format("{0}\\dbAnalyst\\", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
		public static string Application_DataFolder {
			get {
				if (_applicationDataFolder == string.Empty) { _applicationDataFolder = _applicationDataFolderDefault; }
				// Checked on every read, so a deleted folder is created again.
				if (!Directory.Exists(_applicationDataFolder)) { Directory.CreateDirectory(_applicationDataFolder); }
				return _applicationDataFolder;
			}
			set {
				try {
					_applicationDataFolder = value;
					if (!_applicationDataFolder.EndsWith(@"\")) { _applicationDataFolder += @"\"; }
					if (!Directory.Exists(_applicationDataFolder)) { Directory.CreateDirectory(_applicationDataFolder); }
				} catch (Exception ex) {
					AppUtility.AppMessageBoxWarning("Error setting Application data folder:" + "\n\n\t" + value + "\n\n" + ex.Message + "\n\nSetting Application data path to default value of:" + "\n\n\t" + _applicationDataFolderDefault);
					_applicationDataFolder = _applicationDataFolderDefault;
					if (!Directory.Exists(_applicationDataFolder)) { Directory.CreateDirectory(_applicationDataFolder); }
				}
			}
		}
		/// <summary>
		/// The Comparison Utility application setting property.
		/// </summary>
		public static string Application_CompareUtility {
			// Setting returns some value in the order of desirability if setting is empty: 
			//		Beyond Compare 3 in C:\Program Files\ 
			//		Beyond Compare 3 in D:\Program Files\ 
			//		Beyond Compare 2 in C:\Program Files\ 
			//		Beyond Compare 2 in D:\Program Files\ 
			//		if nothing exists, return empty
			get {
				// When nothing is stored, four fixed Program Files locations of an external
				// comparison tool are checked in order and the first that exists is used. A found
				// path is saved so later reads skip the search; if none exists, an empty string is
				// returned and nothing is saved.
				string val = GetValue("Application_CompareUtility", string.Empty);
				if (val.Equals(string.Empty)) {
					if (File.Exists(@"C:\Program Files\Beyond Compare 3\" + "BCompare.exe")) {
						val = @"C:\Program Files\Beyond Compare 3\" + "BCompare.exe";
					} else {
						if (File.Exists(@"D:\Program Files\Beyond Compare 3\" + "BCompare.exe")) {
							val = @"D:\Program Files\Beyond Compare 3\" + "BCompare.exe";
						} else {
							if (File.Exists(@"C:\Program Files\Beyond Compare 2\" + "BC2.exe")) {
								val = @"C:\Program Files\Beyond Compare 2\" + "BC2.exe";
							} else {
								if (File.Exists(@"D:\Program Files\Beyond Compare 2\" + "BC2.exe")) {
									val = @"D:\Program Files\Beyond Compare 2\" + "BC2.exe";
								}
							}
						}
					}
					if (!val.Equals(string.Empty)) {
						SetValue("Application_CompareUtility", val);
					}
				}
				return val;
			}
			set { SetValue("Application_CompareUtility", value); }
		}
		/// <summary>
		/// The Application_CompareLeftFileName application setting property.
		/// </summary>
		public static string Application_CompareLeftFileName {
			// Both compare files use fixed names in the temp folder, so each comparison overwrites
			// the previous pair.
			get { return Application_TempDataFolder + "left.txt"; }
		}
		/// <summary>
		/// The Application_CompareRightFileName application setting property.
		/// </summary>
		public static string Application_CompareRightFileName {
			get { return Application_TempDataFolder + "right.txt"; }
		}
		/// <summary>
		/// The Application_TempDataFolder application setting property.
		/// </summary>
		public static string Application_TempDataFolder {
			get {
				// The computed folder under the data folder is only the default; a stored
				// Application_TempDataFolder value takes its place.
				string val = Application_DataFolder + "temp\\";
				val = GetValue("Application_TempDataFolder", val);
				// A stored value may lack the trailing backslash, so it is added before file names
				// are appended and the folder is created if it is missing.
				if (!val.EndsWith(@"\")) { val += @"\"; }
				if (!Directory.Exists(val)) { Directory.CreateDirectory(val); }
				return val;
			}
			set {
				// Adds the trailing backslash before storing, so the getter and the file name
				// properties can append names directly.
				if (!value.EndsWith(@"\")) { value += @"\"; }
				SetValue("Application_TempDataFolder", value);
			}
		}

		#endregion Application Settings


	}

}
