/*
 * Combines a schedule tab and an operations tab, holding a scan-template editor and a
 * patch-deployment editor, into one editor for a PatchTask. The host fills each child through the
 * Set and Update methods and reads validity and selected parts through pass-through properties. It
 * then calls Save to push schedule, scan template and deployment settings into the task. Edit and
 * New clicks from both children are re-raised here with the child's original sender.
 */
using System;

using System.Threading.Tasks;

using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.AgentPolicy.Patch
{
    sealed partial class EditPatchTask : STUserControl
    {
        public EditPatchTask()
        {
            InitializeComponent();
            scanTemplate.PatchOptionsEditClicked += OnScanTemplateEditClicked;
            scanTemplate.PatchOptionsNewClicked += OnScanTemplateNewClicked;
            deployment.DeployOptionsEditClicked += DeploymentDeployOptionsEditClicked;
            deployment.DeployOptionsNewClicked += DeploymentDeployOptionsNewClicked;
            deployment.PatchGroupEditClicked += DeploymentPatchGroupEditClicked;
            deployment.PatchGroupNewClicked += DeploymentPatchGroupNewClicked;
            // Repeats the designer's choice so the control always opens on the schedule tab,
            // whatever the resource file sets.
            navEditPatchTask.SelectedTabPage = tpPatchSchedule;
        }

        void DeploymentDeployOptionsEditClicked(object sender, EventArgs e)
        {
            // Forwards the child's sender unchanged instead of substituting this control, so
            // handlers can still tell which editor raised the click.
            DeployOptionsEditClicked?.Invoke(sender, e);
        }

        void DeploymentDeployOptionsNewClicked(object sender, EventArgs e)
        {
            DeployOptionsNewClicked?.Invoke(sender, e);
        }

        void DeploymentPatchGroupEditClicked(object sender, EventArgs e)
        {
            PatchGroupEditClicked?.Invoke(sender, e);
        }

        void DeploymentPatchGroupNewClicked(object sender, EventArgs e)
        {
            PatchGroupNewClicked?.Invoke(sender, e);
        }
        
        void OnScanTemplateEditClicked(object sender, EventArgs e)
        {
            ScanTemplateEditClicked?.Invoke(sender, e);
        }

        void OnScanTemplateNewClicked(object sender, EventArgs e)
        {
            ScanTemplateNewClicked?.Invoke(sender, e);
        }

        internal event EventHandler DeployOptionsEditClicked;
        internal event EventHandler DeployOptionsNewClicked;
        internal event EventHandler PatchGroupEditClicked;
        internal event EventHandler PatchGroupNewClicked;
        internal event EventHandler ScanTemplateEditClicked;
        internal event EventHandler ScanTemplateNewClicked;

        /// <summary>
        /// Validity and enabled checks are answered entirely by the deployment editor; this control
        /// adds no checks of its own.
        /// </summary>
        internal bool IsApprovedPatchesValid => deployment.IsApprovedPatchesValid;

        internal bool IsApprovedServicePacksValid => deployment.IsApprovedServicePacksValid;

        internal bool IsDeploymentEnabled => deployment.IsDeploymentEnabled;

        internal bool IsDeployTemplateValid => deployment.IsDeployTemplateValid;

        internal PatchDeployTemplate PatchDeployOptionsPart => deployment.DeploymentOptionsPart;

        internal PatchScanTemplate ScanTemplatePart => scanTemplate.ScanTemplatePart;

        internal void Save()
        {
            // Each child writes into the task it was handed by its own Set call; the scan
            // template's Save does nothing until SetScanTemplate has supplied a task.
            SaveSchedule();
            SaveScanTemplate();
            SaveApprovedPatches();
        }

        internal Task SetApprovedPatchesAsync(ApprovedPatchPart part, PatchDeployTemplate deployOptions)
        {
            // Returns the child's Task without awaiting, so its completion and any exception reach
            // whoever awaits this call.
            return deployment.SetApprovedPatchesAsync(part, deployOptions);
        }

        internal Task SetApprovedServicePacksAsync(ApprovedServicePackPart part)
        {
            return deployment.SetApprovedServicePacksAsync(part);
        }

        internal void SetDeploymentOptions(PatchDeployTemplate part, PolicyController controller,
            PatchTask owningTask)
        {
            deployment.SetDeploymentOptions(part, controller, owningTask);
        }

        internal void SetScanTemplate(PatchScanTemplate part, PolicyController controller, PatchTask owningTask)
        {
            // The scan-template editor stores the part and task first, then binds its list from
            // this controller.
            scanTemplate.SetScanTemplate(part, controller, owningTask);
        }

        internal void SetSchedule(PatchTask owningTask)
        {
            schedule.SetSchedule(owningTask);
        }

        internal Task SetSelectedPatchGroupAsync(int patchGroupId) 
        {
            return deployment.SetSelectedPatchGroupAsync(patchGroupId);
        }

        internal Task SetSelectedServicePackGroupAsync(Data.Protect.ServicePacks.ServicePackGroup group)
        {
            return deployment.SetSelectedServicePackGroupAsync(group);
        }

        /// <summary>
        /// Rebinds with the controller passed here, not one stored from SetDeploymentOptions.
        /// </summary>
        internal void UpdateDeploymentList(PolicyController controller)
        {
            deployment.UpdateDeploymentList(controller);
        }

        internal Task UpdatePatchGroupListAsync()
        {
            return deployment.UpdatePatchGroupListAsync();
        }

        internal void UpdateScanTemplateList(PolicyController controller)
        {
            scanTemplate.UpdateScanTemplateList(controller);
        }

        internal Task UpdateServicePackGroupListAsync()
        {
            return deployment.UpdateServicePackGroupListAsync();
        }

        void SaveApprovedPatches()
        {
            // Despite this method's name, the deployment editor's SavePatchesTaskSettings is the
            // only deployment save that Save triggers.
            deployment.SavePatchesTaskSettings();
        }

        void SaveScanTemplate()
        {
            scanTemplate.Save();
        }

        void SaveSchedule()
        {
            schedule.Save();
        }
    }
}
