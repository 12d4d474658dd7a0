/*
 * Shows a modal progress dialog that runs a structure comparison and lets the user cancel it. On
 * load it subscribes to the comparison's status and statistics events and fills a two-column grid
 * with one row per connection. A one-shot 500 ms timer then calls Execute on the UI thread, so the
 * form is already shown when the work starts. The event handlers call Application.DoEvents, so
 * when they are raised during Execute the window repaints and a Cancel click can be handled. The
 * dialog ends with OK on success and Cancel on error or user cancel.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DaldaTra.DotNet.ApplicationBase.DataGrid;

namespace dbAnalyst
{
	public class frmCancelStructure : Form
	{
		private clsStructureComparison _comparison;
		private Timer _tmr;
		private sbDataGridView _dgvResults;

		private IContainer components = null;
		private Button btnCancel;
		private Panel pnlResults;
		private Label lblStatus;
		private StatusStrip statusStrip1;

		public frmCancelStructure(clsStructureComparison comparison)
		{
			InitializeComponent();

			_comparison = comparison;
		}

		private void Handle_frmCancelStructure_Load(object sender, EventArgs e)
		{
			this.Text = string.Format("{0} - Executing Comparison ...", AppMain.AppTitle);

			this.lblStatus.Text = string.Empty;

			_tmr = new Timer();
			_tmr.Interval = 500;
			_tmr.Enabled = true;
			_tmr.Tick += new EventHandler(Handle_tmr_Tick);

			_comparison.UpdateUIStatus += new UpdateUIStatusDelegate(HandleUpdateUIStatus);
			_comparison.UpdateUIStatistics += new UpdateUIStatisticsDelegate(HandleUpdateUIStatistics);

			#region Results DataGridView

			_dgvResults = new sbDataGridView();
			_dgvResults.AllowUserToOrderColumns = false;
			_dgvResults.AllowUserToAddRows = false;
			_dgvResults.AllowUserToDeleteRows = false;
			_dgvResults.AllowUserToResizeRows = false;
			_dgvResults.ReadOnly = true;
			_dgvResults.SelectionMode = DataGridViewSelectionMode.CellSelect;
			_dgvResults.Dock = DockStyle.Fill;
			_dgvResults.TabStop = false;
			_dgvResults.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;

			_dgvResults.DefaultCellStyle.WrapMode = DataGridViewTriState.False;

			_dgvResults.ColumnHeadersVisible = false;
			_dgvResults.RowHeadersVisible = false;

			this.pnlResults.Controls.Add(_dgvResults);

			DataTable dataTableForGrid = new DataTable();
			dataTableForGrid.Columns.Add("Name");
			dataTableForGrid.Columns.Add("Value");

			foreach (clsConnection connection in _comparison.Connections)
			{
				// Newlines in the connection name become colons so each row stays on one line,
				// since wrapping is off; the Value cell stays empty until statistics arrive.
				dataTableForGrid.Rows.Add(new object[] { connection.Name.Replace('\n', ':'), DBNull.Value });
			}

			_dgvResults.DataSource = dataTableForGrid;

			_dgvResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

			#endregion Results DataGridView
		}

		private void Handle_tmr_Tick(object sender, EventArgs e)
		{
			// The timer is disabled first so the comparison starts only once.
			_tmr.Enabled = false;

			try
			{
				_comparison.Execute();
				// Setting DialogResult closes the modal dialog.
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				_comparison.Error(ex.Message);
				this.DialogResult = DialogResult.Cancel;
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.btnCancel.Text = "Canceling ...";
			HandleUpdateUIStatus("Canceling");
			this.btnCancel.Enabled = false;
			// Repaints the new button text and status before Cancel runs.
			Application.DoEvents();

			_comparison.Cancel();

			this.DialogResult = DialogResult.Cancel;
		}

		private void HandleUpdateUIStatus(string message)
		{
			this.lblStatus.Text = string.Format("{0} ...", message);

			Application.DoEvents();
		}

		private void HandleUpdateUIStatistics()
		{
			for (int i = 0; i < _comparison.Connections.Count; i++)
			{
				// Row i matches Connections[i] because rows were added in the same order on load;
				// column 1 is Value.
				_dgvResults[1, i].Value = _comparison.Connections[i].Status;
			}

			Application.DoEvents();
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
			this.pnlResults = new Panel();
			this.btnCancel = new Button();
			this.lblStatus = new Label();
			this.statusStrip1 = new StatusStrip();
			this.SuspendLayout();
			// 
			// pnlResults
			// 
			this.pnlResults.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
						| AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.pnlResults.Location = new Point(4, 39);
			this.pnlResults.Margin = new Padding(4, 3, 4, 3);
			this.pnlResults.Name = "pnlResults";
			this.pnlResults.Size = new Size(473, 313);
			this.pnlResults.TabIndex = 2;
			// 
			// btnCancel
			// 
			this.btnCancel.Image = Properties.Resources.Stop;
			this.btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnCancel.Location = new Point(4, 2);
			this.btnCancel.Margin = new Padding(4, 3, 4, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(159, 30);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "   &Cancel Comparison";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.Location = new Point(174, 10);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new Size(66, 14);
			this.lblStatus.TabIndex = 3;
			this.lblStatus.Text = "<Status>";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Location = new Point(0, 359);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new Size(480, 22);
			this.statusStrip1.TabIndex = 4;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// frmCancelStructure
			// 
			this.AutoScaleDimensions = new SizeF(8F, 14F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(480, 381);
			this.ControlBox = false;
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.pnlResults);
			this.Controls.Add(this.btnCancel);
			this.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new Padding(4, 3, 4, 3);
			this.Name = "frmCancelStructure";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "frmCancelStructure";
			this.Load += new EventHandler(this.Handle_frmCancelStructure_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
