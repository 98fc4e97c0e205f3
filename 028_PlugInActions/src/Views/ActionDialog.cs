/*
 * A generic action-editing dialog with a bold header label, an optional extra header strip, a
 * two-page tab control, and a footer holding a tip label and OK/Cancel. OK and Cancel are the
 * form's accept and cancel buttons and set DialogResult. Callers fill the header, tabs and buttons
 * through the public properties. The dialog opens centered on its parent, has no minimize or
 * maximize box and stays out of the taskbar.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Skins.XtraForm;
using DevExpress.XtraEditors;

namespace PlugInActions.Views
{
    public class ActionDialog : ExtendedXtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton cancelbuttton;
        private DevExpress.XtraEditors.SimpleButton okbutton;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.LabelControl actionLabel;
        private DevExpress.XtraEditors.PanelControl panelExtraHeader;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem extraLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        public System.Windows.Forms.Label _tipLabel;

        public ActionDialog()
        {
            InitializeComponent();
            // The extra header's layout item starts hidden. It becomes visible only once a control
            // is added to the panel.
            panelExtraHeader.ControlAdded += PanelExtraHeaderControlAdded;
        }

        public string ActionLabel
        {
            // Write-only: this sets the bold heading text.
            set { actionLabel.Text = value; }
        }

        public SimpleButton ButtonCancel
        {
            // Cancel does not cause validation, so the dialog can be closed even when fields are
            // invalid.
            get { return cancelbuttton; }
        }

        public SimpleButton ButtonOk
        {
            get { return okbutton; }
        }

        public bool EnableHelp
        {
            // The help button only appears on a DevExpress title bar because CustomPainter reads
            // this HelpButton flag.
            set { HelpButton = value; }
        }

        public PanelControl ExtraLayoutControl
        {
            get { return panelExtraHeader; }
        }

        public bool ShowMaximize
        {
            // The maximize box is off by default.
            set { MaximizeBox = value; }
        }

        public DevExpress.XtraTab.XtraTabControl TabControl
        {
            get { return xtraTabControl1; }
        }

        public bool TipVisible
        {
            set { _tipLabel.Visible = value; }
        }

        private void ActionDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            OnHelpRequested(new HelpEventArgs(Point.Empty));
            // Cancelling stops Windows Forms from entering its "?" context-help cursor mode after
            // HelpRequested has been raised.
            e.Cancel = true;
        }

        private void PanelExtraHeaderControlAdded(object sender, ControlEventArgs e)
        {
            // The item is never set back to hidden, even if the controls are later removed.
            extraLayoutControl.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActionDialog));
            cancelbuttton = new DevExpress.XtraEditors.SimpleButton();
            okbutton = new DevExpress.XtraEditors.SimpleButton();
            panelControl2 = new DevExpress.XtraEditors.PanelControl();
            _tipLabel = new System.Windows.Forms.Label();
            panelControl3 = new DevExpress.XtraEditors.PanelControl();
            imageList1 = new System.Windows.Forms.ImageList(components);
            panelControl4 = new DevExpress.XtraEditors.PanelControl();
            actionLabel = new DevExpress.XtraEditors.LabelControl();
            panelExtraHeader = new DevExpress.XtraEditors.PanelControl();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            extraLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)panelControl2).BeginInit();
            panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl3).BeginInit();
            panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl4).BeginInit();
            panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelExtraHeader).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)xtraTabControl1).BeginInit();
            xtraTabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)extraLayoutControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            SuspendLayout();
            // 
            // cancelbuttton
            // 
            cancelbuttton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            cancelbuttton.CausesValidation = false;
            cancelbuttton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelbuttton.Location = new System.Drawing.Point(118, 8);
            cancelbuttton.Name = "cancelbuttton";
            cancelbuttton.Size = new System.Drawing.Size(75, 23);
            cancelbuttton.TabIndex = 99;
            cancelbuttton.Text = "Cancel";
            // 
            // okbutton
            // 
            okbutton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            okbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okbutton.Location = new System.Drawing.Point(36, 8);
            okbutton.Name = "okbutton";
            okbutton.Size = new System.Drawing.Size(75, 23);
            okbutton.TabIndex = 98;
            okbutton.Text = "OK";
            // 
            // panelControl2
            // 
            panelControl2.Appearance.BackColor = System.Drawing.Color.Transparent;
            panelControl2.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            panelControl2.Appearance.BorderColor = System.Drawing.Color.Transparent;
            panelControl2.Appearance.Options.UseBackColor = true;
            panelControl2.Appearance.Options.UseBorderColor = true;
            panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl2.CausesValidation = false;
            panelControl2.Controls.Add(_tipLabel);
            panelControl2.Controls.Add(panelControl3);
            panelControl2.Location = new System.Drawing.Point(12, 509);
            panelControl2.MaximumSize = new System.Drawing.Size(0, 36);
            panelControl2.Name = "panelControl2";
            panelControl2.Size = new System.Drawing.Size(638, 36);
            panelControl2.TabIndex = 3;
            // 
            // _tipLabel
            // 
            _tipLabel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            _tipLabel.AutoSize = true;
            _tipLabel.Location = new System.Drawing.Point(6, 6);
            _tipLabel.Name = "_tipLabel";
            _tipLabel.Size = new System.Drawing.Size(365, 26);
            _tipLabel.TabIndex = 106;
            _tipLabel.Text = "Tip: To stop an environment variable from expanding replace % with %%.\r\n       To reference a session variable, enter $(SessionVariableName).";
            // 
            // panelControl3
            // 
            panelControl3.Appearance.BackColor = System.Drawing.Color.Transparent;
            panelControl3.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            panelControl3.Appearance.BorderColor = System.Drawing.Color.Transparent;
            panelControl3.Appearance.Options.UseBackColor = true;
            panelControl3.Appearance.Options.UseBorderColor = true;
            panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl3.CausesValidation = false;
            panelControl3.Controls.Add(okbutton);
            panelControl3.Controls.Add(cancelbuttton);
            panelControl3.Dock = System.Windows.Forms.DockStyle.Right;
            panelControl3.Location = new System.Drawing.Point(431, 0);
            panelControl3.Name = "panelControl3";
            panelControl3.Size = new System.Drawing.Size(207, 36);
            panelControl3.TabIndex = 3;
            // 
            // imageList1
            // 
            imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            imageList1.Images.SetKeyName(0, "help2.ico");
            // 
            // panelControl4
            // 
            panelControl4.Appearance.BackColor = System.Drawing.Color.Transparent;
            panelControl4.Appearance.Options.UseBackColor = true;
            panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl4.Controls.Add(actionLabel);
            panelControl4.Location = new System.Drawing.Point(12, 12);
            panelControl4.MaximumSize = new System.Drawing.Size(0, 25);
            panelControl4.Name = "panelControl4";
            panelControl4.Size = new System.Drawing.Size(638, 25);
            panelControl4.TabIndex = 0;
            // 
            // actionLabel
            // 
            actionLabel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            actionLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)(0));
            actionLabel.Appearance.ForeColor = System.Drawing.Color.Black;
            actionLabel.Location = new System.Drawing.Point(9, 1);
            actionLabel.Name = "actionLabel";
            actionLabel.Size = new System.Drawing.Size(89, 21);
            actionLabel.TabIndex = 0;
            actionLabel.Text = "actionLabel";
            // 
            // panelExtraHeader
            // 
            panelExtraHeader.Appearance.BackColor = System.Drawing.Color.Transparent;
            panelExtraHeader.Appearance.Options.UseBackColor = true;
            panelExtraHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelExtraHeader.Location = new System.Drawing.Point(12, 41);
            panelExtraHeader.MaximumSize = new System.Drawing.Size(0, 31);
            panelExtraHeader.Name = "panelExtraHeader";
            panelExtraHeader.Size = new System.Drawing.Size(638, 31);
            panelExtraHeader.TabIndex = 6;
            // 
            // panelControl1
            // 
            panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            panelControl1.Appearance.Options.UseBackColor = true;
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(xtraTabControl1);
            panelControl1.Location = new System.Drawing.Point(12, 76);
            panelControl1.Name = "panelControl1";
            panelControl1.Padding = new System.Windows.Forms.Padding(9, 9, 9, 0);
            panelControl1.Size = new System.Drawing.Size(638, 429);
            panelControl1.TabIndex = 7;
            // 
            // xtraTabControl1
            // 
            xtraTabControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            xtraTabControl1.Appearance.Options.UseBackColor = true;
            xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            xtraTabControl1.Location = new System.Drawing.Point(9, 9);
            xtraTabControl1.Name = "xtraTabControl1";
            xtraTabControl1.SelectedTabPage = xtraTabPage1;
            xtraTabControl1.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.True;
            xtraTabControl1.Size = new System.Drawing.Size(620, 420);
            xtraTabControl1.TabIndex = 97;
            xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPage1, xtraTabPage2 });
            // 
            // xtraTabPage1
            // 
            xtraTabPage1.AlwaysScrollActiveControlIntoView = false;
            xtraTabPage1.Name = "xtraTabPage1";
            xtraTabPage1.Size = new System.Drawing.Size(614, 392);
            xtraTabPage1.Text = "xtraTabPage1";
            // 
            // xtraTabPage2
            // 
            xtraTabPage2.Name = "xtraTabPage2";
            xtraTabPage2.Size = new System.Drawing.Size(614, 392);
            xtraTabPage2.Text = "xtraTabPage2";
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(panelControl2);
            layoutControl1.Controls.Add(panelControl1);
            layoutControl1.Controls.Add(panelExtraHeader);
            layoutControl1.Controls.Add(panelControl4);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(662, 557);
            layoutControl1.TabIndex = 8;
            layoutControl1.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, extraLayoutControl, layoutControlItem3, layoutControlItem4 });
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Size = new System.Drawing.Size(662, 557);
            layoutControlGroup1.Text = "layoutControlGroup1";
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = panelControl4;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(642, 29);
            layoutControlItem1.Text = "layoutControlItem1";
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextToControlDistance = 0;
            layoutControlItem1.TextVisible = false;
            // 
            // extraLayoutControl
            // 
            extraLayoutControl.Control = panelExtraHeader;
            extraLayoutControl.CustomizationFormText = "extraLayoutControl";
            extraLayoutControl.Location = new System.Drawing.Point(0, 29);
            extraLayoutControl.Name = "extraLayoutControl";
            extraLayoutControl.Size = new System.Drawing.Size(642, 35);
            extraLayoutControl.Text = "extraLayoutControl";
            extraLayoutControl.TextSize = new System.Drawing.Size(0, 0);
            extraLayoutControl.TextToControlDistance = 0;
            extraLayoutControl.TextVisible = false;
            extraLayoutControl.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = panelControl1;
            layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            layoutControlItem3.Location = new System.Drawing.Point(0, 64);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(642, 433);
            layoutControlItem3.Text = "layoutControlItem3";
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextToControlDistance = 0;
            layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = panelControl2;
            layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            layoutControlItem4.Location = new System.Drawing.Point(0, 497);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(642, 40);
            layoutControlItem4.Text = "layoutControlItem4";
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextToControlDistance = 0;
            layoutControlItem4.TextVisible = false;
            // 
            // ActionDialog
            // 
            AcceptButton = okbutton;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = cancelbuttton;
            ClientSize = new System.Drawing.Size(662, 557);
            Controls.Add(layoutControl1);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(500, 570);
            Name = "ActionDialog";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "EditAction";
            HelpButtonClicked += new CancelEventHandler(ActionDialog_HelpButtonClicked);
            ((System.ComponentModel.ISupportInitialize)panelControl2).EndInit();
            panelControl2.ResumeLayout(false);
            panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl3).EndInit();
            panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelControl4).EndInit();
            panelControl4.ResumeLayout(false);
            panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelExtraHeader).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)xtraTabControl1).EndInit();
            xtraTabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)extraLayoutControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ResumeLayout(false);
        }
    }
}
