/*
 * Shows a modal prompt that collects a required name and an optional comment. The caller's title,
 * prompt, defaults and length limits replace the layout's built-in values. OK accepts only a name
 * that is not blank, and otherwise marks the name box with an error icon. Cancel closes the dialog
 * with a Cancel result. After an OK result the caller reads NameValue and CommentValue.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.AgentPolicy.ApplicationControl
{
    public sealed class NameAndCommentDialog : STForm
    {
        private STSimpleButton btnOk;
        private STSimpleButton btnCancel;
        private STTextBox txtName;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtName;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnOk;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private IContainer components;
        private STTextBox txtComment;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtComment;

        public NameAndCommentDialog(string dialogTitle, string namePrompt, string defaultName, string defaultComment, int maxNameLength, int maxCommentLength)
        {
            // This call creates the controls, so it must run before the assignments below, which
            // replace the built-in MaxLength of 500 on both boxes.
            this.InitializeComponent();

            this.Text = dialogTitle;
            this.lcTxtName.Text = namePrompt;
            this.txtName.Text = defaultName;
            this.txtName.Properties.MaxLength = maxNameLength;

            this.txtComment.Text = defaultComment;
            this.txtComment.Properties.MaxLength = maxCommentLength;
        }

        public string CommentValue { get { return this.txtComment.Text; } }
        public string NameValue { get { return this.txtName.Text; } }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.txtName.Focus();
        }

        private void BtnOkClicked(object sender, EventArgs e)
        {
            // Text made only of whitespace, such as "   ", is rejected the same way as empty text.
            if (string.IsNullOrWhiteSpace(this.txtName.Text))
            {
                this.errorProvider.SetIconAlignment(this.txtName, ErrorIconAlignment.MiddleLeft);
                this.errorProvider.SetError(this.txtName, FormResources.ACConfigurationEnterName);
                this.txtName.Focus();
            }
            else
            {
                // DialogResult is set to OK before Close so that ShowDialog returns OK.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Only txtName's EditValueChanged is wired to this handler, so editing the comment leaves
        /// an existing error in place.
        /// </summary>
        private void TxtInputTextChanged(object sender, EventArgs e)
        {
            this.errorProvider.SetError(this.txtName, string.Empty);
            this.errorProvider.ClearErrors();
        }

        /// <summary>
        /// AcceptButton is btnOk, so pressing Enter also runs the name check, while Escape goes to
        /// btnCancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager rm = new System.ComponentModel.ComponentResourceManager(typeof(NameAndCommentDialog));
            this.btnOk = new MELRERO.UI.UserControls.STSimpleButton();
            this.pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
            this.txtComment = new MELRERO.UI.UserControls.STTextBox();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.txtName = new MELRERO.UI.UserControls.STTextBox();
            this.Root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcTxtName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnOk = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcTxtComment = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtComment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtComment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            rm.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.AutoWidthInLayoutControl = true;
            this.btnOk.Name = "btnOk";
            this.btnOk.StyleController = this.pnlBackground;
            this.btnOk.Click += new System.EventHandler(this.BtnOkClicked);
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            rm.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Controls.Add(this.txtComment);
            this.pnlBackground.Controls.Add(this.btnOk);
            this.pnlBackground.Controls.Add(this.btnCancel);
            this.pnlBackground.Controls.Add(this.txtName);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(397, 354, 346, 350);
            this.pnlBackground.Root = this.Root;
            // 
            // txtComment
            // 
            rm.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.MaxLength = 500;
            this.txtComment.Name = "txtComment";
            this.txtComment.Properties.MaxLength = 500;
            this.txtComment.StyleController = this.pnlBackground;
            this.txtComment.UseSystemPasswordChar = false;
            // 
            // btnCancel
            // 
            rm.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlBackground;
            // 
            // txtName
            // 
            rm.ApplyResources(this.txtName, "txtName");
            this.txtName.MaxLength = 500;
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 500;
            this.txtName.StyleController = this.pnlBackground;
            this.txtName.UseSystemPasswordChar = false;
            this.txtName.EditValueChanged += new EventHandler(TxtInputTextChanged);
            // 
            // Root
            // 
            rm.ApplyResources(this.Root, "Root");
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTxtName,
            this.lcBtnCancel,
            this.lcBtnOk,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.lcTxtComment});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(525, 150);
            this.Root.TextVisible = false;
            // 
            // lcTxtName
            // 
            this.lcTxtName.Control = this.txtName;
            rm.ApplyResources(this.lcTxtName, "lcTxtName");
            this.lcTxtName.Location = new System.Drawing.Point(0, 0);
            this.lcTxtName.Name = "lcTxtName";
            this.lcTxtName.Size = new System.Drawing.Size(505, 40);
            this.lcTxtName.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcTxtName.TextSize = new System.Drawing.Size(156, 13);
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancel;
            rm.ApplyResources(this.lcBtnCancel, "lcBtnCancel");
            this.lcBtnCancel.Location = new System.Drawing.Point(426, 103);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(79, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // lcBtnOk
            // 
            this.lcBtnOk.Control = this.btnOk;
            rm.ApplyResources(this.lcBtnOk, "lcBtnOk");
            this.lcBtnOk.Location = new System.Drawing.Point(347, 103);
            this.lcBtnOk.Name = "lcBtnOk";
            this.lcBtnOk.Size = new System.Drawing.Size(79, 27);
            this.lcBtnOk.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnOk.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            rm.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 93);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(347, 37);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            rm.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(347, 93);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(158, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcTxtComment
            // 
            this.lcTxtComment.Control = this.txtComment;
            this.lcTxtComment.Location = new System.Drawing.Point(0, 40);
            this.lcTxtComment.Name = "lcTxtComment";
            this.lcTxtComment.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 15, 2);
            this.lcTxtComment.Size = new System.Drawing.Size(505, 53);
            rm.ApplyResources(this.lcTxtComment, "lcTxtComment");
            this.lcTxtComment.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcTxtComment.TextSize = new System.Drawing.Size(156, 13);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // NameAndCommentDialog
            // 
            this.AcceptButton = this.btnOk;
            rm.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NameAndCommentDialog";
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtComment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtComment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
