using MELRERO.BusinessObjects;
using MELRERO.Licensing.Protect;
using MELRERO.Core;

namespace MELRERO.Licensing.Protect
{
    /// <summary>
    ///     Provides helplers for querying the RoleVisibility and Products of the roles the client has.
    /// </summary>
    public static class ClientPermissions
    {
        /// <summary>
        ///     Gets a value indicating whether the client can deploy.
        /// </summary>
        public static bool CanDeploy => SecurityRoles.CanDeploy;

        /// <summary>
        ///     Gets a value indicating whether the client can modify configuration and deploy.
        /// </summary>
        public static bool CanDeployAndModifyConfiguration => (CanDeploy && SecurityRoles.CanModifyConfiguration);

        /// <summary>
        ///     Gets a value indicating whether the client can download new data.
        /// </summary>
        public static bool CanDownloadNewData => !Licensing.IsContentSubscriptionExpired || Licensing.IsUnregistered;

        /// <summary>
        ///     Gets a value indicating whether the client can configure agents.
        /// </summary>
        /// <remarks>
        ///     <para>This is equivalent to <see cref="CanDeployAndModifyConfiguration" />.</para>
        /// </remarks>
        public static bool CanManageAgents => CanDeployAndModifyConfiguration;

        /// <summary>
        ///     Gets a value indicating whether the client can modify Application Control features - such as policies.
        /// </summary>
        /// <remarks>
        ///     <para>This will always return false if the Application Control feature is disabled by either licensing or branding.</para>
        /// </remarks>
        public static bool CanModifyApplicationControl => Branding.Features.ApplicationControl && Licensing.ApplicationControlEnabled &&
            !Licensing.IsApplicationControlExpired && SecurityRoles.CanDeployApplicationControl;

        /// <summary>
        ///     Gets a value indicating whether the client can modify configuration.
        /// </summary>
        public static bool CanModifyConfiguration => SecurityRoles.CanModifyConfiguration;

        /// <summary>
        ///     Gets a value indicating whether the client can modify roles.
        /// </summary>
        public static bool CanModifyRoles => SecurityRoles.CanModifyRoles;

        /// <summary>
        ///     Gets a value indicating whether the client can scan.
        /// </summary>
        public static bool CanScan => SecurityRoles.CanScan;

        /// <summary>
        ///     Gets a value indicating whether the client can scan or deploy.
        /// </summary>
        public static bool CanScanOrDeploy => (CanScan || CanDeploy);

        /// <summary>
        ///     Gets a value indicating whether the client can view Application Control events.
        /// </summary>
        /// <remarks>
        ///     <para>This will always return false if the Application Control feature is disabled by either licensing or branding.</para>
        /// </remarks>
        public static bool CanViewApplicationControlEvents => Branding.Features.ApplicationControl && Licensing.ApplicationControlEnabled &&
            (SecurityRoles.IsACReportRole || SecurityRoles.CanDeployApplicationControl);

        /// <summary>
        ///     Gets a value indicating whether the client can only deploy updates
        /// </summary>
        public static bool IsPatchReportOnly => SecurityRoles.IsPatchReportOnly;

        /// <summary>
        ///     Gets a value indicating whether the client can only work with patches
        /// </summary>
        public static bool IsPatchVisible => !SecurityRoles.IsACReportOnly;

        /// <summary>
        ///     Gets a value indicating whether IT Scripts content is allowed by both the roles and the feature flag.
        /// </summary>
        /// <remarks>
        ///     This value is used for CanChange, CanDelete, CanExport, CanDuplicate,  and CanMoveToFromTrash as well as
        ///     for kit/install CanAssign, etc. and should not be rechecked for those value when checking them as that is redundant
        /// </remarks>
        public static bool CalmeRiosAllowed => Branding.Features.CalmeRios && CanDeployAndModifyConfiguration;
    }
}
