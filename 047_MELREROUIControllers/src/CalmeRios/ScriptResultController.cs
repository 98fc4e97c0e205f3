/*
 * Loads PowerShell run records and flattens them into display rows, and removes a run together
 * with its local result folder. Each load is handed to ThreadingExtensions.RunOnDefaultAsync. It
 * fetches either every run or the runs since a cutoff converted to UTC, builds the console-name
 * lookup once per call, and expands each run into one run row followed by one row per result.
 * Deletion removes the repository record first and then the directory, logging the listed
 * file-system errors instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Data;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.PowerShell;
using MELRERO.Engines.PowerShell;
using MELRERO.UI.Controllers.Configuration;
using Trace = MELRERO.BusinessObjects.Trace;

namespace MELRERO.UI.Controllers.CalmeRios
{
    public static class ScriptResultController
    {
        public static async Task DeleteRunAsync(int scanId, string localResultPath, CancellationToken cancellationToken)
        {
            var repository = RepositoryFactory.Current.CreateInstance<IPowerShellRunRepository>();
            // The record is removed before the folder. If RemoveAsync throws or is cancelled,
            // TryDelete is never reached and the folder stays.
            await repository.RemoveAsync(scanId, cancellationToken).ConfigureAwait(false);
            TryDelete(localResultPath);
        }

        public static Task<IReadOnlyList<PowerShellResultItem>> FindAllScriptRunsAsync()
        {
            return ThreadingExtensions.RunOnDefaultAsync(FindAllScriptRunsInternalAsync);
        }

        public static Task<IReadOnlyList<PowerShellResultItem>> FindAllScriptRunsSinceAsync(DateTime cutoff)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => FindAllScriptRunsSinceInternalAsync(cutoff));
        }

        private static IList<PowerShellResultItem> ExpandResults(PowerShellRunResult run, string consoleName)
        {
            // The run row comes first and its result rows follow, so a run with three results
            // yields four rows.
            var result = new List<PowerShellResultItem> { PowerShellResultItem.CreateRunItem(run, consoleName)};
            result.AddRange(run.Results.Select(p => PowerShellResultItem.CreateResultItem(run, p, consoleName)));
            
            return result;
        }

        private static async Task<IReadOnlyList<PowerShellResultItem>> FindAllScriptRunsInternalAsync()
        {
            // This passes null where the since variant passes a cutoff, and no cancellation token
            // is used.
            var runs = await RepositoryFactory.Current.CreateInstance<IPowerShellRunRepository>().FindAsync(null, CancellationToken.None).ConfigureAwait(false);
            return await MapAsync(runs).ConfigureAwait(false);
        }

        private static async Task<IReadOnlyList<PowerShellResultItem>> FindAllScriptRunsSinceInternalAsync(DateTime cutoff)
        {
            // ToUniversalTime treats a Local or Unspecified cutoff as local time and shifts it to
            // UTC before the query.
            var runs = await RepositoryFactory.Current.CreateInstance<IPowerShellRunRepository>().FindAsync(cutoff.ToUniversalTime(), CancellationToken.None).ConfigureAwait(false);
            return await MapAsync(runs).ConfigureAwait(false);
        }
        private static async Task<IReadOnlyList<PowerShellResultItem>> MapAsync(IEnumerable<PowerShellRunResult> runs)
        {
            // Console identities are fetched once per call and keyed by Id; ToDictionary throws if
            // two identities share an Id.
            var consoleIdentities = (await ConsoleController.SelectConsoleIdentitiesAsync(CancellationToken.None).ConfigureAwait(false)).ToDictionary(p => p.Id);
            var result = new List<PowerShellResultItem>();
            foreach (var run in runs)
            {
                // A run whose console Id is not in the lookup still gets its rows, with an empty
                // console name.
                var consoleName = string.Empty;
                ConsoleIdentity console;
                if (consoleIdentities.TryGetValue(run.ConsoleId, out console))
                {
                    consoleName = console.Name;
                }
                result.AddRange(ExpandResults(run, consoleName));
            }

            return result;
        }

        private static void TryDelete(string pathToDelete)
        {
            // The delete is recursive. Each listed exception is logged and swallowed, and a
            // missing directory logs only its path. Any other exception type still propagates to
            // the caller.
            try { Directory.Delete(pathToDelete, true); }
            catch (PathTooLongException ex) { Trace.Out().Error(ex); }
            catch (DirectoryNotFoundException) { Trace.Out().Error("Directory not found: {0}", pathToDelete); }
            catch (ArgumentException ex) { Trace.Out().Error(ex); }
            catch (UnauthorizedAccessException ex) { Trace.Out().Error(ex); }
            catch (IOException ex) { Trace.Out().Error(ex); }
        }
    }
}
