/*
 * About box filled in on Load: the caption and the title label take AppMain.AppTitle, replacing
 * the designer's placeholder text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace dbAnalyst
{
	public class frmAbout : Form
	{
		private IContainer components = null;
		private Label lblTitle;
		private Label lblVersion;
		private Button btnOK;

		public frmAbout()
		{
			InitializeComponent();
		}

		private void Handle_frmAbout_Load(object sender, EventArgs e)
		{
			this.Text = string.Format("About {0}", AppMain.AppTitle);
			this.lblTitle.Text = AppMain.AppTitle;
			// The version comes from the assembly that contains this form's code.
			this.lblVersion.Text = string.Format("Version {0}", Assembly.GetExecutingAssembly().GetName().Version);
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
		/// OK is both AcceptButton and CancelButton, so Enter and Esc each close the box.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.lblVersion = new Label();
			this.btnOK = new Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new Font("Verdana", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new Point(12, 15);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(200, 18);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "<Title>";
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.Location = new Point(12, 45);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new Size(100, 14);
			this.lblVersion.TabIndex = 1;
			this.lblVersion.Text = "<Version>";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(237, 80);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 26);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// frmAbout
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new SizeF(8F, 14F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnOK;
			this.ClientSize = new Size(324, 118);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.btnOK);
			this.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "frmAbout";
			this.Load += new EventHandler(this.Handle_frmAbout_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
