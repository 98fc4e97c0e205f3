/*
 * Wraps an EditPatchTask editor as a task panel for patching. Each setter, list update and async
 * load is handed straight to the editor. The editor's validity flags and chosen templates are
 * exposed read-only. Six edit and new click events from the editor are raised again with this
 * control as the sender, so a listener can tell which task panel the click came from. Save also
 * delegates to the editor.
 */
namespace MELRERO.Protect.Forms.AgentPolicy.Patch
{
    using System;
    using System.Threading.Tasks;
    using MELRERO.Data.Protect.Deployments;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Data.Protect.Scans;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.UserControls;

    public sealed partial class PatchTaskControl : TaskControl
    {
        /// <summary>
        /// The parameterless constructor takes its title from FormResources.WindowsPatchTask.
        /// </summary>
        public PatchTaskControl() : this(FormResources.WindowsPatchTask)
        {
        }

        internal PatchTaskControl(string title)
        {
            InitializeComponent();
            // Records the height that InitializeComponent produced as the base height, so this
            // line has to follow that call.
            SetOriginalHeight(Height);
            TaskName = title;

            // Every editor event is wired once, here, to a handler that raises the matching event
            // on this control.
            taskEditor.ScanTemplateEditClicked += TaskEditorScanTemplateEditClicked;
            taskEditor.ScanTemplateNewClicked += TaskEditorScanTemplateNewClicked;
            taskEditor.DeployOptionsEditClicked += TaskEditorDeployOptionsEditClicked;
            taskEditor.DeployOptionsNewClicked += TaskEditorDeployOptionsNewClicked;
            taskEditor.PatchGroupEditClicked += TaskEditorPatchGroupEditClicked;
            taskEditor.PatchGroupNewClicked += TaskEditorPatchGroupNewClicked;
        }

        internal event EventHandler DeployOptionsEditClicked;

        internal event EventHandler DeployOptionsNewClicked;

        internal event EventHandler PatchGroupEditClicked;

        internal event EventHandler PatchGroupNewClicked;

        internal event EventHandler ScanTemplateEditClicked;

        internal event EventHandler ScanTemplateNewClicked;

        /// <summary>
        /// These flags are read live from the editor each time, so they reflect its current state
        /// rather than a snapshot.
        /// </summary>
        internal bool IsApprovedPatchesValid => taskEditor.IsApprovedPatchesValid;

        internal bool IsApprovedServicePacksValid => taskEditor.IsApprovedServicePacksValid;

        internal bool IsDeploymentEnabled => taskEditor.IsDeploymentEnabled;

        internal bool IsDeployTempateValid => taskEditor.IsDeployTemplateValid;

        internal PatchDeployTemplate PatchDeployOptionsPart => taskEditor.PatchDeployOptionsPart;

        internal PatchScanTemplate ScanTemplatePart => taskEditor.ScanTemplatePart;

        /// <summary>
        /// The editor writes its own values into the task it was given through the SetSchedule,
        /// SetScanTemplate and SetDeploymentOptions calls.
        /// </summary>
        internal override void Save()
        {
            taskEditor.Save();
        }

        protected override void SetResources()
        {
            BindImage(SvgImages.Windows);
        }

        internal Task SetApprovedPatchesAsync(ApprovedPatchPart part, PatchDeployTemplate deployOptions)
        {
            // The editor's task is returned without being awaited, so the caller awaits it and
            // sees any exception it throws.
            return taskEditor.SetApprovedPatchesAsync(part, deployOptions);
        }

        internal Task SetApprovedServicePacksAsync(ApprovedServicePackPart part)
        {
            return taskEditor.SetApprovedServicePacksAsync(part);
        }

        internal void SetDeploymentOptions(PatchDeployTemplate part, PolicyController controller, PatchTask owningTask)
        {
            taskEditor.SetDeploymentOptions(part, controller, owningTask);
        }

        internal void SetScanTemplate(PatchScanTemplate part, PolicyController controller, PatchTask owningTask)
        {
            taskEditor.SetScanTemplate(part, controller, owningTask);
        }

        internal void SetSchedule(PatchTask owningTask)
        {
            taskEditor.SetSchedule(owningTask);
        }

        /// <summary>
        /// Selects a patch group by its numeric id; any lookup is left to the editor.
        /// </summary>
        internal Task SetSelectedPatchGroupAsync(int patchGroupId)
        {
            return taskEditor.SetSelectedPatchGroupAsync(patchGroupId);
        }

        internal Task SetSelectedServicePackGroupAsync(MELRERO.Data.Protect.ServicePacks.ServicePackGroup group)
        {
            return taskEditor.SetSelectedServicePackGroupAsync(group);
        }

        internal void UpdateDeploymentList(PolicyController controller)
        {
            taskEditor.UpdateDeploymentList(controller);
        }

        internal Task UpdatePatchGroupListAsync()
        {
            return taskEditor.UpdatePatchGroupListAsync();
        }

        internal void UpdateScanTemplateList(PolicyController controller)
        {
            taskEditor.UpdateScanTemplateList(controller);
        }

        internal Task UpdateServicePackGroupListAsync()
        {
            return taskEditor.UpdateServicePackGroupListAsync();
        }

        /// <summary>
        /// The sender is replaced with this control, and the editor's own sender is dropped.
        /// </summary>
        private void TaskEditorDeployOptionsEditClicked(object sender, EventArgs e)
        {
            DeployOptionsEditClicked?.Invoke(this, e);
        }

        private void TaskEditorDeployOptionsNewClicked(object sender, EventArgs e)
        {
            DeployOptionsNewClicked?.Invoke(this, e);
        }

        private void TaskEditorPatchGroupEditClicked(object sender, EventArgs e)
        {
            PatchGroupEditClicked?.Invoke(this, e);
        }

        private void TaskEditorPatchGroupNewClicked(object sender, EventArgs e)
        {
            PatchGroupNewClicked?.Invoke(this, e);
        }

        private void TaskEditorScanTemplateEditClicked(object sender, EventArgs e)
        {
            ScanTemplateEditClicked?.Invoke(this, e);
        }

        private void TaskEditorScanTemplateNewClicked(object sender, EventArgs e)
        {
            ScanTemplateNewClicked?.Invoke(this, e);
        }
    }
}
