/*
 * Shows a modal dialog that copies the data of an attached sbDataGridView to the clipboard, either
 * as fixed-width text or as HTML. The format radio buttons swap which of two overlapping option
 * panels is visible, and the wrap checkbox turns the wrap-only controls on or off. DataGrid must
 * be set before Copy is clicked, because btnCopy_Click calls its export methods. On Copy, the grid
 * text is put on the clipboard as plain text plus either RTF or the Windows HTML clipboard format,
 * and the dialog returns OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

namespace DaldaTra.DotNet.ApplicationBase.DataGrid
{
    public class frmCopySpecial : System.Windows.Forms.Form
    {
        #region Private Instance Variables

        /// <summary>
        /// The grid whose data is exported; it is only assigned through DataGrid, and Dispose never
        /// releases it.
        /// </summary>
        private sbDataGridView                  _dgd;
        internal System.Windows.Forms.Button    btnCopy;
        internal System.Windows.Forms.Button    btnCancel;

        #endregion
        #region Designer-Maintained Code Block

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        internal System.Windows.Forms.Label         lblFixedWidthWrapLength;
        internal System.Windows.Forms.NumericUpDown nudFixedWidthWrapLength;
        internal System.Windows.Forms.CheckBox      chkWrapColumnText;
        internal System.Windows.Forms.CheckBox      chkRowDividers;
        internal System.Windows.Forms.CheckBox      chkColDividers;
        internal System.Windows.Forms.CheckBox      chkIncludeRowNumbers;
        private System.Windows.Forms.GroupBox       grpFormat;
        private System.Windows.Forms.RadioButton    optHTML;
        private System.Windows.Forms.RadioButton    optFixedWidth;
        private System.Windows.Forms.CheckBox       chkEmbedHtmlStylesInElements;
        private System.Windows.Forms.Panel          pnlFixedWidth;
        private System.Windows.Forms.Panel          pnlHTML;
        private System.Windows.Forms.Label          lblFixedWidth;
        private System.Windows.Forms.Label          label1;
        private System.Windows.Forms.NumericUpDown  nudHtmlFontSize;

        #endregion

        public frmCopySpecial()
        {
            InitializeComponent();

            // The handlers are attached after InitializeComponent, so checking optFixedWidth on
            // the next line fires them and hides the HTML panel that sits over the fixed-width
            // one.
            optFixedWidth.CheckedChanged    += new EventHandler(HandleRadioButtonCheckedChanged);
            optHTML.CheckedChanged          += new EventHandler(HandleRadioButtonCheckedChanged);
            optFixedWidth.Checked = true;

            chkWrapColumnText.Enabled           = true;
            nudFixedWidthWrapLength.Value       = 40;
            // The designer leaves the wrap box unchecked, so its CheckedChanged never fires at
            // startup; calling the handler directly disables the dividers and wrap length to
            // match.
            chkWrapColumnText_CheckedChanged(chkWrapColumnText, EventArgs.Empty);
        }

        #region Public Properties

        /// <summary>
        /// The getter yields "FixedWidth" or "HTML", or an empty string if neither button is
        /// checked.
        /// </summary>
        public string ApplFormat
        {
            get 
            {
                if (optFixedWidth.Checked)
                    return "FixedWidth";
                if (optHTML.Checked)
                    return "HTML";
                return string.Empty;
            }

            set 
            { 
                // The match ignores case and outer spaces, so " Html " becomes "html" and selects
                // HTML; any unknown text falls back to fixed width, and null throws on ToLower.
                switch (value.ToLower().Trim()) 
                {
                    case "fixedwidth":
                        optFixedWidth.Checked = true;
                        break;
                    case "html":
                        optHTML.Checked = true;
                        break;
                    default:
                        optFixedWidth.Checked = true;
                        break;
                }
            }
        }

        public bool ApplWrapColumnText
        {
            get { return chkWrapColumnText.Checked; }
            set { chkWrapColumnText.Checked = value; }
        }

        public decimal ApplFixedWidthWrapLength
        {
            get { return nudFixedWidthWrapLength.Value; }
            // NumericUpDown throws ArgumentOutOfRangeException for values outside its range, which
            // starts at the designer's minimum of 10.
            set { nudFixedWidthWrapLength.Value = value; }
        }

        public bool ApplRowDividers
        {
            get { return chkRowDividers.Checked; }
            set { chkRowDividers.Checked = value; }
        }

        public bool ApplColumnDividers
        {
            get { return chkColDividers.Checked; }
            set { chkColDividers.Checked = value; }
        }

        public bool ApplIncludeRowNumbers
        {
            get { return chkIncludeRowNumbers.Checked; }
            set { chkIncludeRowNumbers.Checked = value; }
        }

        public decimal ApplHtmlFontSize
        {
            get { return nudHtmlFontSize.Value; }
            // The designer limits the font size to 6 through 12, so other values throw here.
            set { nudHtmlFontSize.Value = value; }
        }

        public sbDataGridView DataGrid
        {
            get { return _dgd; }
            set { _dgd = value; }
        }

        #endregion

        #region Button Methods

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            this.DialogResult = DialogResult.Cancel;
		}

		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			StringBuilder       sbClipboardData = null;

            // The designer sets btnCopy.DialogResult to OK, so the dialog also closes with OK when
            // the early returns below copy nothing.
            switch (this.ApplFormat)
            {
                case "FixedWidth":
                    if (chkWrapColumnText.Checked == false)
                    {
                        // Without wrapping, both divider flags are forced to false whatever their
                        // checkboxes show.
                        const int noWrap = 0;   // no wrap = no fixed line length
                        sbClipboardData = _dgd.DataTableToString(noWrap, false, false, chkIncludeRowNumbers.Checked);
                    }
                    else
                        sbClipboardData = _dgd.DataTableToString((int)nudFixedWidthWrapLength.Value,
                                                                chkColDividers.Checked, 
                                                                chkRowDividers.Checked, 
                                                                chkIncludeRowNumbers.Checked);
                    break;

                    case "HTML":
                    // The embed-styles box is disabled by the designer, so it passes its unchanged
                    // value.
                    sbClipboardData = _dgd.DataTableToHTML(chkEmbedHtmlStylesInElements.Checked, nudHtmlFontSize.Value);
                    break;

                default:
                    return;
            }

            if (sbClipboardData == null || sbClipboardData.Length == 0)
                return;

            // build data object for clipboard
            DataObject clipData = new DataObject();

            // Rich text data
            if (optFixedWidth.Checked)
            {
                // The RTF version uses Courier New, so fixed-width columns stay aligned when
                // pasted into rich-text editors.
                StringBuilder sbRTF = new StringBuilder(sbClipboardData.Length);

                // header("rtf1","ansi","deff0" are needed to identify an RTF stream)
                sbRTF.Append(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fnil\fcharset0 Courier New;}}");

                // basic color list includes text color used for unformatted text
                sbRTF.Append(@"{\colortbl ;\red0\green0\blue0;}");
                // The colour table's leading ";" leaves entry 0 empty, so \cf1 picks black; \fs20
                // is in half-points, giving 10 pt.
                sbRTF.Append(@"\viewkind4\uc1\pard\lang1033\cf1\f0\fs20 ");
                sbRTF.Append(System.Text.RegularExpressions.Regex.Replace(sbClipboardData.ToString().Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}"),
                    @"[^\x00-\x7F]", m => @"\u" + (short)m.Value[0] + "?").Replace(Environment.NewLine, @"\par "));
                sbRTF.Append("}");

                // One DataObject holds several formats; the paste target picks the one it supports
                // best.
                clipData.SetData(DataFormats.Rtf, sbRTF.ToString());
            }
            else if (optHTML.Checked)
            {
		        // HTML has to be wrapped in the CF_HTML header, or targets will not read it as
		        // HTML.
		        clipData.SetData(DataFormats.Html, BuildClipboardHtmlFormat(sbClipboardData.ToString()));
			}

            // default to text
			clipData.SetData(DataFormats.Text, sbClipboardData.ToString());

            // now put it the clipboard
			Clipboard.SetDataObject(clipData, true);

            // The clipboard call just above passes true, so the data stays after this application
            // exits.
            this.DialogResult = DialogResult.OK;

            // Focus goes back to the owning window, which is usually the one holding the grid.
            if (Owner != null)
                Owner.Focus();
		}

        /// <summary>
        /// Build a Clipboard HTML Format
        /// </summary>
        /// <param name="strHTML">HTML Text</param>
        /// <returns>Appropriate Clipboard HTML format</returns>
        private string BuildClipboardHtmlFormat(string strHTML)
        {
            // build the clipboard formating required for html to work correctly
			StringBuilder sbClipHtml = new StringBuilder(strHTML.Length);
			// The five header lines total 101 chars with a two-char NewLine (13+21+19+25+23), so
			// the HTML starts at byte 101. The end offset counts UTF-8 bytes: a 500-byte body
			// gives 000000601. The fragment spans the whole body, and nine-digit padding keeps the
			// header length fixed.
			string strHTMLEnd = (Encoding.UTF8.GetByteCount(strHTML) + 101).ToString().PadLeft(9, '0');	// offsets count UTF-8 bytes
			sbClipHtml.Append("Version:1.0" + Environment.NewLine);
			sbClipHtml.Append("StartHTML:000000101" + Environment.NewLine);
			sbClipHtml.Append("EndHTML:" + strHTMLEnd + Environment.NewLine);
			sbClipHtml.Append("StartFragment:000000101" + Environment.NewLine);
			sbClipHtml.Append("EndFragment:" + strHTMLEnd + Environment.NewLine);
			sbClipHtml.Append(strHTML);
            
            return sbClipHtml.ToString();
        }
        
        #endregion

        #region Hide/Show Controls Based on User Options

        /// <summary>
        /// Switch Panels
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleRadioButtonCheckedChanged(object sender, System.EventArgs e) 
        {
            // Both radio buttons raise this event on a switch, one unchecking and one checking.
            // Reading the current Checked values gives the same final panel state in either order,
            // and neither branch runs if neither button is checked.
            if (optFixedWidth.Checked)
            {
                pnlFixedWidth.Visible = true;
                pnlHTML.Visible = false;
            }
            else if(optHTML.Checked)
            {
                pnlFixedWidth.Visible = false;
                pnlHTML.Visible = true;
            }
        }

        /// <summary>
        /// Enable Wrap Options When Wrapping Is Checked
        /// </summary>
        private void chkWrapColumnText_CheckedChanged(object sender, System.EventArgs e)
		{
            // These controls only matter for wrapped output, and btnCopy_Click ignores them when
            // wrapping is off.
            chkColDividers.Enabled          = chkWrapColumnText.Checked;
            chkRowDividers.Enabled          = chkWrapColumnText.Checked;
            nudFixedWidthWrapLength.Enabled = chkWrapColumnText.Checked;
		}

        #endregion
        #region Designer-Maintained Code Block

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the components container is released; the controls are disposed through the
            // base Form.
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCopySpecial));
            this.lblFixedWidthWrapLength = new System.Windows.Forms.Label();
            this.nudFixedWidthWrapLength = new System.Windows.Forms.NumericUpDown();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.chkWrapColumnText = new System.Windows.Forms.CheckBox();
            this.chkRowDividers = new System.Windows.Forms.CheckBox();
            this.chkColDividers = new System.Windows.Forms.CheckBox();
            this.chkIncludeRowNumbers = new System.Windows.Forms.CheckBox();
            this.grpFormat = new System.Windows.Forms.GroupBox();
            this.optHTML = new System.Windows.Forms.RadioButton();
            this.optFixedWidth = new System.Windows.Forms.RadioButton();
            this.chkEmbedHtmlStylesInElements = new System.Windows.Forms.CheckBox();
            this.pnlFixedWidth = new System.Windows.Forms.Panel();
            this.pnlHTML = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.nudHtmlFontSize = new System.Windows.Forms.NumericUpDown();
            this.lblFixedWidth = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudFixedWidthWrapLength)).BeginInit();
            this.grpFormat.SuspendLayout();
            this.pnlFixedWidth.SuspendLayout();
            this.pnlHTML.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHtmlFontSize)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFixedWidthWrapLength
            // 
            this.lblFixedWidthWrapLength.Location = new System.Drawing.Point(71, 32);
            this.lblFixedWidthWrapLength.Name = "lblFixedWidthWrapLength";
            this.lblFixedWidthWrapLength.Size = new System.Drawing.Size(120, 16);
            this.lblFixedWidthWrapLength.TabIndex = 3;
            this.lblFixedWidthWrapLength.Text = "Column Wrap &Length";
            // 
            // nudFixedWidthWrapLength
            // 
            this.nudFixedWidthWrapLength.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudFixedWidthWrapLength.Location = new System.Drawing.Point(31, 28);
            this.nudFixedWidthWrapLength.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudFixedWidthWrapLength.Name = "nudFixedWidthWrapLength";
            this.nudFixedWidthWrapLength.Size = new System.Drawing.Size(36, 20);
            this.nudFixedWidthWrapLength.TabIndex = 2;
            this.nudFixedWidthWrapLength.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(277, 226);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopy.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCopy.Location = new System.Drawing.Point(196, 226);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(75, 23);
            this.btnCopy.TabIndex = 4;
            this.btnCopy.Text = "&Copy";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // chkWrapColumnText
            // 
            this.chkWrapColumnText.Location = new System.Drawing.Point(14, 3);
            this.chkWrapColumnText.Name = "chkWrapColumnText";
            this.chkWrapColumnText.Size = new System.Drawing.Size(136, 16);
            this.chkWrapColumnText.TabIndex = 1;
            this.chkWrapColumnText.Text = "&Wrap Column Text";
            this.chkWrapColumnText.CheckedChanged += new System.EventHandler(this.chkWrapColumnText_CheckedChanged);
            // 
            // chkRowDividers
            // 
            this.chkRowDividers.Checked = true;
            this.chkRowDividers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRowDividers.Location = new System.Drawing.Point(31, 60);
            this.chkRowDividers.Name = "chkRowDividers";
            this.chkRowDividers.Size = new System.Drawing.Size(116, 16);
            this.chkRowDividers.TabIndex = 4;
            this.chkRowDividers.Text = "&Row Dividers";
            // 
            // chkColDividers
            // 
            this.chkColDividers.Checked = true;
            this.chkColDividers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkColDividers.Location = new System.Drawing.Point(31, 82);
            this.chkColDividers.Name = "chkColDividers";
            this.chkColDividers.Size = new System.Drawing.Size(116, 16);
            this.chkColDividers.TabIndex = 5;
            this.chkColDividers.Text = "Column &Dividers";
            // 
            // chkIncludeRowNumbers
            // 
            this.chkIncludeRowNumbers.Location = new System.Drawing.Point(15, 111);
            this.chkIncludeRowNumbers.Name = "chkIncludeRowNumbers";
            this.chkIncludeRowNumbers.Size = new System.Drawing.Size(177, 18);
            this.chkIncludeRowNumbers.TabIndex = 6;
            this.chkIncludeRowNumbers.Text = "Include Row &Numbers";
            // 
            // grpFormat
            // 
            this.grpFormat.Controls.Add(this.optHTML);
            this.grpFormat.Controls.Add(this.optFixedWidth);
            this.grpFormat.Location = new System.Drawing.Point(12, 12);
            this.grpFormat.Name = "grpFormat";
            this.grpFormat.Size = new System.Drawing.Size(127, 137);
            this.grpFormat.TabIndex = 0;
            this.grpFormat.TabStop = false;
            this.grpFormat.Text = "Format";
            // 
            // optHTML
            // 
            this.optHTML.AutoSize = true;
            this.optHTML.Location = new System.Drawing.Point(7, 46);
            this.optHTML.Name = "optHTML";
            this.optHTML.Size = new System.Drawing.Size(55, 17);
            this.optHTML.TabIndex = 1;
            this.optHTML.TabStop = true;
            this.optHTML.Text = "&HTML";
            this.optHTML.UseVisualStyleBackColor = true;
            // 
            // optFixedWidth
            // 
            this.optFixedWidth.AutoSize = true;
            this.optFixedWidth.Location = new System.Drawing.Point(7, 22);
            this.optFixedWidth.Name = "optFixedWidth";
            this.optFixedWidth.Size = new System.Drawing.Size(81, 17);
            this.optFixedWidth.TabIndex = 0;
            this.optFixedWidth.TabStop = true;
            this.optFixedWidth.Text = "&Fixed-Width";
            this.optFixedWidth.UseVisualStyleBackColor = true;
            // 
            // chkEmbedHtmlStylesInElements
            // 
            this.chkEmbedHtmlStylesInElements.AutoSize = true;
            this.chkEmbedHtmlStylesInElements.Enabled = false;
            this.chkEmbedHtmlStylesInElements.Location = new System.Drawing.Point(11, 12);
            this.chkEmbedHtmlStylesInElements.Name = "chkEmbedHtmlStylesInElements";
            this.chkEmbedHtmlStylesInElements.Size = new System.Drawing.Size(172, 17);
            this.chkEmbedHtmlStylesInElements.TabIndex = 0;
            this.chkEmbedHtmlStylesInElements.Text = "&Embed Html Styles In Elements";
            this.chkEmbedHtmlStylesInElements.UseVisualStyleBackColor = true;
            // 
            // pnlFixedWidth
            // 
            this.pnlFixedWidth.Controls.Add(this.chkWrapColumnText);
            this.pnlFixedWidth.Controls.Add(this.nudFixedWidthWrapLength);
            this.pnlFixedWidth.Controls.Add(this.lblFixedWidthWrapLength);
            this.pnlFixedWidth.Controls.Add(this.chkIncludeRowNumbers);
            this.pnlFixedWidth.Controls.Add(this.chkRowDividers);
            this.pnlFixedWidth.Controls.Add(this.chkColDividers);
            this.pnlFixedWidth.Location = new System.Drawing.Point(154, 9);
            this.pnlFixedWidth.Name = "pnlFixedWidth";
            this.pnlFixedWidth.Size = new System.Drawing.Size(197, 137);
            this.pnlFixedWidth.TabIndex = 2;
            // 
            // pnlHTML
            // 
            this.pnlHTML.Controls.Add(this.label1);
            this.pnlHTML.Controls.Add(this.nudHtmlFontSize);
            this.pnlHTML.Controls.Add(this.chkEmbedHtmlStylesInElements);
            this.pnlHTML.Location = new System.Drawing.Point(154, 12);
            this.pnlHTML.Name = "pnlHTML";
            this.pnlHTML.Size = new System.Drawing.Size(186, 137);
            this.pnlHTML.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(60, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Font &Size";
            // 
            // nudHtmlFontSize
            // 
            this.nudHtmlFontSize.Location = new System.Drawing.Point(11, 43);
            this.nudHtmlFontSize.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.nudHtmlFontSize.Minimum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nudHtmlFontSize.Name = "nudHtmlFontSize";
            this.nudHtmlFontSize.Size = new System.Drawing.Size(43, 20);
            this.nudHtmlFontSize.TabIndex = 2;
            this.nudHtmlFontSize.Value = new decimal(new int[] {
            9,
            0,
            0,
            0});
            // 
            // lblFixedWidth
            // 
            this.lblFixedWidth.AutoSize = true;
            this.lblFixedWidth.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblFixedWidth.Location = new System.Drawing.Point(15, 156);
            this.lblFixedWidth.Name = "lblFixedWidth";
            this.lblFixedWidth.Size = new System.Drawing.Size(298, 65);
            this.lblFixedWidth.TabIndex = 3;
            this.lblFixedWidth.Text = resources.GetString("lblFixedWidth.Text");
            // 
            // frmCopySpecial
            // 
            this.AcceptButton = this.btnCopy;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(357, 253);
            this.ControlBox = false;
            this.Controls.Add(this.lblFixedWidth);
            this.Controls.Add(this.grpFormat);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.pnlHTML);
            this.Controls.Add(this.pnlFixedWidth);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmCopySpecial";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copy Special";
            ((System.ComponentModel.ISupportInitialize)(this.nudFixedWidthWrapLength)).EndInit();
            this.grpFormat.ResumeLayout(false);
            this.grpFormat.PerformLayout();
            this.pnlFixedWidth.ResumeLayout(false);
            this.pnlHTML.ResumeLayout(false);
            this.pnlHTML.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHtmlFontSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
