namespace MELRERO.UI.Controllers.CalmeRios
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using MELRERO.BusinessObjects;
    using MELRERO.Core;
    using MELRERO.Data;
    using MELRERO.Data.Protect;
    using MELRERO.Data.Protect.PowerShell;
    using MELRERO.Engines.PowerShell;
    using MELRERO.UI.Controllers.Properties;
    using ScriptExecutionTypes = MELRERO.Data.Protect.PowerShell.ScriptExecutionTypes;

    #endregion

    /// <summary>
    ///     Provides methods for managing IT scripts.
    /// </summary>
    public static class CalmeRioController
    {
        #region Constants and Fields

        /// <summary>
        ///     Name of the global functions script.
        /// </summary>
        private const string GlobalFunctionScriptName = "MELRERO-GlobalFunctions";

        /// <summary>
        ///     The UID of the Global Functions script.
        /// </summary>
        private static readonly Guid _globalFunctionsGuid = new Guid("5ebb3089-c37c-4304-82d0-ba5c279733b0");

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     Adds the given machine to the trusted hosts list.
        /// </summary>
        /// <param name="machineName">
        ///     The machine to add.
        /// </param>
        /// <exception cref="ArgumentException">
        ///     The <paramref name="machineName" /> is <c>null</c>, or consists only of whitespace characters.
        /// </exception>
        public static void AddMachineToTrustedHosts(string machineName)
        {
            // Any argument checks and the decision whether the host is already listed sit inside
            // TrustedHosts; this method only forwards the name.
            TrustedHosts.AddIfRequired(machineName);
        }

        /// <summary>
        ///     Determines if at least one console only script is approved to be used.
        /// </summary>
        /// <returns>
        ///     <c>true</c> at least one console only script is approved; otherwise, <c>false</c>.
        /// </returns>
        public static async Task<bool> AtLeastOneConsoleOnlyScriptIsApprovedAsync()
        {
            // The full filtered, sorted list is built only to test its count, so the cost is the
            // same as listing the scripts.
            var approvedScripts = await FindAllConsoleOnlyApprovedAsync(CancellationToken.None).ConfigureAwait(false);
            return approvedScripts.Count > 0;
        }

        /// <summary>
        ///     Determines if at least one script is approved to be used.
        /// </summary>
        /// <returns>
        ///     <c>true</c> at least one script is approved; otherwise, <c>false</c>.
        /// </returns>
        public static async Task<bool> AtLeastOneScriptIsApprovedAsync()
        {
            var approvedScripts = await FindAllApprovedAsync(CancellationToken.None).ConfigureAwait(false);
            return approvedScripts.Count > 0;
        }

        /// <summary>
        ///     Deletes the given scripts and their templates.
        /// </summary>
        /// <param name="scripts">
        ///     The scripts to delete.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     The <paramref name="scripts" /> is <c>null</c>.
        /// </exception>
        public static async Task DeleteWithTemplatesAsync(IReadOnlyCollection<CalmeRioItem> scripts)
        {
            // The null check runs before the empty check, so a null collection throws while an
            // empty one returns without touching the repository.
            Argument.NotNull(scripts, "scripts");

            if (scripts.IsEmpty())
            {
                return;
            }

            // One repository instance serves every removal, and the removals run one after another
            // and are awaited in order.
            var powerShellScriptRepository = RepositoryFactory.Current.CreateInstance<IPowerShellScriptRepository>();

            foreach (var script in scripts)
            {
                // Each removal is awaited before the next starts; if one throws, the scripts after
                // it stay in place and the ones before it stay removed. Templates are not removed
                // here, so any removal of templates with their script happens inside the
                // repository.
                await powerShellScriptRepository.RemoveAsync(script.PowerShellScript, CancellationToken.None)
                                                .ConfigureAwait(false);
            }
        }

        /// <summary>
        ///     Gets all of the approved scripts that the user can run.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The token to use when canceling the operation.
        /// </param>
        /// <returns>
        ///     A <see cref="Task" /> that can be used to track the progress of the asynchronous operation.
        /// </returns>
        public static Task<IReadOnlyList<CalmeRioItem>> FindAllApprovedAsync(CancellationToken cancellationToken = default)
        {
            // The query runs through ThreadingExtensions.RunOnDefaultAsync, so callers on the UI
            // thread do not run the repository work on their own context.
            return ThreadingExtensions.RunOnDefaultAsync(() => FindAllApprovedInternalAsync(cancellationToken));
        }

        /// <summary>
        ///     Finds all of the scripts except the global functions script.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The token to use when canceling the operation.
        /// </param>
        /// <returns>
        ///     A <see cref="Task{TResult}" /> containing the scripts.
        /// </returns>
        public static Task<IReadOnlyList<CalmeRioItem>> FindAllAsync(CancellationToken cancellationToken)
        {
            // Unlike the approved lists, this one does not apply IsAllowed or IsApproved; it only
            // drops the global functions script by name.
            return ThreadingExtensions.RunOnDefaultAsync(() => FindAllInternalAsync(cancellationToken));
        }

        /// <summary>
        ///     Gets all of the approved console only scripts.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The token to use when canceling the operation.
        /// </param>
        /// <returns>
        ///     A <see cref="Task" /> that can be used to track the progress of the asynchronous operation.
        /// </returns>
        public static Task<IReadOnlyList<CalmeRioItem>> FindAllConsoleOnlyApprovedAsync(CancellationToken cancellationToken)
        {
            // Console-only here means the Local flag is set, as decided by IsConsoleOnly.
            return ThreadingExtensions.RunOnDefaultAsync(() => FindAllConsoleOnlyApprovedInternalAsync(cancellationToken));
        }

        /// <summary>
        ///     Gets all of the approved targetable scripts.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The token to use when canceling the operation.
        /// </param>
        /// <returns>
        ///     A <see cref="Task" /> that can be used to track the progress of the asynchronous operation.
        /// </returns>
        public static Task<IReadOnlyList<CalmeRioItem>> FindAllTargetOnlyApprovedAsync(CancellationToken cancellationToken)
        {
            // Target-only is the complement of console-only among approved, allowed scripts, so a
            // script that has both Local and other flags lands only in the console list.
            return ThreadingExtensions.RunOnDefaultAsync(() => FindAllTargetOnlyApprovedInternalAsync(cancellationToken));
        }

        /// <summary>
        ///     Find the unique Script by ID
        /// </summary>
        /// <param name="uid">
        ///     ID to find
        /// </param>
        /// <param name="cancellationToken">
        ///     The token to use when canceling the operation.
        /// </param>
        /// <returns>
        ///     A <see cref="Task" /> that can be used to track the progress of the asynchronous operation.
        /// </returns>
        public static Task<CalmeRioItem> FindAsync(Guid uid, CancellationToken cancellationToken)
        {
            // This lookup may return the global functions script, which FindInternalAsync admits
            // by its UID even though IsAllowed rejects it.
            return ThreadingExtensions.RunOnDefaultAsync(() => FindInternalAsync(uid, cancellationToken));
        }

        /// <summary>
        ///     Determines the if the specified script is allowed.
        /// </summary>
        /// <param name="script">
        ///     The script to check.
        /// </param>
        /// <returns>
        ///     <c>true</c> if the script is allowed; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///     The <paramref name="script" /> is <c>null</c>.
        /// </exception>
        public static bool IsAllowed(PowerShellScript script)
        {
            Argument.NotNull(script, "script");
            // The only script IsAllowed rejects is the global functions script, matched by UID
            // rather than by name.
            return script.Uid != _globalFunctionsGuid;
        }

        /// <summary>
        ///     Determines if the specified script is only execeuted against the console machine.
        /// </summary>
        /// <param name="script">
        ///     The script to check.
        /// </param>
        /// <returns>
        ///     <c>true</c> if the script is only executed against the console; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///     The <paramref name="script" /> is <c>null</c>.
        /// </exception>
        public static bool IsConsoleOnly(PowerShellScript script)
        {
            Argument.NotNull(script, "script");

            // Delegates to the flag test, so a script counts as console-only whenever Local is
            // set, even if other flags are also set.
            return IsConsoleOnly(script.ExecutionTypes);
        }

        /// <summary>
        ///     Determines if the specified script is only execeuted against the console machine.
        /// </summary>
        /// <param name="type">
        ///     The execution type to check.
        /// </param>
        /// <returns>
        ///     <c>true</c> if the script is only executed against the console; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsConsoleOnly(ScriptExecutionTypes type)
        {
            // This is a flag test, not an equality test: for example, Local combined with Remote
            // still returns true.
            return (type & ScriptExecutionTypes.Local) == ScriptExecutionTypes.Local;
        }

        /// <summary>
        ///     Determines if the specified execution type runs the script remotely.
        /// </summary>
        /// <param name="type">
        ///     The execution type to check.
        /// </param>
        /// <returns>
        ///     <c>true</c> if the script is executed remotely; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsRemote(ScriptExecutionTypes type)
        {
            // This is also a flag test, so any value that includes the Remote bits returns true
            // whatever else is set.
            return (type & ScriptExecutionTypes.Remote) == ScriptExecutionTypes.Remote;
        }

        /// <summary>
        ///     Saves the given scripts with the changes made.
        /// </summary>
        /// <param name="scripts">
        ///     The scripts to save.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     The <paramref name="scripts" /> is <c>null</c>.
        /// </exception>
        public static async Task SaveAsync(IReadOnlyCollection<CalmeRioItem> scripts)
        {
            // The null and empty handling matches DeleteWithTemplatesAsync: null throws and an
            // empty collection is a no-op.
            Argument.NotNull(scripts, "scripts");

            if (scripts.IsEmpty())
            {
                return;
            }

            var powerShellScriptRepository = RepositoryFactory.Current.CreateInstance<IPowerShellScriptRepository>();
            foreach (var script in scripts)
            {
                // Updates are sequential and not transactional; a failure partway leaves the
                // earlier scripts saved and the later ones unsaved.
                await powerShellScriptRepository.UpdateAsync(script.PowerShellScript, CancellationToken.None)
                                                .ConfigureAwait(false);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the repository Ids of every allowed script whether or not it is approved.
        /// Template queries filter by membership in this set, so template access follows the
        /// license rather than approval.
        /// </summary>
        internal static async Task<HashSet<int>> FindAllLicensedScriptIdsAsync(CancellationToken cancellationToken)
        {
            var repo = RepositoryFactory.Current.CreateInstance<IPowerShellScriptRepository>();
            var scripts = await repo.FindAsync(cancellationToken).ConfigureAwait(false);

            // A HashSet gives constant-time Contains when many templates are checked against it.
            return new HashSet<int>(scripts.Where(IsAllowed).Select(s => s.Id));
        }

        internal static async Task<CalmeRioItem> FindAsync(int scriptId, CancellationToken cancellationToken)
        {
            var repo = RepositoryFactory.Current.CreateInstance<IPowerShellScriptRepository>();
            var script = await repo.FindAsync(scriptId, cancellationToken).ConfigureAwait(false);

            // A missing script returns null, while a script that exists but is not allowed throws,
            // so callers can tell "not found" from "not licensed".
            if (script == null)
            {
                return null;
            }

            if (IsAllowed(script))
            {
                return new CalmeRioItem(script);
            }

            // The message is formatted with the current culture and shows the numeric Id together
            // with the license level name.
            throw new UserViewableException(string.Format(
                                                System.Globalization.CultureInfo.CurrentCulture, 
                                                Resources.CalmeRioXNotAvailableWithThisLicense,
                                                scriptId,
                                                Resources.CalmeRiosLevelPro));
        }

        /// <summary>
        ///     Finds the global functions script body.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The token to use when canceling the operation.
        /// </param>
        /// <returns>
        ///     A <see cref="Task" /> that can be used to track the progress of the asynchronous operation where its result is the
        ///     body of the global functions script.
        /// </returns>
        internal static async Task<string> FindGlobalFunctionsAsync(CancellationToken cancellationToken)
        {
            // This goes through the Guid lookup, which is the one path that admits the global
            // functions script; FindAsync by int would throw for it.
            var script = await FindAsync(_globalFunctionsGuid, cancellationToken).ConfigureAwait(false);
            // There is no null check, so if the global functions script is missing from the store
            // this throws a NullReferenceException.
            return ScriptFile.GetScriptFromString(script.PowerShellScript.RawScript).Body;
        }

        internal static Task DecrementUsageCountAsync(Guid scriptUid, CancellationToken cancellationToken)
        {
            var repo = RepositoryFactory.Current.CreateInstance<IPowerShellScriptRepository>();
            return repo.DecrementUsageCountAsync(scriptUid, cancellationToken);
        }

        internal static Task IncrementUsageCountAsync(Guid scriptUid, CancellationToken cancellationToken)
        {
            var repo = RepositoryFactory.Current.CreateInstance<IPowerShellScriptRepository>();
            // The repository task is returned directly without awaiting it, so any exception
            // surfaces when the caller awaits.
            return repo.IncrementUsageCountAsync(scriptUid, cancellationToken);
        }

        /// <summary>
        ///     Finds the approved scripts.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The token to use when canceling the operation.
        /// </param>
        /// <returns>
        ///     <see cref="Task" /> containing the approved scripts.
        /// </returns>
        private static async Task<IReadOnlyList<CalmeRioItem>> FindAllApprovedInternalAsync(CancellationToken cancellationToken)
        {
            var scripts = await RepositoryFactory.Current.CreateInstance<IPowerShellScriptRepository>().FindAsync(cancellationToken).ConfigureAwait(false);

            // Names are ordered with LogicalStringComparer, so embedded numbers sort by value, for
            // example "Script 2" comes before "Script 10".
            return scripts.Where(p => IsAllowed(p) && p.IsApproved).Select(p => new CalmeRioItem(p)).OrderBy(item => item.Name, LogicalStringComparer.Default).ToArray();
        }

        /// <summary>
        ///     Gets all of the approved console only scripts.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The token to use when canceling the operation.
        /// </param>
        /// <returns>
        ///     A <see cref="Task" /> that can be used to track the progress of the asynchronous operation.
        /// </returns>
        private static async Task<IReadOnlyList<CalmeRioItem>> FindAllConsoleOnlyApprovedInternalAsync(CancellationToken cancellationToken)
        {
            var scripts = await RepositoryFactory.Current.CreateInstance<IPowerShellScriptRepository>().FindAsync(cancellationToken).ConfigureAwait(false);

            return scripts.Where(p => IsAllowed(p) && p.IsApproved && IsConsoleOnly(p)).Select(p => new CalmeRioItem(p)).OrderBy(item => item.Name, LogicalStringComparer.Default).ToArray();
        }

        /// <summary>
        ///     Gets all IT Scripts from the store.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The token to use when canceling the operation.
        /// </param>
        /// <returns>
        ///     A <see cref="Task" /> that can be used to track the progress of the asynchronous operation.
        /// </returns>
        private static async Task<IReadOnlyList<CalmeRioItem>> FindAllInternalAsync(CancellationToken cancellationToken)
        {
            var scripts = await RepositoryFactory.Current.CreateInstance<IPowerShellScriptRepository>().FindAsync(cancellationToken).ConfigureAwait(false);

            // The name is compared without regard to case, so a user script named
            // "melrero-globalfunctions" is hidden as well. This differs from IsAllowed, which
            // filters by UID.
            return scripts.Select(p => new CalmeRioItem(p)).Where(script => !string.Equals(script.Name, GlobalFunctionScriptName, StringComparison.OrdinalIgnoreCase)).OrderBy(item => item.Name, LogicalStringComparer.Default).ToArray();
        }

        /// <summary>
        ///     Gets all of the approved targetable scripts.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The token to use when canceling the operation.
        /// </param>
        /// <returns>
        ///     A <see cref="Task" /> that can be used to track the progress of the asynchronous operation.
        /// </returns>
        private static async Task<IReadOnlyList<CalmeRioItem>> FindAllTargetOnlyApprovedInternalAsync(CancellationToken cancellationToken)
        {
            var scripts = await RepositoryFactory.Current.CreateInstance<IPowerShellScriptRepository>().FindAsync(cancellationToken).ConfigureAwait(false);

            return scripts.Where(p => IsAllowed(p) && p.IsApproved && !IsConsoleOnly(p)).Select(p => new CalmeRioItem(p)).OrderBy(item => item.Name, LogicalStringComparer.Default).ToArray();
        }

        /// <summary>
        ///     Find the unique Script by Id
        /// </summary>
        /// <param name="cancellationToken">
        ///     The token to use when canceling the operation.
        /// </param>
        /// <param name="uid">
        ///     uid to use to find the script
        /// </param>
        /// <returns>
        ///     A <see cref="Task" /> that can be used to track the progress of the asynchronous operation.
        /// </returns>
        private static async Task<CalmeRioItem> FindInternalAsync(Guid uid, CancellationToken cancellationToken)
        {
            var repo = RepositoryFactory.Current.CreateInstance<IPowerShellScriptRepository>();
            var script = await repo.FindAsync(uid, cancellationToken).ConfigureAwait(false);

            if (script != null)
            {
                // The UID check is made explicitly because IsAllowed always rejects the global
                // functions script; without it, FindGlobalFunctionsAsync would throw.
                if (IsAllowed(script) || script.Uid == _globalFunctionsGuid)
                {
                    return new CalmeRioItem(script);
                }
            
                // This message shows the Guid, whereas the int overload shows the numeric Id.
                throw new UserViewableException(string.Format(
                                                    System.Globalization.CultureInfo.CurrentCulture, 
                                                    Resources.CalmeRioXNotAvailableWithThisLicense,
                                                    uid,
                                                    Resources.CalmeRiosLevelPro));
            }

            return null;
        }

        #endregion
    }
}
