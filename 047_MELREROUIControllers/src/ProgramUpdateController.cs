using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.AutoUpdate;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;

namespace MELRERO.UI.Controllers
{
    /// <summary>
    /// Controls updates for the Calvavex Protect Console.
    /// </summary>
    public static class ProgramUpdateController
    {
        /// <summary>
        /// Checks whether there is an update available for the Calvavex Protect Console asynchronously.
        /// </summary>
        /// <param name="currentVersion">The version of the current program.</param>
        /// <returns>Update information.</returns>
        public static Task<AutoUpdateResult> CheckForUpdateAsync(Version currentVersion)
        {
            // Runs the check on the default scheduler, so the caller's context is not used.
            return ThreadingExtensions.RunOnDefaultAsync(() => CheckForUpdateInternalAsync(currentVersion));
        }

        private static async Task<AutoUpdateResult> CheckForUpdateInternalAsync(Version currentVersion)
        {
            try
            {
                return await AutoUpdateClient.CheckForUpdateAsync(STEnvironment.AutoUpdateUri, currentVersion, CancellationToken.None).ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                // Critical exceptions are rethrown; all others are traced and give a null result,
                // so callers must handle null meaning no update information.
                if (exception.IsCritical())
                {
                    throw;
                }

                Trace.Out().Error(exception);
            }

            return null;
        }
    }
}
