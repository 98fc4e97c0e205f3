/*
 * Hosts a scan-template chooser and a schedule editor for one asset task. Setup calls pass
 * straight to the matching child. The chooser's edit and new clicks are raised again as this
 * control's own events.
 */
namespace MELRERO.Protect.Forms.AgentPolicy.Asset
{
    using System;
    using System.Windows.Forms;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Data.Protect.Scans;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.UserControls;

    public sealed partial class EditAssetTask : STUserControl
    {
        /// <summary>
        /// The handlers are attached after InitializeComponent because the child controls only
        /// exist once it has run.
        /// </summary>
        public EditAssetTask()
        {
            InitializeComponent();

            scanTemplate.AssetScanTemplateEditClicked += AssetScanTemplateEditClicked;
            scanTemplate.AssetScanTemplateOptionsNewClicked += AssetScanTemplateNewClicked;
        }

        internal event EventHandler ScanTemplateEditClicked;
        internal event EventHandler ScanTemplateNewClicked;

        internal PolicyPart ScanTemplatePart => scanTemplate.ScanTemplatePart;

        /// <summary>
        /// The schedule is written to the task first and the scan template second.
        /// </summary>
        internal void Save()
        {
            SaveSchedule();
            SaveScanTemplate();
        }

        internal void SetScanTemplate(AssetScanTemplate part, PolicyController controller, AssetTask owningTask)
        {
            scanTemplate.SetAssetOptions(part, controller, owningTask);
        }

        internal void SetSchedule(AssetTask owningTask)
        {
            schedule.SetSchedule(owningTask);
        }

        internal void UpdateScanTemplateList(PolicyController controller)
        {
            scanTemplate.UpdateScanTemplateList(controller);
        }

        private void SaveScanTemplate()
        {
            scanTemplate.Save();
        }

        private void SaveSchedule()
        {
            schedule.Save();
        }

        /// <summary>
        /// The original sender is passed on, so handlers get the EditScanTemplate control that
        /// raised the click, not this control.
        /// </summary>
        private void AssetScanTemplateEditClicked(object sender, EventArgs e)
        {
            ScanTemplateEditClicked?.Invoke(sender, e);
        }

        private void AssetScanTemplateNewClicked(object sender, EventArgs e)
        {
            ScanTemplateNewClicked?.Invoke(sender, e);
        }
    }
}
