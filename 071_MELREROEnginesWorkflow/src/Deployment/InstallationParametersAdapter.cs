/*
 * Builds the installation parameters for a patch deployment from a deploy command. Hosted-virtual
 * deployments get offline status and fixed post-deployment reboot settings. Other deployments get
 * online status, when a tracking service is configured, and the command's own reboot settings. The
 * remaining settings are filled the same way for both.
 */
namespace MELRERO.Engines.Workflow.Deployment
{
    using System;
    using MELRERO.Deployment.Packaging;
    using MELRERO.Deployment.Tracking;
    using MELRERO.Engines.Client.Deployment;

    internal static class InstallationParametersAdapter
    {
        internal static InstallationParameters Convert(PatchDeployCommand patchDeployCommand, bool isHostedVirtual, string trackerAddressFile, string statusHandlerLibrary)
        {
            var installationParameters = new InstallationParameters();
            if (isHostedVirtual)
            {
                // The handler library here comes from the command's tracker options, while the
                // statusHandlerLibrary parameter is used only for the user file list below.
                installationParameters.OfflineStatus = new OfflineStatusParameters { StatusHandlerLibrary = patchDeployCommand.TrackerOptions.StatusHandlerLibrary };
                installationParameters.PreDeploymentRebootOptions = null;
                // Fixed values replace the command's reboot options: a powered-on state,
                // one-minute spans throughout the force and schedule options, the engine as
                // requestor and the current user name in SAM format.
                installationParameters.PostDeploymentRebootOptions = new SafeRebootOptions(PowerState.PoweredOn, null, new ForceActionOptions(new ScheduleActionOptions(TimeSpan.FromMinutes(1)), TimeSpan.FromMinutes(1), false, false, TimeSpan.FromMinutes(1)), SafeRebootRequestor.Engine, MELRERO.Core.EnvironmentExtensions.GetUserName(MELRERO.Core.UserNameFormat.Sam), null);
            }
            else
            {
                if (patchDeployCommand.TrackerOptions.TrackingService != null)
                {
                    var trackingServiceBuilder = new UriBuilder(patchDeployCommand.TrackerOptions.TrackingService) { Host = patchDeployCommand.GeneralOptions.DeploymentUid.ToString() };
                    installationParameters.OnlineStatus = new OnlineStatusParameters { StatusHandlerLibrary = patchDeployCommand.TrackerOptions.StatusHandlerLibrary, TrackingService = trackingServiceBuilder.Uri };
                }
                installationParameters.PreDeploymentRebootOptions = patchDeployCommand.RebootOptions.PreDeploymentRebootOptions;
                installationParameters.PostDeploymentRebootOptions = patchDeployCommand.RebootOptions.PostDeploymentRebootOptions;
                // Only this branch sets the flag, so hosted-virtual deployments keep its default
                // value.
                installationParameters.PostDeployRebootOnlyIfRequired = patchDeployCommand.RebootOptions.PostDeployRebootOnlyIfRequired;
            }
            installationParameters.PatchAllSqlInstances = false;
            installationParameters.QuietMode = true;
            installationParameters.RemoteDialogShown = patchDeployCommand.RebootOptions.RemoteDialogShown;
            // When no dialog is shown, the title and description stay at their defaults.
            if (patchDeployCommand.RebootOptions.RemoteDialogShown)
            {
                installationParameters.RemoteDialogTitleText = patchDeployCommand.RebootOptions.RemoteDialogTitleText;
                installationParameters.RemoteDialogDescriptionText = patchDeployCommand.RebootOptions.RemoteDialogDescriptionText;
            }
            installationParameters.TaskFolderPath = @"\Quamenia\Security Controls\Deployments";
            installationParameters.RemoveTempFiles = patchDeployCommand.FileOptions.RemoveTempFiles;
            installationParameters.SchedulerPort = patchDeployCommand.SchedulerOptions.SchedulerPort;
            installationParameters.ShutdownIis = patchDeployCommand.GeneralOptions.ShutdownIis;
            installationParameters.ShutdownSql = patchDeployCommand.GeneralOptions.ShutdownSql;
            installationParameters.DistributionServerConfiguration = patchDeployCommand.PatchOptions.DistributionServerConfiguration;
            // Two user files are attached: the status handler library resolved against the data
            // files directory, and the tracker address file as given. Path.Combine returns
            // statusHandlerLibrary unchanged if it is already a rooted path.
            installationParameters.SetUserFiles(new[] { System.IO.Path.Combine(MELRERO.BusinessObjects.Configuration.STEnvironment.DataFilesDirectory, statusHandlerLibrary), trackerAddressFile });
            installationParameters.DeployMode = patchDeployCommand.GeneralOptions.DeployMode;
            return installationParameters;
        }
    }
}
