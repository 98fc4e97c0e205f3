/*
 * Lets the user pick an asset scan template from a list of policy parts and writes the choice back
 * to the owning asset task on save. SetAssetOptions first stores the task and the current part. It
 * then fills the chooser from the controller, preselecting the entry whose Uid matches that part.
 * Changes to the selection update the cached part. Edit and new clicks are raised outward with
 * this control as the sender.
 */
namespace MELRERO.Protect.Forms.AgentPolicy.Asset
{
    using Configuration = MELRERO.UI.Controllers.Configuration;
    using System;
    using System.Linq;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Data.Protect.Scans;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Sorters;
    using MELRERO.UI.UserControls;

    public sealed partial class EditScanTemplate : STUserControl
    {
        /// <summary>
        /// This stays null until SetAssetOptions or UpdateAssetOptions runs, and Save writes
        /// nothing while it is null.
        /// </summary>
        private AssetTask _owningTask;
        /// <summary>
        /// Holds the part that was passed in, and afterwards whichever item the chooser last
        /// reported as selected.
        /// </summary>
        private PolicyPart _scanTemplatePart;

        public EditScanTemplate()
        {
            InitializeComponent();
            ppcAssetScanTemplate.EditClicked += PpcAssetScanTemplateEditClicked;
            ppcAssetScanTemplate.NewClicked += PpcAssetScanTemplateNewClicked;
            ppcAssetScanTemplate.SelectedIndexChanged += PpcAssetScanTemplateSelectedIndexChanged;
        }

        internal event EventHandler AssetScanTemplateEditClicked;

        internal event EventHandler AssetScanTemplateOptionsNewClicked;

        internal PolicyPart ScanTemplatePart => _scanTemplatePart;

        protected override void SetResources()
        {
            ppcAssetScanTemplate.SetLabel(FormResources.AssetScanTemplate);
        }

        internal void Save()
        {
            if (_owningTask != null)
            {
                // This copies the chooser's current SelectedPart, not the cached
                // _scanTemplatePart.
                _owningTask.AssetScanOptionsPart = ppcAssetScanTemplate.SelectedPart;
            }
        }

        internal void SetAssetOptions(AssetScanTemplate part, PolicyController controller, AssetTask owningTask)
        {
            // This must run before UpdateScanTemplateList, because that method reads
            // _scanTemplatePart.Uid to choose the preselected entry.
            UpdateAssetOptions(part, owningTask);
            UpdateScanTemplateList(controller);
        }

        internal void UpdateAssetOptions(AssetScanTemplate part, AssetTask owningTask)
        {
            _owningTask = owningTask;
            _scanTemplatePart = part;
        }

        internal void UpdateScanTemplateList(PolicyController controller)
        {
            // Gets the asset scan templates for the configured user name and sorts system items
            // ahead of user items, passing the forbidden-name list to the sorter. It then binds
            // them, selecting the one whose Uid matches the current part, so _scanTemplatePart
            // must already be set.
            var templates = controller
                .GetPartsByType(PolicyPartType.AssetScanTemplate, Configuration.Protect.UserNameForCreatedItems)
                .SortBySystemThenUserItems(ForbiddenItemNames.AssetScanTemplates);

            ppcAssetScanTemplate.Bind(templates.Select(part => new PolicyPartItem(part)), _scanTemplatePart.Uid);
        }

        private void PpcAssetScanTemplateEditClicked(object sender, EventArgs e)
        {
            AssetScanTemplateEditClicked?.Invoke(this, e);
        }

        private void PpcAssetScanTemplateNewClicked(object sender, EventArgs e)
        {
            AssetScanTemplateOptionsNewClicked?.Invoke(this, e);
        }

        private void PpcAssetScanTemplateSelectedIndexChanged(object sender, EventArgs e)
        {
            // The chooser raises this event with the selected PolicyPartItem as the sender, so the
            // item is cast from there.
            PolicyPartItem item = (PolicyPartItem)sender;
            _scanTemplatePart = item.Data;
        }
    }
}
