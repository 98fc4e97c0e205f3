using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers.Configuration;

namespace MELRERO.Protect.Forms.Options
{
    /// <summary>
    /// PROTECT-29488 - Encapsulates concerns related to cloud enrollment. The add console wizard, management forms, and settings screen provide separate UIs that interact with cloud
    /// enrollment. This class provides shared testable functionality.
    /// </summary>
    internal sealed class CloudEnrollmentPresenter
    {
        private IReadOnlyList<CloudConsoleItem> _currentlyEnrolledConsoles;

        /// <summary>
        /// The data references can be out-of-date because the cloud enrollment status of a console can be modified in different locations without immediately refreshing other locations.
        /// This method handles the data reload caching behavior.
        /// </summary>
        internal async Task<IReadOnlyList<CloudConsoleItem>> FindRegisteredConsolesAsync(MELRERO.Core.Security.Credential credential, bool forceReload, CancellationToken cancellationToken)
        {
            // The cached list is replaced only on a forced reload or when nothing is cached yet,
            // so a list fetched before another screen changed enrollment is returned until
            // forceReload is passed.
            if (forceReload || _currentlyEnrolledConsoles == null)
            {
                var result = await new CloudEnrollmentController(credential).FindRegisteredConsolesAsync(cancellationToken).ConfigureAwait(false);
                _currentlyEnrolledConsoles = result;
            }

            return _currentlyEnrolledConsoles;
        }

        /// <summary>
        /// Returns (state, true) only when the cloud list and the remote-sync setting agree; on any
        /// disagreement it returns (false, false), so callers must check haveValidData before
        /// trusting the state.
        /// </summary>
        internal async Task<(bool cloudEnrollmentState, bool haveValidData)> IsConsoleListedAsRegisteredAsync(MELRERO.Core.Security.Credential credential, ConsoleIdentity consoleIdentity, bool forceReload, CancellationToken cancellationToken)
        {
            // Both lookups are started before either is awaited so they run concurrently; reading
            // Result afterwards cannot block because WhenAll has already completed both.
            var cloudRegisteredConsolesTask = FindRegisteredConsolesAsync(credential, forceReload, cancellationToken);
            var remoteSyncSettingEnabledTask = EnvironmentSettingsController.IsRemoteSyncEnrolledAsync();

            await Task.WhenAll(cloudRegisteredConsolesTask, remoteSyncSettingEnabledTask).ConfigureAwait(false);

            var enabledBasedOnApiOnly = remoteSyncSettingEnabledTask.Result;
            // A console counts as listed when any cached item's ConsoleId equals the identity's
            // Uid; an empty list means not listed.
            var enabledBasedOnBothApiAndConsoleAppConfigProperty = cloudRegisteredConsolesTask.Result.FirstOrDefault(consoleItem => consoleItem.ConsoleId == consoleIdentity.Uid) != null;

            if (enabledBasedOnBothApiAndConsoleAppConfigProperty != enabledBasedOnApiOnly)
            {
                return (false, false);
            }

            return (enabledBasedOnBothApiAndConsoleAppConfigProperty, true);
        }

        internal static Task<EnvelopedCmsUserCredential> LoadCredentialAsync(CancellationToken cancellationToken)
        {
            return CloudEnrollmentController.LoadCredentialAsync(cancellationToken);
        }

        internal Task RegisterAsync(MELRERO.Core.Security.Credential credential, CancellationToken cancellationToken)
        {
            // The cache is cleared before the request starts, so the next lookup refetches even if
            // registration fails.
            _currentlyEnrolledConsoles = null;
            return new CloudEnrollmentController(credential).RegisterAsync(cancellationToken);
        }

        internal Task<bool> UnregisterAsync(MELRERO.Core.Security.Credential credential, string machineName, Guid consoleId, CancellationToken cancellationToken)
        {
            // Cleared for the same reason as in RegisterAsync.
            _currentlyEnrolledConsoles = null;
            return new CloudEnrollmentController(credential).UnregisterAsync(machineName, consoleId, cancellationToken);
        }
    }
}
