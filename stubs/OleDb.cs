// SQL Server stand-in (not OLE DB, not SQL Server): System.Data.OleDb.OleDbConnection and OleDbDataAdapter with
// only the members that clsDataSetThread calls, compiled into the program only where the build is not on Windows,
// where Mono's System.Data.OleDb is not implemented and no SQL Server runs. It hands the work on to PostgreSQL
// through Npgsql: Data Source is the host, Initial Catalog the database, User ID and Password the credentials.
// On opening a database it applies stubs/sqlserver_catalog.sql (the SQL Server catalog names over PostgreSQL's
// own catalog, in the schema "sys" that the search path names first); the batch the program sends is run as it
// is, with T-SQL's [name] identifiers written "name"; each SELECT fills the next DataTable of the DataSet.
using System;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Npgsql;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal NpgsqlConnection _cx;

		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder csOleDb = new DbConnectionStringBuilder();
			csOleDb.ConnectionString = connectionString;
			NpgsqlConnectionStringBuilder csNpgsql = new NpgsqlConnectionStringBuilder();
			csNpgsql.Host = usrValue(csOleDb, "Data Source");
			csNpgsql.Database = usrValue(csOleDb, "Initial Catalog");
			csNpgsql.Username = usrValue(csOleDb, "User ID");
			csNpgsql.Password = usrValue(csOleDb, "Password");
			csNpgsql.SearchPath = "sys, public";
			_cx = new NpgsqlConnection(csNpgsql.ConnectionString);
		}

		private static string usrValue(DbConnectionStringBuilder cs, string key)
		{
			object value;
			return cs.TryGetValue(key, out value) ? value.ToString() : null;
		}

		public void Open()
		{
			_cx.Open();
			using (Stream stmCatalog = Assembly.GetExecutingAssembly().GetManifestResourceStream("sqlserver_catalog.sql"))
			using (StreamReader objReader = new StreamReader(stmCatalog))
			using (NpgsqlCommand cmd = new NpgsqlCommand(objReader.ReadToEnd(), _cx))
			{
				cmd.ExecuteNonQuery();
			}
		}

		public void Close()
		{
			_cx.Close();
		}
	}

	public class OleDbDataAdapter : IDisposable
	{
		private NpgsqlDataAdapter _da;

		public OleDbDataAdapter(string sql, OleDbConnection cx)
		{
			// -- string literals stay as they are; [name] becomes "name"
			string strSql = Regex.Replace(sql, @"'(?:[^']|'')*'|\[([^\]]*)\]",
				m => m.Groups[1].Success ? "\"" + m.Groups[1].Value + "\"" : m.Value);
			_da = new NpgsqlDataAdapter(strSql, cx._cx);
		}

		public int Fill(DataSet dataSet)
		{
			return _da.Fill(dataSet);
		}

		public void Dispose()
		{
			_da.Dispose();
		}
	}
}
