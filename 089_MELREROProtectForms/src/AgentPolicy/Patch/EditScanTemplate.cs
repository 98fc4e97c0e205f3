/*
 * Lets the user choose the PatchScanTemplate part used by a PatchTask. SetScanTemplate records the
 * part and task, then binds the chooser to the controller's scan templates with that part
 * preselected. Chooser selections update the tracked part, and Save copies the chooser's current
 * selection into the task. Edit and New clicks are re-raised with this control as sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Sorters;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.AgentPolicy.Patch
{
    public sealed partial class EditScanTemplate : STUserControl
    {
        PatchTask _owningTask;
        PatchScanTemplate _scanTemplatePart;

        public EditScanTemplate()
        {
            InitializeComponent();
            ppcPatchOptions.EditClicked += PpcPatchOptionsEditClicked;
            ppcPatchOptions.NewClicked += PpcPatchOptionsNewClicked;
            ppcPatchOptions.SelectedIndexChanged += PpcPatchOptionsSelectedIndexChanged;
        }

        #region STUserControl Overrides 

        protected override void SetResources()
        {
            ppcPatchOptions.SetLabel(FormResources.PatchScanTemplateTitle);
        }

        #endregion

        internal event EventHandler PatchOptionsEditClicked;

        internal event EventHandler PatchOptionsNewClicked;

        internal PatchScanTemplate ScanTemplatePart => _scanTemplatePart;

        internal void Save()
        {
            if (_owningTask != null)
            {
                // There is no enable checkbox, so the selection is always assigned; without a task
                // nothing is written.
                _owningTask.PatchScanOptionsPart = ppcPatchOptions.SelectedPart;
            }
        }

        internal void SetScanTemplate(PatchScanTemplate part, PolicyController controller, PatchTask owningTask)
        {
            // Must run before the list update, which reads _scanTemplatePart.Uid to choose the
            // preselected item.
            UpdatePatchOptions(part, owningTask);
            UpdateScanTemplateList(controller);
        }

        /// <summary>
        /// Only records state; the chooser keeps its old items until UpdateScanTemplateList runs.
        /// </summary>
        internal void UpdatePatchOptions(PatchScanTemplate part, PatchTask owningTask)
        {
            _owningTask = owningTask;
            _scanTemplatePart = part;
        }

        internal void UpdateScanTemplateList(PolicyController controller)
        {
            IReadOnlyList<PolicyPart> parts = controller.GetPartsByType(PolicyPartType.PatchScanTemplate, global::MELRERO.UI.Controllers.Configuration.Protect.UserNameForCreatedItems).SortBySystemThenUserItems(ForbiddenItemNames.PatchScanTemplates);
            // No fallback id is used here, so _scanTemplatePart must be non-null whenever the list
            // is bound.
            ppcPatchOptions.Bind(parts.Select(part => new PolicyPartItem(part)),
                _scanTemplatePart.Uid);
        }

        void PpcPatchOptionsEditClicked(object sender, EventArgs e)
        {
            PatchOptionsEditClicked?.Invoke(this, e);
        }

        void PpcPatchOptionsNewClicked(object sender, EventArgs e)
        {
            PatchOptionsNewClicked?.Invoke(this, e);
        }

        void PpcPatchOptionsSelectedIndexChanged(object sender, EventArgs e)
        {
            // Sender is the selected PolicyPartItem, and its Data must be a PatchScanTemplate or
            // the cast throws.
            var item = (PolicyPartItem) sender;
            _scanTemplatePart = (PatchScanTemplate) item.Data;
        }
    }
}
