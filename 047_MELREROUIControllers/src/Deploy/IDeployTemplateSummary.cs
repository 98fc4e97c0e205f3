using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Policies;


namespace MELRERO.UI.Controllers.Deploy
{
    /// <summary>
    /// Describes read-only access to a deployment type DeploymentTemplate.
    /// </summary>
    public interface IDeployTemplateSummary
    {
        /// <summary>
        /// Gets the caption for the dialog to show before reboot.
        /// </summary>
        string DialogCaption { get; }

        /// <summary>
        /// Gets the text for the dialog to show before reboot.
        /// </summary>
        string DialogTitle { get; }

        /// <summary>
        /// Gets the identification number of the deployment template entity in current database where it is defined..
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Gets a value indicating whether tracker messages are pushed during execution.
        /// </summary>
        bool PatchPushTrackerMessages { get; }

        /// <summary>
        /// Gets the number of seconds to keep the dialog on the users desktop before reboot.
        /// </summary>
        short? RebootAfterDialogSeconds { get; }

        /// <summary>
        /// Gets the earliest time to reboot after deployment (in actual deployment, not in policy).
        /// </summary>
        System.DateTime? RebootAfterEarliestTime { get; }

        /// <summary>
        /// Gets the number of minutes to extend the reboot when deployment tracker is pushed.
        /// </summary>
        short? RebootAfterExtendMinutes { get; }

        /// <summary>
        /// Gets the initial time to wait before reboot after deployment.
        /// </summary>
        short RebootAfterInitialMinutes { get; }

        /// <summary>
        /// Gets the latest time to reboot after deployment (in actual deployment, not in policy).
        /// </summary>
        System.DateTime? RebootAfterLatestTime { get; }

        /// <summary>
        /// Gets the maximum number of minutes to extend the reboot when deployment tracker is pushed repetedly.
        /// </summary>
        short? RebootAfterMaxMinutes { get; }

        /// <summary>
        /// Gets a value indicating the level of user interaction allowed before reboot.
        /// </summary>
        RebootInteractionOptions RebootAfterSafeOptions { get; }

        /// <summary>
        /// Gets conditions on when to reboot after deployment.
        /// </summary>
        RebootWhenOption RebootAfterWhen { get; }

        /// <summary>
        /// Gets the number of seconds to show the dialog on the users desktop before reboot.
        /// </summary>
        short? RebootBeforeDialogSeconds { get; }

        /// <summary>
        /// Gets the number of minutes to extend the reboot when deployment tracker is pushed.
        /// </summary>
        short? RebootBeforeExtendMinutes { get; }

        /// <summary>
        /// Gets the initial time to wait before reboot before deployment.
        /// </summary>
        short? RebootBeforeInitialMinutes { get; }

        /// <summary>
        /// Gets the latest time to reboot before deployment (in actual deployment, not in policy).
        /// </summary>
        System.DateTime? RebootBeforeLatestTime { get; }

        /// <summary>
        /// Gets the maximum number of minutes to extend the reboot when deployment tracker is pushed repedetly.
        /// </summary>
        short? RebootBeforeMaxMinutes { get; }

        /// <summary>
        /// Gets a value indicating the level of user interaction allowed before reboot.
        /// </summary>
        RebootInteractionOptions RebootBeforeSafeOptions { get; }

        /// <summary>
        /// Gets conditions on when to reboot before deployment.
        /// </summary>
        RebootWhenOption RebootBeforeWhen { get; }

        /// <summary>
        /// Gets a value indicating whether the automatic removal of deployed files should run.
        /// </summary>
        bool RemoveTempFiles { get; }

        /// <summary>
        /// Gets a value indicating whether a dialog should show on users sessions before reboot.
        /// </summary>
        bool ShowDialog { get; }

        /// <summary>
        /// Gets a value indicating whether Microsoft Internet Information Service shall be shutdown during deployment.
        /// </summary>
        bool ShutdownIis { get; }

        /// <summary>
        /// Gets a value indicating whether Microsoft SQL Server shall be shutdown during deployment.
        /// </summary>
        bool ShutdownSql { get; }

        /// <summary>
        /// Gets a value indicating the target power state after deployment.
        /// </summary>
        TargetPowerState TargetPowerState { get; }

    }
}
