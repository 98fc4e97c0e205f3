/*
 * Defines the form the controller fills: a caption label, a read-only one-column tree list and an
 * OK button. The tree list hides column headers, horizontal lines, the indicator and root lines,
 * so it reads as a plain list. The OK button closes the form with DialogResult.OK and is also the
 * form's accept button. Layout, text and the label's font come from the form's resources.
 */
namespace EMConsole.Dialogs.Views
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;

    public class ReusableErrorDialog : XtraForm
    {
        private IContainer components;
        private SimpleButton okButton;
        private TreeList errorTreeList;
        private TreeListColumn treeListColumn1;
        private LabelControl reusableErrorLabelControl;

        public ReusableErrorDialog()
        {
            InitializeComponent();
        }

        public string DialogTitle
        {
            set { Text = value; }
        }

        /// <summary>
        /// Exposed so the controller can attach its draw handler and append rows directly.
        /// </summary>
        public TreeList ErrorTreeList
        {
            get { return errorTreeList; }
        }

        public string ReusableErrorText
        {
            set { reusableErrorLabelControl.Text = value; }
        }

        #region Designer Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReusableErrorDialog));
            this.okButton = new SimpleButton();
            this.errorTreeList = new TreeList();
            this.treeListColumn1 = new TreeListColumn();
            this.reusableErrorLabelControl = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.errorTreeList)).BeginInit();
            SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Name = "okButton";
            // 
            // errorTreeList
            // 
            resources.ApplyResources(this.errorTreeList, "errorTreeList");
            this.errorTreeList.Columns.AddRange(new TreeListColumn[] {
            this.treeListColumn1});
            this.errorTreeList.DataSource = null;
            this.errorTreeList.Name = "errorTreeList";
            this.errorTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.errorTreeList.OptionsView.ShowColumns = false;
            this.errorTreeList.OptionsView.ShowHorzLines = false;
            this.errorTreeList.OptionsView.ShowIndicator = false;
            this.errorTreeList.OptionsView.ShowRoot = false;
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.ReadOnly = true;
            // 
            // reusableErrorLabelControl
            // 
            resources.ApplyResources(this.reusableErrorLabelControl, "reusableErrorLabelControl");
            this.reusableErrorLabelControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("reusableErrorLabelControl.Appearance.Font")));
            this.reusableErrorLabelControl.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("reusableErrorLabelControl.Appearance.ForeColor")));
            this.reusableErrorLabelControl.Appearance.Options.UseFont = true;
            this.reusableErrorLabelControl.Appearance.Options.UseForeColor = true;
            this.reusableErrorLabelControl.Name = "reusableErrorLabelControl";
            // 
            // ReusableErrorDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.reusableErrorLabelControl);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.errorTreeList);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReusableErrorDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.errorTreeList)).EndInit();
            ResumeLayout(false);
        }

        #endregion Designer Methods
    }
}
