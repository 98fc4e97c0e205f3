using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Policies;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Deploy
{
    /// <summary>
    /// Represents a summary of a deployment template.
    /// </summary>
    public sealed class DeploymentTemplate : IDeployTemplateSummary
    {
        /// <summary>
        /// Every property reads and writes straight through to these details, so edits take effect
        /// on the shared object but are only persisted by Save or by the custom action methods.
        /// </summary>
        readonly PatchDeployTemplate _templateDetails;

        /// <summary>
        /// Constructs a new instance of <see cref="DeploymentTemplate"/> with the specified details.
        /// </summary>
        /// <param name="details">The details about the template.</param>
        public DeploymentTemplate(PatchDeployTemplate details)
        {
            // Not checked for null; any member access on a null template throws
            // NullReferenceException.
            _templateDetails = details;
        }

        /// <summary>
        /// Gets the actions available for this deployment template.
        /// </summary>
        public IEnumerable<CustomAction> CustomActions => _templateDetails.CustomActions;

        /// <summary>
        /// Gets whether the deployment template can be deleted.
        /// </summary>
        public bool DeleteAllowed => !_templateDetails.IsSystem;

        /// <summary>
        /// Gets or sets the description of this template.
        /// </summary>
        public string Description
        {
            // Both directions pass through the same conversion keyed by PartId, so the stored text
            // and the displayed text can differ.
            get => _templateDetails.Description.ToDeploymentTemplateDescription(PartId);
            set => _templateDetails.Description = value.ToDeploymentTemplateDescription(PartId);
        }

        /// <summary>
        /// Gets the details about the template.
        /// </summary>
        public PatchDeployTemplate Details => _templateDetails;

        /// <summary>
        /// Gets or sets the settings to use when the distribution servers reboot on error.
        /// </summary>
        public RelayErrorRetry DistributionServerErrorOption { get => _templateDetails.RelayErrorRetry; set => _templateDetails.RelayErrorRetry = value; }

        /// <summary>
        /// Gets or sets the specific nubmer of minutes to stagger distribution server startup by.
        /// </summary>
        public int? DistributionServerStaggerMinutes { get => _templateDetails.StaggerStartupMinutes; set => _templateDetails.StaggerStartupMinutes = value; }

        /// <summary>
        /// Gets or sets whether to stagger the starts of distribution servers.
        /// </summary>
        public bool DistributionServerStaggerStarts { get => _templateDetails.RSStaggerStarts; set => _templateDetails.RSStaggerStarts = value; }

        /// <summary>
        /// Gets if the deployment template can be edited or moved.
        /// </summary>
        public bool Editable => !_templateDetails.IsSystem;

        /// <summary>
        /// Gets or sets how many hours to wait before an e-mail notification is sent.
        /// </summary>
        public int? HoursTillAutoEmail
        {
            // Stored in minutes and exposed in hours with integer division, so 150 minutes reads
            // as 2 hours and writing 2 stores 120; null passes through as null both ways.
            get => _templateDetails.TimeUntilEmailNotify / 60;
            set => _templateDetails.TimeUntilEmailNotify = value * 60;
        }

        /// <summary>
        /// Gets whether this deployment template is a system deployment.
        /// </summary>
        public bool IsSystem => _templateDetails.IsSystem;

        /// <summary>
        /// Gets or sets the maximum number of pre-deployment snapshots to take.
        /// </summary>
        public byte? MaxSnapshotCount { get => _templateDetails.MaxSnapshotCount; set => _templateDetails.MaxSnapshotCount = value; }

        /// <summary>
        /// Gets or sets the name of the deployment template.
        /// </summary>
        public string Name { get => _templateDetails.Name.ToDeploymentTemplateName(PartId); set => _templateDetails.Name = value.ToDeploymentTemplateName(PartId); }

        /// <summary>
        /// Get or sets the number of days to keep 'pre'/'post' snapshots.
        /// </summary>
        public byte? OldestSnapshotInDays { get => _templateDetails.OldestSnapshotInDays; set => _templateDetails.OldestSnapshotInDays = value; }

        /// <summary>
        /// Gets the ID of this template.
        /// </summary>
        public Guid PartId => _templateDetails.Uid;

        /// <summary>
        /// Gets the path of this deployment template.
        /// </summary>
        public string Path => _templateDetails.Path;

        /// <summary>
        /// Gets or sets the specific distribution server identifier that should be used for downloading patches.
        /// </summary>
        public int? SpecificDistributionServerId { get => _templateDetails.DefaultRelayId; set => _templateDetails.DefaultRelayId = value; }

        /// <summary>
        /// Gets or sets whether to take snapshots after the deployment has finished on virtual machines.
        /// </summary>
        public bool TakePostDeploymentSnapshots { get => _templateDetails.TakePostDeploymentSnapshot; set => _templateDetails.TakePostDeploymentSnapshot = value; }

        /// <summary>
        /// Gets or sets whether to take snapshots before the deployment has occurred on virtual machines.
        /// </summary>
        public bool TakePreDeploymentSnapshots { get => _templateDetails.TakePreDeploymentSnapshot; set => _templateDetails.TakePreDeploymentSnapshot = value; }

        /// <summary>
        /// Gets or sets whether specific distribution servers are found by IP range.
        /// </summary>
        public bool UseDistributionServerByIPRange { get => _templateDetails.UseDistributionServerByIPRange; set => _templateDetails.UseDistributionServerByIPRange = value; }

        /// <summary>
        /// Gets or sets whether to utilize distribution servers to patch targets.
        /// </summary>
        public bool UseDistributionServers { get => _templateDetails.UseDistributionServers; set => _templateDetails.UseDistributionServers = value; }

        /// <summary>
        /// Gets or sets whether to use a specific distribution server.
        /// </summary>
        public bool UseSpecificDistributionServer { get => _templateDetails.UseSpecificDistributionServer; set => _templateDetails.UseSpecificDistributionServer = value; }

        /// <summary>
        /// Gets or sets whether to obtain patches from vendor site are non-distribution servers.
        /// </summary>
        public bool UseVendorSite { get => _templateDetails.UseVendorSite; set => _templateDetails.UseVendorSite = value; }

        #region Methods

        /// <summary>
        /// Adds a custom action to the template.
        /// </summary>
        /// <param name="customActions">The custom action to execute after a deployment.</param>
        /// <returns>The custom action that was added.</returns>
        public CustomAction AddCustomAction(CustomActionItem customActions)
        {
            // Unlike edit and delete, adding saves the whole template at once, so any other
            // unsaved property changes are persisted too.
            Argument.NotNull(customActions, "customActions");

            var action = _templateDetails.AddCustomAction(customActions.FileName, customActions.CustomAction, customActions.Command);
            _templateDetails.Save();
            return action;
        }

        /// <summary>
        /// Copys this instance and returns the copy.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public DeploymentTemplate Copy()
        {
            // Read before copying because the copy's description is set through the converting
            // setter, which is keyed by the new PartId.
            string description = Description;
            // The copy's name is the localized prefix plus the current displayed name, for example
            // "Copy of Weekly".
            string copyName = string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.CopyOf, Name);

            return new DeploymentTemplate(_templateDetails.Copy(copyName)) { Description = description };
        }

        /// <summary>
        /// Deletes a custom action from the template.
        /// </summary>
        /// <param name="customActionId">The ID of the custom action to delete.</param>
        public void DeleteCustomAction(int customActionId)
        {
            // An unknown id is ignored silently rather than raising an error.
            var action = CustomActions.FirstOrDefault(act => act.Id == customActionId);
            if (action == null)
                return;

            // A row already removed elsewhere is treated as success and only logged, so concurrent
            // deletes do not fail the UI.
            try
            {
                _templateDetails.RemoveCustomAction(action);
            }
            catch (NoRowsAffectedException)
            {
                Trace.Out().Warning("Custom action with id '{0}' has already been deleted.", customActionId);
            }
        }

        /// <summary>
        /// Edits an existing custom action.
        /// </summary>
        /// <param name="customActionId">The ID of the custom action.</param>
        /// <param name="existingAction">The existing action with the data to use.</param>
        public void EditCustomAction(int customActionId, CustomActionItem existingAction)
        {
            Argument.NotNull(existingAction, "existingAction");

            // When no action matches, nothing changes and no save occurs.
            var action = CustomActions.FirstOrDefault(act => act.Id == customActionId);
            if (action != null)
            {
                action.Command = existingAction.Command;
                action.PatchActedOn = existingAction.FileName;
                action.ActionType = existingAction.CustomAction;
                // Saving here also persists any other pending property edits on the template.
                _templateDetails.Save();
            }
        }

        /// <summary>
        /// Saves changes to this instance to the server.
        /// </summary>
        public void Save() => _templateDetails.Save();

        /// <summary>
        /// Sets the path of the cloned deployment template.
        /// </summary>
        /// <param name="path">The path in which to place this template.</param>
        public void SetPath(string path) => _templateDetails.SetPath(path);

        #endregion

        #region PatchDeployTemplage members

        /// <summary>
        /// Gets or sets the caption to display in the dialog box before patches are deployed.
        /// </summary>
        public string DialogCaption
        {
            get => _templateDetails.DialogDescription;
            set => _templateDetails.DialogDescription = value;
        }

        /// <summary>
        /// Gets or sets the title to display in the dialog box before patches are deployed.
        /// </summary>
        public string DialogTitle
        {
            get => _templateDetails.DialogTitle;
            set => _templateDetails.DialogTitle = value;
        }

        /// <summary>
        /// Gets the ID of the template.
        /// </summary>
        public int Id => _templateDetails.Id;

        /// <summary>
        /// Gets or sets whether to track the progress of patches being deployed on the targets through the distribution server.
        /// </summary>
        public bool PatchPushTrackerMessages { get => _templateDetails.TrackerMessages; set => _templateDetails.TrackerMessages = value; }

        /// <summary>
        /// Gets or sets the reboot after dialog seconds.
        /// </summary>
        public short? RebootAfterDialogSeconds { get => _templateDetails.RebootAfterDialogSeconds; set => _templateDetails.RebootAfterDialogSeconds = value; }

        /// <summary>
        /// Gets or sets the reboot after earliest time.
        /// </summary>
        public DateTime? RebootAfterEarliestTime { get => _templateDetails.DeployRebootAfterEarliestTime; set => _templateDetails.DeployRebootAfterEarliestTime = value; }

        /// <summary>
        /// Gets or sets the reboot after extended minutes.
        /// </summary>
        public short? RebootAfterExtendMinutes { get => _templateDetails.RebootAfterExtendMinutes; set => _templateDetails.RebootAfterExtendMinutes = value; }

        /// <summary>
        /// Gets or sets the reboot after initial minutes.
        /// </summary>
        public short RebootAfterInitialMinutes { get => _templateDetails.RebootAfterInitialMinutes ?? 0; set => _templateDetails.RebootAfterInitialMinutes = value; }

        /// <summary>
        /// Gets or sets the reboot after latest time.
        /// </summary>
        public DateTime? RebootAfterLatestTime { get => _templateDetails.DeployRebootAfterLatestTime; set => _templateDetails.DeployRebootAfterLatestTime = value; }

        /// <summary>
        /// Gets or sets the reboot after max minutes.
        /// </summary>
        public short? RebootAfterMaxMinutes { get => _templateDetails.RebootAfterMaxMinutes; set => _templateDetails.RebootAfterMaxMinutes = value; }

        /// <summary>
        /// Gets or sets the reboot after safe options.
        /// </summary>
        public RebootInteractionOptions RebootAfterSafeOptions { get => _templateDetails.RebootAfterSafeOptions; set => _templateDetails.RebootAfterSafeOptions = value; }

        /// <summary>
        /// Gets or sets the reboot after when.
        /// </summary>
        public RebootWhenOption RebootAfterWhen { get => _templateDetails.RebootAfterWhen; set => _templateDetails.RebootAfterWhen = value; }

        /// <summary>
        /// Gets or sets the reboot before dialog seconds.
        /// </summary>
        public short? RebootBeforeDialogSeconds { get => _templateDetails.RebootBeforeDialogSeconds; set => _templateDetails.RebootBeforeDialogSeconds = value; }

        /// <summary>
        /// Gets or sets the reboot before extended minutes.
        /// </summary>
        public short? RebootBeforeExtendMinutes { get => _templateDetails.RebootBeforeExtendMinutes; set => _templateDetails.RebootBeforeExtendMinutes = value; }

        /// <summary>
        /// Gets or sets the reboot before initial minutes.
        /// </summary>
        public short? RebootBeforeInitialMinutes { get => _templateDetails.RebootBeforeInitialMinutes; set => _templateDetails.RebootBeforeInitialMinutes = value; }

        /// <summary>
        /// Gets or sets the reboot before latest time.
        /// </summary>
        public DateTime? RebootBeforeLatestTime { get => _templateDetails.DeployRebootBeforeLatestTime; set => _templateDetails.DeployRebootBeforeLatestTime = value; }

        /// <summary>
        /// Gets or sets the reboot before max minutes.
        /// </summary>
        public short? RebootBeforeMaxMinutes { get => _templateDetails.RebootBeforeMaxMinutes; set => _templateDetails.RebootBeforeMaxMinutes = value; }

        /// <summary>
        /// Gets or sets the reboot before safe options.
        /// </summary>
        public RebootInteractionOptions RebootBeforeSafeOptions { get => _templateDetails.RebootBeforeSafeOptions; set => _templateDetails.RebootBeforeSafeOptions = value; }

        /// <summary>
        /// Gets or sets the reboot before when.
        /// </summary>
        public RebootWhenOption RebootBeforeWhen { get => _templateDetails.RebootBeforeWhen; set => _templateDetails.RebootBeforeWhen = value; }

        /// <summary>
        /// Gets or sets whether to remove the temp files.
        /// </summary>
        public bool RemoveTempFiles { get => _templateDetails.RemoveTempFiles; set => _templateDetails.RemoveTempFiles = value; }

        /// <summary>
        /// Gets or sets whether to show the dialog box before deploying patches.
        /// </summary>
        public bool ShowDialog { get => _templateDetails.ShowDialog; set => _templateDetails.ShowDialog = value; }

        /// <summary>
        /// Gets or sets whether to shutdown IIS before deploying patches.
        /// </summary>
        public bool ShutdownIis { get => _templateDetails.ShutdownIis; set => _templateDetails.ShutdownIis = value; }

        /// <summary>
        /// Gets or sets whether to shutdown SQL before deploying patches.
        /// </summary>
        public bool ShutdownSql { get => _templateDetails.ShutdownSql; set => _templateDetails.ShutdownSql = value; }

        /// <summary>
        /// Gets or sets the target power state.
        /// </summary>
        public TargetPowerState TargetPowerState { get => _templateDetails.TargetPowerState; set => _templateDetails.TargetPowerState = value; }

        #endregion
    }
}
