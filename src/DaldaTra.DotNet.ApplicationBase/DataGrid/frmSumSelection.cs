/*
 * Modal dialog that shows a sum as right-aligned, read-only text, which its caller sets through
 * usrTextSum.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldaTra.DotNet.ApplicationBase.DataGrid
{
	public class frmSumSelection : Form
	{
		private IContainer components = null;
		private Label lblSum;
		private TextBox txtSum;
		private Button btnOK;

		public frmSumSelection()
		{
			InitializeComponent();
		}

		// -- the formatted sum of the selected cells, shown read-only so that it can be copied
		public string usrTextSum
		{
			get { return this.txtSum.Text; }
			set { this.txtSum.Text = value; }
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

		/// <summary>
		/// OK is both AcceptButton and CancelButton, so Enter and Esc each close the dialog with
		/// DialogResult.OK.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblSum = new Label();
			this.txtSum = new TextBox();
			this.btnOK = new Button();
			this.SuspendLayout();
			// 
			// lblSum
			// 
			this.lblSum.AutoSize = true;
			this.lblSum.Location = new Point(12, 15);
			this.lblSum.Name = "lblSum";
			this.lblSum.Size = new Size(120, 13);
			this.lblSum.TabIndex = 0;
			this.lblSum.Text = "Sum of selected cells:";
			// 
			// txtSum
			// 
			this.txtSum.Location = new Point(12, 35);
			this.txtSum.Name = "txtSum";
			this.txtSum.ReadOnly = true;
			this.txtSum.Size = new Size(220, 20);
			this.txtSum.TabIndex = 1;
			this.txtSum.TextAlign = HorizontalAlignment.Right;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(157, 68);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "&OK";
			// 
			// frmSumSelection
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new Size(244, 103);
			this.Controls.Add(this.lblSum);
			this.Controls.Add(this.txtSum);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSumSelection";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Sum of Selection";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
