/*
 * On host startup, when the first host argument equals "upgrade" ignoring case, runs two upgrade
 * steps in order: migrating legacy credentials for the current user, then updating stored policy
 * versions through the policy repository. Each step runs on its own, so a failure in one is logged
 * and the next still runs. An exception that IsCritical flags is rethrown and ends startup.
 * Shutdown and disposal do nothing.
 */
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Host;
using MELRERO.Security;
using System;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Services.Administration
{
    /// <summary>
    /// Represents a component responsible for performing application tasks upon host startup.
    /// </summary>
    public sealed class StartupComponent : IHostedComponent
    {
        #region Private Constants

        private const string UpgradeArg = "upgrade";

        #endregion Private Constants





        #region \"IHostedComponent\" Implementation

        public void Dispose()
        {
        }

        /// <summary>
        /// Asynchronously shuts down the service component.
        /// </summary>
        /// <param name="timeout">Amount of time to wait for shutdown to succeed</param>
        /// <returns>Task representing the asynchronous operation</returns>
        public Task ShutdownAsync(TimeSpan timeout)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Asynchronously initializes the service component.
        /// </summary>
        /// <param name="host"></param>
        /// <param name="cancellationToken"></param>
        /// <returns>Task representing the asynchronous operation</returns>
        public async Task<ComponentState> StartAsync(IHost host, CancellationToken cancellationToken)
        {
            Core.Argument.NotNull(host, nameof(host));

            // A host with no HostEnvironment service gives null here, and an empty argument array
            // is treated the same way, so both skip the upgrade.
            var arguments = host.GetService<HostEnvironment>()?.GetArguments();
            if (arguments != null && arguments.Length > 0)
            {
                // Only index 0 is checked: "UPGRADE" as the first argument matches, but "upgrade"
                // in second place is ignored.
                if (string.Equals(arguments[0], UpgradeArg, StringComparison.OrdinalIgnoreCase))
                {
                    Trace.Out().Information("Performing upgrade tasks.");

                    try
                    {
                        await Security.Legacy.Migrator.MigrateCredentialsForCurrentUserAsync(cancellationToken).ConfigureAwait(false);
                    }
                    catch (Exception ex)
                    {
                        if (ex.IsCritical())
                        {
                            throw;
                        }

                        Trace.Out().Error(ex, "Failed to migrate credentials.");
                    }

                    // This step is reached even after a non-critical credential migration failure.
                    try
                    {
                        var count = await Data.RepositoryFactory.Current
                            .CreateInstance<Data.Protect.Policies.IPolicyRepository>()
                            .UpdateVersionAsync(cancellationToken)
                            .ConfigureAwait(false);
                        // The count is whatever UpdateVersionAsync returns, logged as the number
                        // of policies updated.
                        Trace.Out().Information("Updated the versions of {0} policy(ies).", count);
                    }
                    catch (Exception ex)
                    {
                        if (ex.IsCritical())
                        {
                            throw;
                        }

                        Trace.Out().Error(ex, "Failed to update policy versions.");
                    }
                }
            }

            // This is also reached after non-critical upgrade failures, so they never block
            // startup.
            return ComponentState.Running;
        }

        #endregion \"IHostedComponent\" Implementation
    }
}
