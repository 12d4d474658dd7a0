/*
 * Lets the user reorder and hide the columns of an sbDataGridView in a modal dialog. Initialize
 * must run before the dialog is shown: it copies the grid's columns, in display order, into a
 * private list and a checked list that are kept in step index for index. Up and Down move one
 * entry in both at once. Only OK writes the list order into each column's DisplayIndex and each
 * check into Visible, so Cancel leaves the grid as it was.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldaTra.DotNet.ApplicationBase.DataGrid
{
	public class frmArrangeColumns : Form
	{
		private sbDataGridView _dgv;
		/// <summary>
		/// Holds the same order as clbColumns.Items at every index; usrMoveColumn and the OK
		/// handler both rely on that.
		/// </summary>
		private List<DataGridViewColumn> _columns = new List<DataGridViewColumn>();

		private IContainer components = null;
		private CheckedListBox clbColumns;
		private Button btnUp;
		private Button btnDown;
		private Button btnOK;
		private Button btnCancel;

		public frmArrangeColumns()
		{
			InitializeComponent();
		}

		public void Initialize(sbDataGridView dgv, string name)
		{
			_dgv = dgv;
			this.Text = string.Format("Arrange Columns - {0}", name);
			//
			// -- list the grid's columns in display order, checked when visible
			//
			SortedList<int, DataGridViewColumn> slColumns = new SortedList<int, DataGridViewColumn>();
			foreach (DataGridViewColumn objColumn in _dgv.Columns)
			{
				// SortedList.Add throws on a repeated key, so every column needs its own
				// DisplayIndex.
				slColumns.Add(objColumn.DisplayIndex, objColumn);
			}
			_columns.Clear();
			this.clbColumns.Items.Clear();
			foreach (DataGridViewColumn objColumn in slColumns.Values)
			{
				_columns.Add(objColumn);
				this.clbColumns.Items.Add(objColumn.HeaderText, objColumn.Visible);
			}
		}

		private void usrMoveColumn(int offset)
		{
			int intFrom = this.clbColumns.SelectedIndex;
			int intTo = intFrom + offset;
			if (intFrom < 0 || intTo < 0 || intTo >= _columns.Count)
			{
				return;
			}
			DataGridViewColumn objColumn = _columns[intFrom];
			object objItem = this.clbColumns.Items[intFrom];
			// Read before the removal, because removing an item drops its check state. Example:
			// with three items, item 2 selected and offset -1, intTo is 1, and a second Up gives
			// 0.
			bool isChecked = this.clbColumns.GetItemChecked(intFrom);
			_columns.RemoveAt(intFrom);
			_columns.Insert(intTo, objColumn);
			this.clbColumns.Items.RemoveAt(intFrom);
			this.clbColumns.Items.Insert(intTo, objItem);
			this.clbColumns.SetItemChecked(intTo, isChecked);
			// Keeping the moved item selected lets repeated Up or Down clicks carry it further.
			this.clbColumns.SelectedIndex = intTo;
		}

		private void Handle_btnUp_Click(object sender, EventArgs e)
		{
			this.usrMoveColumn(-1);
		}

		private void Handle_btnDown_Click(object sender, EventArgs e)
		{
			this.usrMoveColumn(1);
		}

		private void Handle_btnOK_Click(object sender, EventArgs e)
		{
			//
			// -- each column in turn goes after those already placed: .NET moves a column set to the last
			//    DisplayIndex there, Mono takes one past the last (it orders equal DisplayIndex by Index)
			//
			int intLast = Type.GetType("Mono.Runtime") == null ? _columns.Count - 1 : _columns.Count;
			// Example on .NET, list c, a, b: c to 2 leaves a0 b1 c2, a to 2 gives b0 c1 a2, b to 2
			// gives c0 a1 b2.
			for (int intInx = 0; intInx < _columns.Count; intInx++)
			{
				_columns[intInx].DisplayIndex = intLast;
				_columns[intInx].Visible = this.clbColumns.GetItemChecked(intInx);
			}
			this.DialogResult = DialogResult.OK;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.clbColumns = new CheckedListBox();
			this.btnUp = new Button();
			this.btnDown = new Button();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			// 
			// clbColumns
			// 
			this.clbColumns.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
						| AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.clbColumns.IntegralHeight = false;
			this.clbColumns.Location = new Point(12, 12);
			this.clbColumns.Name = "clbColumns";
			this.clbColumns.Size = new Size(200, 238);
			this.clbColumns.TabIndex = 0;
			// 
			// btnUp
			// 
			this.btnUp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.btnUp.Location = new Point(218, 12);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new Size(75, 23);
			this.btnUp.TabIndex = 1;
			this.btnUp.Text = "&Up";
			this.btnUp.Click += new EventHandler(this.Handle_btnUp_Click);
			// 
			// btnDown
			// 
			this.btnDown.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.btnDown.Location = new Point(218, 41);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new Size(75, 23);
			this.btnDown.TabIndex = 2;
			this.btnDown.Text = "&Down";
			this.btnDown.Click += new EventHandler(this.Handle_btnDown_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btnOK.Location = new Point(218, 198);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new EventHandler(this.Handle_btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(218, 227);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			// 
			// frmArrangeColumns
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(305, 262);
			this.Controls.Add(this.clbColumns);
			this.Controls.Add(this.btnUp);
			this.Controls.Add(this.btnDown);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.MinimizeBox = false;
			this.Name = "frmArrangeColumns";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Arrange Columns";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
