/*
 * Runs one SQL query into a DataSet on a background thread. SpinUp starts Execute; the caller then
 * polls Status and IsDone and reads DataSet once IsDone is true. Failures are not thrown to the
 * caller but recorded on the shared clsConnection through IsError and ErrorMessage.
 */
using System;
using System.Threading;
using System.Data;
using System.Data.OleDb;

namespace dbAnalyst
{
	public class clsDataSetThread
	{
		private Thread _thread;
		private clsConnection _connection;
		private string _sql;
		private DataSet _ds;
		private string _status;
		private bool _isDone;

		public clsDataSetThread(clsConnection connection, string sql)
		{
			_isDone = false;
			_status = string.Empty;

			_connection = connection;
			_sql = sql;
			_ds = null;
		}

		public void SpinUp()
		{
			ThreadStart ts = new ThreadStart(Execute);
			_thread = new Thread(ts);
			_thread.Start();
		}

		/// <summary>
		/// DataSet stays null if opening or filling fails before it is created.
		/// </summary>
		private void Execute()
		{
			OleDbConnection cx = null;
			try
			{
				cx = new OleDbConnection(_connection.Connection);
				using (OleDbDataAdapter da = new OleDbDataAdapter(_sql, cx))
				{
					_status = "Opening Connection";
					cx.Open();

					_status = "Executing Query";
					_ds = new DataSet();
					da.Fill(_ds);
				}
			}
			catch (Exception ex)
			{
				_connection.IsError = true;
				_connection.ErrorMessage = ex.Message;
			}
			finally
			{
				if (cx != null) cx.Close();
				_status = "Done";
				_isDone = true;
			}
		}

		/// <summary>
		/// Requires SpinUp to have run first, since _thread is only assigned there.
		/// </summary>
		public void Cancel()
		{
			_thread.Abort();
		}

		public DataSet DataSet
		{
			get { return _ds; }
		}

		public string Status
		{
			get { return _status; }
		}

		public bool IsDone
		{
			get { return _isDone; }
		}

	}
}
