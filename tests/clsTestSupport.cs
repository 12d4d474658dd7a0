/*
 * Test helpers that drive the program's forms and data from outside. Reflection helpers read and
 * write private fields and call private handlers by name. StartMain uses a fresh data folder and
 * registers the main form in the program's static references. The file also builds comparison
 * objects and bound grids, fakes key presses with held modifiers, and creates a PostgreSQL
 * database from SQL text. Because data folder, main form and keyboard state are static, parallel
 * test runs are turned off.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DaldaTra.DotNet.ApplicationBase.DataGrid;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dbAnalyst.Tests
{
	// -- reaches the program's forms as the user does: private controls and handlers by name
	internal static class clsTestSupport
	{
		/// <summary>
		/// Appended to the connection string that CreateDatabase returns.
		/// </summary>
		public const string LOGIN = "User ID=dbanalyst;Password=dbanalyst";
		/// <summary>
		/// One flag set finds members of any visibility, static or instance; private members
		/// declared on a base class are still not found.
		/// </summary>
		private const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		public static T Field<T>(object owner, string name)
		{
			// An unknown name gives null and then a NullReferenceException; a wrong T throws
			// InvalidCastException.
			return (T)owner.GetType().GetField(name, ANY).GetValue(owner);
		}

		public static void SetField(object owner, string name, object value)
		{
			owner.GetType().GetField(name, ANY).SetValue(owner, value);
		}

		public static object Call(object owner, string name, params object[] args)
		{
			// An overloaded name makes GetMethod throw AmbiguousMatchException.
			return owner.GetType().GetMethod(name, ANY).Invoke(owner, args);
		}

		public static void Click(object owner, string handler)
		{
			// The owner itself is passed as sender, as a control's own event would do.
			Call(owner, handler, owner, EventArgs.Empty);
		}

		public static void UseDataFolder()
		{
			// A new GUID per call, 32 hex digits with no hyphens, keeps each test's settings apart
			// from earlier ones.
			AppSettings.Application_DataFolder = Path.Combine(Path.GetTempPath(), "dbAnalyst.Tests." + Guid.NewGuid().ToString("N"));
		}

		// -- the main window as clsMain starts it: created, registered and shown (its Load handler runs)
		public static frmMain StartMain()
		{
			UseDataFolder();
			frmMain frm = new frmMain();
			// Both static references are set before Show, so code run from the Load handler can
			// reach the form.
			clsMain.frmMain = frm;
			AppMain.AppForm = frm;
			frm.Show();
			Application.DoEvents();
			return frm;
		}

		// -- a comparison of two databases, its results filled by the test
		public static clsStructureComparison Comparison()
		{
			clsStructureComparison objComparison = new clsStructureComparison();
			objComparison.Connections.Add(new clsConnection("A\ndb_a\nlocalhost", "A :: Data Source=localhost;Initial Catalog=db_a"));
			objComparison.Connections.Add(new clsConnection("B\ndb_b\nlocalhost", "B :: Data Source=localhost;Initial Catalog=db_b"));
			// Empty sorted dictionaries replace the results a real comparison run would fill, so
			// the test can add entries directly.
			SetField(objComparison, "_tables", new SortedDictionary<string, clsTable>());
			SetField(objComparison, "_indexes", new SortedDictionary<string, clsIndex>());
			SetField(objComparison, "_foreignKeys", new SortedDictionary<string, clsForeignKey>());
			SetField(objComparison, "_storedProcedures", new SortedDictionary<string, clsStoredProcedure>());
			SetField(objComparison, "_viewDefinitions", new SortedDictionary<string, clsViewDef>());
			return objComparison;
		}

		// -- a result grid on a shown form, bound to the table
		public static sbDataGridView Grid(DataTable dt)
		{
			Form frm = new Form();
			sbDataGridView dgv = new sbDataGridView();
			dgv.Dock = DockStyle.Fill;
			// Without the trailing new row, grid rows match the table's rows one to one.
			dgv.AllowUserToAddRows = false;
			frm.Controls.Add(dgv);
			frm.Show();
			dgv.DataSource = dt;
			Application.DoEvents();
			return dgv;
		}

		// -- Ctrl and Shift as the program reads them (Control.ModifierKeys)
		public static void Hold(Keys modifiers)
		{
			// The key state table is indexed by key code; Hold(Keys.None) clears both entries.
			object objKeyboard = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", ANY).GetValue(null);
			byte[] keyState = Field<byte[]>(objKeyboard, "key_state_table");
			keyState[(int)Keys.ControlKey] = (byte)((modifiers & Keys.Control) != 0 ? 0x80 : 0);
			keyState[(int)Keys.ShiftKey] = (byte)((modifiers & Keys.Shift) != 0 ? 0x80 : 0);
		}

		// -- a key as the grid receives it
		public static bool Key(sbDataGridView dgv, Keys key, Keys modifiers)
		{
			Hold(modifiers);
			try
			{
				// The key code goes in wParam; PreProcessMessage returns true when the grid
				// handled the key.
				Message msg = Message.Create(dgv.Handle, 256, (IntPtr)key, IntPtr.Zero);
				return dgv.PreProcessMessage(ref msg);
			}
			finally
			{
				// Released even if handling throws, so no later test sees Ctrl or Shift held.
				Hold(Keys.None);
			}
		}

		// -- a database of the SQL Server stand-in, made anew from the given statements
		public static string CreateDatabase(string name, string sql)
		{
			// Connects to the postgres database, because PostgreSQL cannot drop the database a
			// session is connected to.
			using (NpgsqlConnection cx = new NpgsqlConnection("Host=localhost;Database=postgres;Username=dbanalyst;Password=dbanalyst"))
			{
				cx.Open();
				new NpgsqlCommand(string.Format("drop database if exists {0}", name), cx).ExecuteNonQuery();
				new NpgsqlCommand(string.Format("create database {0}", name), cx).ExecuteNonQuery();
			}
			// Clears pooled connections so the next open cannot reuse one to the dropped database
			// of the same name.
			NpgsqlConnection.ClearAllPools();
			using (NpgsqlConnection cx = new NpgsqlConnection(string.Format("Host=localhost;Database={0};Username=dbanalyst;Password=dbanalyst", name)))
			{
				cx.Open();
				new NpgsqlCommand(sql, cx).ExecuteNonQuery();
			}
			// Returned in the same "name :: connection string" form as the connections in
			// Comparison.
			return string.Format("{0} :: Provider=SQLOLEDB;Data Source=localhost;Initial Catalog={0};{1}", name, LOGIN);
		}
	}

	// -- answers the modal dialogs that a call opens: message boxes are read and closed, a form of the
	//    given type is handed to the test's own answer
	internal sealed class clsModalWatcher : IDisposable
	{
		public readonly List<string> Messages = new List<string>();
		private readonly Timer _tmr = new Timer();
		private readonly Type _dialogType;
		private readonly Action<Form> _answer;

		public clsModalWatcher() : this(null, null)
		{
		}

		public clsModalWatcher(Type dialogType, Action<Form> answer)
		{
			_dialogType = dialogType;
			_answer = answer;
			// A Windows Forms timer ticks on the UI thread, so it only polls while a message loop
			// runs, such as the one inside a modal dialog.
			_tmr.Interval = 100;
			_tmr.Tick += Handle_tmr_Tick;
			_tmr.Start();
		}

		private void Handle_tmr_Tick(object sender, EventArgs e)
		{
			// A copy is iterated because closing a form changes Application.OpenForms.
			foreach (Form frm in ToList(Application.OpenForms))
			{
				if (!frm.Visible || !frm.Modal)
				{
					continue;
				}
				if (frm.GetType().Name == "MessageBoxForm")
				{
					Messages.Add(clsTestSupport.Field<string>(frm, "msgbox_text"));
					frm.Close();
				}
				else if (frm.GetType() == _dialogType)
				{
					// Paused while the answer runs, so a tick from a loop inside the answer cannot
					// handle the same dialog again.
					_tmr.Stop();
					_answer(frm);
					_tmr.Start();
				}
			}
		}

		private static List<Form> ToList(FormCollection forms)
		{
			List<Form> list = new List<Form>();
			foreach (Form frm in forms)
			{
				list.Add(frm);
			}
			return list;
		}

		public void Dispose()
		{
			// After this, dialogs that open are no longer answered.
			_tmr.Stop();
			_tmr.Dispose();
		}
	}
}
