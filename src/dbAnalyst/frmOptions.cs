/*
 * Options dialog for the external text compare program. Load fills the text box from
 * AppSettings.Application_CompareUtility, and the ellipsis button browses for a file. OK writes
 * the trimmed text back, while Cancel closes the dialog without writing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DifferenceResxResource = dbAnalyst.Properties.Resources;

namespace dbAnalyst
{
	public class frmOptions : Form
	{
		private IContainer components = null;
		private Label lblCompareUtility;
		private TextBox txtCompareUtility;
		private Button btnCompareUtility;
		private Button btnOK;
		private Button btnCancel;

		public frmOptions()
		{
			InitializeComponent();
		}

		private void Handle_frmOptions_Load(object sender, EventArgs e)
		{
			this.Text = string.Format("{0} - Options", AppMain.AppTitle);
			this.txtCompareUtility.Text = AppSettings.Application_CompareUtility;
		}

		private void Handle_btnCompareUtility_Click(object sender, EventArgs e)
		{
			//
			// -- browse for the external text compare program
			//
			using (OpenFileDialog dlgOpen = new OpenFileDialog())
			{
				dlgOpen.Title = "External Text Compare Utility";
				// The file dialog opens on the current path, and only an OK in it replaces the
				// text.
				dlgOpen.FileName = this.txtCompareUtility.Text;
				if (dlgOpen.ShowDialog(this) == DialogResult.OK)
				{
					this.txtCompareUtility.Text = dlgOpen.FileName;
				}
			}
		}

		private void Handle_btnOK_Click(object sender, EventArgs e)
		{
			// The setting is written only here. The Cancel button's DialogResult closes the form
			// without touching it.
			AppSettings.Application_CompareUtility = this.txtCompareUtility.Text.Trim();
			// Setting DialogResult closes the modal form.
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
			this.lblCompareUtility = new Label();
			this.txtCompareUtility = new TextBox();
			this.btnCompareUtility = new Button();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			// 
			// lblCompareUtility
			// 
			this.lblCompareUtility.AutoSize = true;
			this.lblCompareUtility.Location = new Point(12, 12);
			this.lblCompareUtility.Name = "lblCompareUtility";
			this.lblCompareUtility.Size = new Size(230, 14);
			this.lblCompareUtility.TabIndex = 0;
			this.lblCompareUtility.Text = "External text compare utility:";
			// 
			// txtCompareUtility
			// 
			this.txtCompareUtility.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.txtCompareUtility.Location = new Point(12, 32);
			this.txtCompareUtility.Name = "txtCompareUtility";
			this.txtCompareUtility.Size = new Size(420, 22);
			this.txtCompareUtility.TabIndex = 1;
			// 
			// btnCompareUtility
			// 
			this.btnCompareUtility.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.btnCompareUtility.Image = DifferenceResxResource.Ellipsis;
			this.btnCompareUtility.Location = new Point(438, 31);
			this.btnCompareUtility.Name = "btnCompareUtility";
			this.btnCompareUtility.Size = new Size(30, 24);
			this.btnCompareUtility.TabIndex = 2;
			this.btnCompareUtility.Text = "...";
			this.btnCompareUtility.UseVisualStyleBackColor = true;
			this.btnCompareUtility.Click += new EventHandler(this.Handle_btnCompareUtility_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btnOK.Location = new Point(312, 72);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 26);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.Handle_btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(393, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 26);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmOptions
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new SizeF(8F, 14F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(480, 110);
			this.Controls.Add(this.lblCompareUtility);
			this.Controls.Add(this.txtCompareUtility);
			this.Controls.Add(this.btnCompareUtility);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "frmOptions";
			this.Load += new EventHandler(this.Handle_frmOptions_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
