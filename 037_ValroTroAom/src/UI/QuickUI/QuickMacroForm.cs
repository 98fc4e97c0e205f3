/*
 * Shows generated macro text in five tabbed, syntax-highlighted editors (CSharp, Perl, PowerShell,
 * VBScript, AuditTrail), each driven by its own presenter. Load builds each editor, docks it into
 * its tab page, colours comments green, then creates the editor's presenter and starts it. The
 * toolbar check boxes push generation options to the four script presenters, while Reset, Refresh
 * and closing act on all five. Reset and closing call the shared Publisher.Reset before touching
 * the presenters. Every handler except the copy buttons uses presenter fields that exist only
 * after Load has run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ValroTro.Aom.MacroGeneration.UI;
using ValroTro.Aom.MacroGeneration.Presenters;

namespace ValroTro.Aom.UI.QuickUI
{
    public class QuickMacroForm : Form
    {

        #region Private members
        /// <summary>
        /// The editors are kept in fields so the copy handlers can read their Text after Load.
        /// </summary>
        private VBScriptSyntaxHighlightEdit vbColorControl;
        private PerlSyntaxHighlightEdit PerlColorControl;
        private PowerShellSyntaxHighlightEdit PowerShellColorControl;
        private CSharpSyntaxHighlightEdit CSharpColorControl;
        private AuditTrailSyntaxHighLightEdit AuditTrailColorControl;

        /// <summary>
        /// Each presenter is created in Load with its editor, started there, and stopped when the
        /// form closes.
        /// </summary>
        private VBScriptPresenter VBScriptPresenter;
        private PowerShellPresenter PowerShellPresenter;
        private CSharpPresenter CSharpPresenter;
        private PerlPresenter PerlPresenter;
        private AuditTrailPresenter AuditTrailPresenter;

        /// <summary>
        /// Holds designer components that Dispose releases; this form adds none to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageVBScriptColor;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.CheckBox checkBoxIncludeComments;
        private System.Windows.Forms.TabPage tabPagePowerShellColor;
        private System.Windows.Forms.TabPage tabPageCSharpColor;
        private System.Windows.Forms.CheckBox checkBoxShowPCH;
        private System.Windows.Forms.CheckBox checkBoxShowPCHAsComments;
        private System.Windows.Forms.TabPage tabPagePerlColor;
        private System.Windows.Forms.Button buttonCopy;
        private System.Windows.Forms.Button buttonCopyAll;
        /// <summary>
        /// Shown with the caption "Gen Ctxt State" and starts unchecked, unlike the other three
        /// option boxes.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.TabPage tabPageAuditLog;

        #endregion

        #region CTORS
        public QuickMacroForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Private Event Handlers
        /// <summary>
        /// Resets the Publisher first and then stops each presenter, so no presenter is left
        /// running after the form goes.
        /// </summary>
        private void QuickMacroForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ValroTro.Aom.MacroGeneration.Publisher.Reset();
            this.VBScriptPresenter.Stop();
            this.PowerShellPresenter.Stop();
            this.CSharpPresenter.Stop();
            this.PerlPresenter.Stop();
            this.AuditTrailPresenter.Stop();
        }

        private void QuickMacroForm_Load(object sender, EventArgs e)
        {
            // The local variable has the same name as the field; it is stored into the field only
            // after it has been added to its tab page.
            VBScriptSyntaxHighlightEdit vbColorControl = new VBScriptSyntaxHighlightEdit();
            vbColorControl.Dock = DockStyle.Fill;
            this.tabPageVBScriptColor.Controls.Add(vbColorControl);
            this.vbColorControl = vbColorControl;
            this.vbColorControl.CommentColor = Color.Green;

            // Start VBScript automation
            this.VBScriptPresenter = new VBScriptPresenter(vbColorControl, "WLM.Configuration.1", "Configuration");
            // Start is called only once the editor is docked in its tab page, so the presenter's
            // output has a visible target.
            this.VBScriptPresenter.Start();

            PowerShellSyntaxHighlightEdit PowerShellColorControl = new PowerShellSyntaxHighlightEdit();
            PowerShellColorControl.Dock = DockStyle.Fill;
            this.tabPagePowerShellColor.Controls.Add(PowerShellColorControl);
            this.PowerShellColorControl = PowerShellColorControl;
            this.PowerShellColorControl.CommentColor = Color.Green;

            this.PowerShellPresenter = new PowerShellPresenter(PowerShellColorControl);
            this.PowerShellPresenter.Start();

            CSharpSyntaxHighlightEdit CSharpColorControl = new CSharpSyntaxHighlightEdit();
            CSharpColorControl.Dock = DockStyle.Fill;
            this.tabPageCSharpColor.Controls.Add(CSharpColorControl);
            this.CSharpColorControl = CSharpColorControl;
            this.CSharpColorControl.CommentColor = Color.Green;

            this.CSharpPresenter = new CSharpPresenter(CSharpColorControl);
            this.CSharpPresenter.Start();

            PerlSyntaxHighlightEdit PerlColorControl = new PerlSyntaxHighlightEdit();
            PerlColorControl.Dock = DockStyle.Fill;
            this.tabPagePerlColor.Controls.Add(PerlColorControl);
            this.PerlColorControl = PerlColorControl;
            this.PerlColorControl.CommentColor = Color.Green;

            // Start Perl automation
            this.PerlPresenter = new PerlPresenter(PerlColorControl, "WLM.Configuration.1", "Configuration");
            this.PerlPresenter.Start();

            // Unlike the other editors, this one is built directly in the field, with no local
            // variable.
            this.AuditTrailColorControl = new AuditTrailSyntaxHighLightEdit();
            this.AuditTrailColorControl.Dock = DockStyle.Fill;
            this.tabPageAuditLog.Controls.Add(this.AuditTrailColorControl);
            this.AuditTrailColorControl.CommentColor = Color.Green;

            // Start audit trail automation
            this.AuditTrailPresenter = new AuditTrailPresenter(this.AuditTrailColorControl);
            this.AuditTrailPresenter.Start();
        }
        #endregion

        /// <summary>
        /// Clears the shared Publisher before each presenter resets.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            ValroTro.Aom.MacroGeneration.Publisher.Reset();
            this.VBScriptPresenter.Reset();
            this.PowerShellPresenter.Reset();
            this.CSharpPresenter.Reset();
            this.PerlPresenter.Reset();
            this.AuditTrailPresenter.Reset();
        }

        /// <summary>
        /// Only the four script presenters take this option; the AuditTrail presenter is left as it
        /// is. The same holds for the other option handlers below.
        /// </summary>
        private void checkBoxIncludeComments_CheckedChanged(object sender, EventArgs e)
        {
            this.VBScriptPresenter.GenerateComments = this.checkBoxIncludeComments.Checked;
            this.PerlPresenter.GenerateComments = this.checkBoxIncludeComments.Checked;
            this.PowerShellPresenter.GenerateComments = this.checkBoxIncludeComments.Checked;
            this.CSharpPresenter.GenerateComments = this.checkBoxIncludeComments.Checked;
        }

        private void checkBoxShowPCH_CheckedChanged(object sender, EventArgs e)
        {
            this.VBScriptPresenter.GeneratePrecommittingSteps = this.checkBoxShowPCH.Checked;
            this.PerlPresenter.GeneratePrecommittingSteps = this.checkBoxShowPCH.Checked;
            this.PowerShellPresenter.GeneratePrecommittingSteps = this.checkBoxShowPCH.Checked;
            this.CSharpPresenter.GeneratePrecommittingSteps = this.checkBoxShowPCH.Checked;
        }

        private void checkBoxShowPCHAsComments_CheckedChanged(object sender, EventArgs e)
        {
            this.VBScriptPresenter.GeneratePrecommittingStepsAsComments = this.checkBoxShowPCHAsComments.Checked;
            this.PerlPresenter.GeneratePrecommittingStepsAsComments = this.checkBoxShowPCHAsComments.Checked;
            this.PowerShellPresenter.GeneratePrecommittingStepsAsComments = this.checkBoxShowPCHAsComments.Checked;
            this.CSharpPresenter.GeneratePrecommittingStepsAsComments = this.checkBoxShowPCHAsComments.Checked;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The case numbers follow the order in which InitializeComponent adds the tab pages: 0
            // CSharp, 1 Perl, 2 PowerShell, 3 VBScript, 4 AuditTrail. Reordering the tabs needs a
            // matching change here. Bare "\n" breaks become "\r\n", so "a\nb" is copied as
            // "a\r\nb".
            switch (this.tabControl1.SelectedIndex)
            {
                case 0:
                    CopyTextToClipboard(this.CSharpColorControl.Text.Replace("\n", "\r\n"));
                    break;
                case 1:
                    CopyTextToClipboard(this.PerlColorControl.Text.Replace("\n", "\r\n"));
                    break;
                case 2:
                    CopyTextToClipboard(this.PowerShellColorControl.Text.Replace("\n", "\r\n"));
                    break;
                case 3:
                    CopyTextToClipboard(this.vbColorControl.Text.Replace("\n", "\r\n")); 
                    break;
                case 4:
                    CopyTextToClipboard(this.AuditTrailColorControl.Text.Replace("\n", "\r\n")); 
                    break;
            }
        }

        /// <summary>
        /// Clipboard.SetText rejects null or empty text, so an empty editor clears the clipboard
        /// instead of throwing.
        /// </summary>
        private static void CopyTextToClipboard(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                Clipboard.Clear();
            }
            else
            {
                Clipboard.SetText(text);
            }
        }

        /// <summary>
        /// Builds one text from the five editors. Each section is the separator, the language name,
        /// a blank line and the editor text. A final separator closes the last section.
        /// </summary>
        private void buttonCopyAll_Click(object sender, EventArgs e)
        {
            string separator = "-----------------------------------------------------\r\n";
            string CSharp = separator + "CSharp\r\n\r\n" + this.CSharpColorControl.Text.Replace("\n", "\r\n");
            string Perl = separator + "Perl\r\n\r\n" + this.PerlColorControl.Text.Replace("\n", "\r\n");
            string Ps = separator + "PowerShell\r\n\r\n" + this.PowerShellColorControl.Text.Replace("\n", "\r\n");
            string VB = separator + "VB\r\n\r\n" + this.vbColorControl.Text.Replace("\n", "\r\n");
            string audit = separator + "AuditTrail\r\n\r\n" + this.AuditTrailColorControl.Text.Replace("\n", "\r\n");

            // The separators alone make this string non-empty even when every editor is empty, so
            // SetText can be called without the empty check used by CopyTextToClipboard.
            Clipboard.SetText(CSharp + Perl + Ps + VB +audit+ separator);
        }

        /// <summary>
        /// Passes the "Gen Ctxt State" choice to the four script presenters.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            this.VBScriptPresenter.GenerateContextState = this.checkBox1.Checked;
            this.PowerShellPresenter.GenerateContextState = this.checkBox1.Checked;
            this.CSharpPresenter.GenerateContextState = this.checkBox1.Checked;
            this.PerlPresenter.GenerateContextState = this.checkBox1.Checked;
        }

        /// <summary>
        /// Asks all five presenters, AuditTrail included, to refresh their output.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            this.VBScriptPresenter.Refresh();
            this.PowerShellPresenter.Refresh();
            this.CSharpPresenter.Refresh();
            this.PerlPresenter.Refresh();
            this.AuditTrailPresenter.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Each check box's Checked value is set before its CheckedChanged handler is attached, so
        /// building the form raises no CheckedChanged events. Those handlers use presenters that do
        /// not exist until Load. Load and FormClosing are wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageCSharpColor = new System.Windows.Forms.TabPage();
            this.tabPagePerlColor = new System.Windows.Forms.TabPage();
            this.tabPagePowerShellColor = new System.Windows.Forms.TabPage();
            this.tabPageVBScriptColor = new System.Windows.Forms.TabPage();
            this.tabPageAuditLog = new System.Windows.Forms.TabPage();
            this.buttonReset = new System.Windows.Forms.Button();
            this.checkBoxIncludeComments = new System.Windows.Forms.CheckBox();
            this.checkBoxShowPCH = new System.Windows.Forms.CheckBox();
            this.checkBoxShowPCHAsComments = new System.Windows.Forms.CheckBox();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.buttonCopyAll = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageCSharpColor);
            this.tabControl1.Controls.Add(this.tabPagePerlColor);
            this.tabControl1.Controls.Add(this.tabPagePowerShellColor);
            this.tabControl1.Controls.Add(this.tabPageVBScriptColor);
            this.tabControl1.Controls.Add(this.tabPageAuditLog);
            this.tabControl1.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(0, 39);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(988, 622);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageCSharpColor
            // 
            this.tabPageCSharpColor.Location = new System.Drawing.Point(4, 27);
            this.tabPageCSharpColor.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageCSharpColor.Name = "tabPageCSharpColor";
            this.tabPageCSharpColor.Size = new System.Drawing.Size(980, 591);
            this.tabPageCSharpColor.TabIndex = 5;
            this.tabPageCSharpColor.Text = "CSharp";
            this.tabPageCSharpColor.UseVisualStyleBackColor = true;
            // 
            // tabPagePerlColor
            // 
            this.tabPagePerlColor.Location = new System.Drawing.Point(4, 27);
            this.tabPagePerlColor.Margin = new System.Windows.Forms.Padding(4);
            this.tabPagePerlColor.Name = "tabPagePerlColor";
            this.tabPagePerlColor.Size = new System.Drawing.Size(980, 591);
            this.tabPagePerlColor.TabIndex = 6;
            this.tabPagePerlColor.Text = "Perl";
            this.tabPagePerlColor.UseVisualStyleBackColor = true;
            // 
            // tabPagePowerShellColor
            // 
            this.tabPagePowerShellColor.Location = new System.Drawing.Point(4, 27);
            this.tabPagePowerShellColor.Margin = new System.Windows.Forms.Padding(4);
            this.tabPagePowerShellColor.Name = "tabPagePowerShellColor";
            this.tabPagePowerShellColor.Size = new System.Drawing.Size(980, 591);
            this.tabPagePowerShellColor.TabIndex = 4;
            this.tabPagePowerShellColor.Text = "PowerShell";
            this.tabPagePowerShellColor.UseVisualStyleBackColor = true;
            // 
            // tabPageVBScriptColor
            // 
            this.tabPageVBScriptColor.Location = new System.Drawing.Point(4, 27);
            this.tabPageVBScriptColor.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageVBScriptColor.Name = "tabPageVBScriptColor";
            this.tabPageVBScriptColor.Size = new System.Drawing.Size(980, 591);
            this.tabPageVBScriptColor.TabIndex = 3;
            this.tabPageVBScriptColor.Text = "VBScript";
            this.tabPageVBScriptColor.UseVisualStyleBackColor = true;
            // 
            // tabPageAuditLog
            // 
            this.tabPageAuditLog.Location = new System.Drawing.Point(4, 27);
            this.tabPageAuditLog.Name = "tabPageAuditLog";
            this.tabPageAuditLog.Size = new System.Drawing.Size(980, 591);
            this.tabPageAuditLog.TabIndex = 7;
            this.tabPageAuditLog.Text = "AuditTrail";
            this.tabPageAuditLog.UseVisualStyleBackColor = true;
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(0, 4);
            this.buttonReset.Margin = new System.Windows.Forms.Padding(4);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(156, 28);
            this.buttonReset.TabIndex = 1;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // checkBoxIncludeComments
            // 
            this.checkBoxIncludeComments.AutoSize = true;
            this.checkBoxIncludeComments.Checked = true;
            this.checkBoxIncludeComments.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludeComments.Location = new System.Drawing.Point(177, 10);
            this.checkBoxIncludeComments.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIncludeComments.Name = "checkBoxIncludeComments";
            this.checkBoxIncludeComments.Size = new System.Drawing.Size(115, 21);
            this.checkBoxIncludeComments.TabIndex = 2;
            this.checkBoxIncludeComments.Text = "Inc Comments";
            this.checkBoxIncludeComments.UseVisualStyleBackColor = true;
            this.checkBoxIncludeComments.CheckedChanged += new System.EventHandler(this.checkBoxIncludeComments_CheckedChanged);
            // 
            // checkBoxShowPCH
            // 
            this.checkBoxShowPCH.AutoSize = true;
            this.checkBoxShowPCH.Checked = true;
            this.checkBoxShowPCH.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowPCH.Location = new System.Drawing.Point(296, 7);
            this.checkBoxShowPCH.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxShowPCH.Name = "checkBoxShowPCH";
            this.checkBoxShowPCH.Size = new System.Drawing.Size(93, 21);
            this.checkBoxShowPCH.TabIndex = 3;
            this.checkBoxShowPCH.Text = "Show PCH";
            this.checkBoxShowPCH.UseVisualStyleBackColor = true;
            this.checkBoxShowPCH.CheckedChanged += new System.EventHandler(this.checkBoxShowPCH_CheckedChanged);
            // 
            // checkBoxShowPCHAsComments
            // 
            this.checkBoxShowPCHAsComments.AutoSize = true;
            this.checkBoxShowPCHAsComments.Checked = true;
            this.checkBoxShowPCHAsComments.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowPCHAsComments.Location = new System.Drawing.Point(408, 9);
            this.checkBoxShowPCHAsComments.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxShowPCHAsComments.Name = "checkBoxShowPCHAsComments";
            this.checkBoxShowPCHAsComments.Size = new System.Drawing.Size(182, 21);
            this.checkBoxShowPCHAsComments.TabIndex = 4;
            this.checkBoxShowPCHAsComments.Text = "Show PCH as Comments";
            this.checkBoxShowPCHAsComments.UseVisualStyleBackColor = true;
            this.checkBoxShowPCHAsComments.CheckedChanged += new System.EventHandler(this.checkBoxShowPCHAsComments_CheckedChanged);
            // 
            // buttonCopy
            // 
            this.buttonCopy.Location = new System.Drawing.Point(744, 7);
            this.buttonCopy.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(59, 28);
            this.buttonCopy.TabIndex = 5;
            this.buttonCopy.Text = "Copy";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonCopyAll
            // 
            this.buttonCopyAll.Location = new System.Drawing.Point(811, 7);
            this.buttonCopyAll.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCopyAll.Name = "buttonCopyAll";
            this.buttonCopyAll.Size = new System.Drawing.Size(75, 28);
            this.buttonCopyAll.TabIndex = 6;
            this.buttonCopyAll.Text = "Copy All";
            this.buttonCopyAll.UseVisualStyleBackColor = true;
            this.buttonCopyAll.Click += new System.EventHandler(this.buttonCopyAll_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(609, 10);
            this.checkBox1.Margin = new System.Windows.Forms.Padding(4);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(118, 21);
            this.checkBox1.TabIndex = 7;
            this.checkBox1.Text = "Gen Ctxt State";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(893, 7);
            this.buttonRefresh.Margin = new System.Windows.Forms.Padding(4);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(77, 28);
            this.buttonRefresh.TabIndex = 8;
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // QuickMacroForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(988, 661);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.buttonCopyAll);
            this.Controls.Add(this.buttonCopy);
            this.Controls.Add(this.checkBoxShowPCHAsComments);
            this.Controls.Add(this.checkBoxShowPCH);
            this.Controls.Add(this.checkBoxIncludeComments);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.tabControl1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "QuickMacroForm";
            this.Text = "QuickMacroForm";
            this.Load += new System.EventHandler(this.QuickMacroForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QuickMacroForm_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
