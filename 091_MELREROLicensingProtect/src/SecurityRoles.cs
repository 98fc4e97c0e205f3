/*
 * Works out the current Windows user's role and turns it into permission checks. The role is
 * resolved once through a shared AsyncLazy, and every permission property blocks on that task's
 * Result. ClearCache swaps in a new lazy so the next read queries again. FindCurrentRoleAsync
 * decides the role: the SYSTEM account is always Administrator, a disabled role feature gives
 * NoStore, and otherwise the creator name's stored role applies, or NoAccess. SaveAsync writes a
 * RoleAssignmentState back through the role repository.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Roles;
using MELRERO.Licensing.Protect.Properties;

namespace MELRERO.Licensing.Protect
{
    public static class SecurityRoles
    {
        /// <summary>
        /// Evaluated once on first use; ClearCache does not reset it, so the identity check is
        /// never repeated.
        /// </summary>
        private static readonly Lazy<bool> _isSystemUser = new Lazy<bool>(IsCurrentUserSystem, false);
        /// <summary>
        /// Not readonly because ClearCache replaces it. The lookup runs without a cancellation
        /// token.
        /// </summary>
        private static AsyncLazy<Role> _currentRole =
            new AsyncLazy<Role>(() => FindCurrentRoleAsync(CancellationToken.None));

        /// <summary>
        /// NoStore, the role given when role-based administration is off, passes this check and
        /// every other Can check, so turning the feature off grants full rights.
        /// </summary>
        public static bool CanDeploy =>
            CurrentRole.Result == Role.Administrator ||
            CurrentRole.Result == Role.FullUser ||
            CurrentRole.Result == Role.DeployAndReportOnly ||
            CurrentRole.Result == Role.NoStore ||
            CurrentRole.Result == Role.DeployPatchApplicationControlAndReportOnly;

        /// <summary>
        /// Allows the same roles as CanDeploy except DeployAndReportOnly.
        /// </summary>
        public static bool CanDeployApplicationControl =>
            CurrentRole.Result == Role.Administrator ||
            CurrentRole.Result == Role.FullUser ||
            CurrentRole.Result == Role.NoStore ||
            CurrentRole.Result == Role.DeployPatchApplicationControlAndReportOnly;

        internal static bool CanModifyConfiguration =>
            CurrentRole.Result == Role.Administrator ||
            CurrentRole.Result == Role.FullUser ||
            CurrentRole.Result == Role.NoStore;

        internal static bool CanModifyRoles =>
            CurrentRole.Result == Role.Administrator ||
            CurrentRole.Result == Role.NoStore;

        /// <summary>
        /// ScanAndReportOnly passes only this check, while
        /// DeployPatchApplicationControlAndReportOnly cannot scan.
        /// </summary>
        public static bool CanScan =>
            CurrentRole.Result == Role.Administrator ||
            CurrentRole.Result == Role.FullUser ||
            CurrentRole.Result == Role.ScanAndReportOnly ||
            CurrentRole.Result == Role.NoStore;

        internal static Task<Role> CurrentRole => _currentRole.Value;

        public static string CurrentUserRoleFormatted => ToLocalizedString(CurrentRole.Result);

        public static bool IsACReportOnly => CurrentRole.Result == Role.ApplicationControlReportOnly;

        public static bool IsACReportRole =>
            CurrentRole.Result == Role.ApplicationControlReportOnly ||
            CurrentRole.Result == Role.ApplicationControlAndPatchReportOnly;

        public static bool IsPatchReportOnly =>
            CurrentRole.Result == Role.ReportOnly ||
            CurrentRole.Result == Role.ApplicationControlAndPatchReportOnly;

        /// <summary>
        /// Every role except NoAccess counts, including the report-only roles.
        /// </summary>
        public static bool UserHasAccess => CurrentRole.Result != Role.NoAccess;

        public static void ClearCache()
        {
            // Callers already holding the old task keep its result; only later reads of
            // CurrentRole start a fresh lookup.
            _currentRole = new AsyncLazy<Role>(() => FindCurrentRoleAsync(CancellationToken.None));
        }

        public static Task<IReadOnlyList<RoleUser>> FindAllAsync(CancellationToken cancellationToken = default)
        {
            IRoleRepository repository = RepositoryFactory.Current.CreateInstance<IRoleRepository>();
            return repository.FindAsync(cancellationToken);
        }

        public static Task<RoleUser> FindAsync(string currentUserName, CancellationToken cancellationToken = default)
        {
            IRoleRepository repository = RepositoryFactory.Current.CreateInstance<IRoleRepository>();
            return repository.FindAsync(currentUserName, cancellationToken);
        }

        /// <summary>
        /// Bypasses the cache and runs a new lookup on every call, blocking the caller until it
        /// finishes.
        /// </summary>
        public static Role FindCurrentRole()
        {
            using (Task<Role> task = FindCurrentRoleAsync(CancellationToken.None))
            {
                return task.Result;
            }
        }

        public static async Task<Role> FindCurrentRoleAsync(CancellationToken cancellationToken)
        {
            if (_isSystemUser.Value)
            {
                return Role.Administrator;
            }

            // Only ConnectionException is handled here: it is logged as a warning and the role
            // falls to NoAccess. Any other failure propagates out of the returned task.
            try
            {
                IRoleRepository repository = RepositoryFactory.Current.CreateInstance<IRoleRepository>();
                bool isEnabled = await repository.IsFeatureEnabledAsync(STEnvironment.ConsoleId, cancellationToken).ConfigureAwait(false);

                if (isEnabled == false)
                {
                    return Role.NoStore;
                }

                RoleUser user = await repository.FindAsync(LegacyContext.CreatorName, cancellationToken).ConfigureAwait(false);
                // A user without a stored role row gets NoAccess.
                return user?.Role ?? Role.NoAccess;
            }
            catch (ConnectionException e)
            {
                Trace.Out().Warning(e.Message);
            }

            return Role.NoAccess;
        }

        public static Task<bool> IsRoleBasedAdministrationEnabledAsync(CancellationToken cancellationToken = default)
        {
            IRoleRepository repository = RepositoryFactory.Current.CreateInstance<IRoleRepository>();
            return repository.IsFeatureEnabledAsync(STEnvironment.ConsoleId, cancellationToken);
        }

        public static async Task SaveAsync(
            Guid consoleId,
            bool featureEnabled,
            RoleAssignmentState roles,
            CancellationToken cancellationToken = default)
        {
            Argument.NotNull(roles, nameof(roles));

            IRoleRepository repository = RepositoryFactory.Current.CreateInstance<IRoleRepository>();
            // The feature flag is written before any user change, and the user changes follow in
            // the order removals, additions, updates.
            await repository.EnableRolesAsync(consoleId, featureEnabled, cancellationToken).ConfigureAwait(false);

            foreach (RoleUser user in roles.SelectDeleted())
            {
                try
                {
                    await repository.RemoveAsync(user, cancellationToken).ConfigureAwait(false);
                }
                catch (NoRowsAffectedException)
                {
                    // Rule has already been removed, no harm
                }
            }

            // Each write is awaited in turn, so a failure stops the sequence after the earlier
            // repository calls have already been made.
            foreach (RoleUser user in roles.SelectNew())
            {
                await repository.AddAsync(user, cancellationToken).ConfigureAwait(false);
            }

            foreach (RoleUser user in roles.SelectUpdated())
            {
                await repository.UpdateAsync(user, cancellationToken).ConfigureAwait(false);
            }
        }

        public static string ToLocalizedString(this Role userRole)
        {
            switch (userRole)
            {
                // Any Role value not listed below shows as Unspecified.
                default:
                    return Resources.Unspecified;

                case Role.DeployAndReportOnly:
                    return Resources.RbaUserDeployAndReportOnly;

                case Role.FullUser:
                    return Resources.RbaUserFullUser;

                case Role.NoStore:
                    return Resources.RbaNotEnabled;

                case Role.ReportOnly:
                    return Resources.RbaUserReportOnly;

                case Role.ScanAndReportOnly:
                    return Resources.RbaUserScanAndReportOnly;

                case Role.NoAccess:
                    return Resources.RbaUserNoAccess;

                case Role.Administrator:
                    return Resources.RbaUserAdministrator;

                case Role.DeployPatchApplicationControlAndReportOnly:
                    return Resources.RbaUserPatchAndACDeploy;

                case Role.ApplicationControlReportOnly:
                    return Resources.RbaUserACReportOnly;

                case Role.ApplicationControlAndPatchReportOnly:
                    return Resources.RbaUserACAndPatchReportOnly;
            }
        }

        private static bool IsCurrentUserSystem()
        {
            // WindowsIdentity is disposable, which is why it is in a using block. IsSystem is true
            // only for the LocalSystem account.
            using (var currentIdentity = WindowsIdentity.GetCurrent())
            {
                return currentIdentity.IsSystem;
            }
        }
    }
}
