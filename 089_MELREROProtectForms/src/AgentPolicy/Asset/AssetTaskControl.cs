namespace MELRERO.Protect.Forms.AgentPolicy.Asset
{
    using System;
    using System.Windows.Forms;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Data.Protect.Scans;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.UserControls;

    /// <summary>
    /// User control for editing a Windows asset task: an <see cref="EditAssetTask"/> inside the
    /// collapsible task frame.
    /// </summary>
    public sealed class AssetTaskControl : TaskControl
    {
        private System.ComponentModel.IContainer components;
        private EditAssetTask taskEditor;

        /// <summary>
        /// The parameterless constructor gives the task the asset task title.
        /// </summary>
        public AssetTaskControl() : this(FormResources.AssetTask)
        {
        }

        internal AssetTaskControl(string title)
        {
            InitializeComponent();
            SetOriginalHeight(Height);
            TaskName = title;

            // Raised again with this control as sender, so handlers can tell which task was clicked.
            taskEditor.ScanTemplateEditClicked += (sender, e) => ScanTemplateEditClicked?.Invoke(this, e);
            taskEditor.ScanTemplateNewClicked += (sender, e) => ScanTemplateNewClicked?.Invoke(this, e);
        }

        internal event EventHandler ScanTemplateEditClicked;

        internal event EventHandler ScanTemplateNewClicked;

        internal PolicyPart ScanTemplatePart => taskEditor.ScanTemplatePart;

        internal override void Save()
        {
            taskEditor.Save();
        }

        protected override void SetResources()
        {
            BindImage(SvgImages.AssetScan);
        }

        internal void SetScanTemplate(AssetScanTemplate part, PolicyController controller, AssetTask owningTask)
        {
            taskEditor.SetScanTemplate(part, controller, owningTask);
        }

        internal void SetSchedule(AssetTask owningTask)
        {
            taskEditor.SetSchedule(owningTask);
        }

        internal void UpdateScanTemplateList(PolicyController controller)
        {
            taskEditor.UpdateScanTemplateList(controller);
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
            taskEditor = new EditAssetTask();
            ((System.ComponentModel.ISupportInitialize)(pnlContainer)).BeginInit();
            pnlContainer.SuspendLayout();
            SuspendLayout();
            pnlContainer.Controls.Add(taskEditor);
            taskEditor.Dock = DockStyle.Fill;
            taskEditor.Name = "taskEditor";
            AutoScaleMode = AutoScaleMode.Font;
            Name = "AssetTaskControl";
            ((System.ComponentModel.ISupportInitialize)(pnlContainer)).EndInit();
            pnlContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
