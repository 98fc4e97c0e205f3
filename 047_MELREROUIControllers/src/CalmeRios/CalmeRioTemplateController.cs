namespace MELRERO.UI.Controllers.CalmeRios
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using MELRERO.BusinessObjects;
    using MELRERO.Core;
    using MELRERO.Data;
    using MELRERO.Data.Protect.PowerShell;
    using MELRERO.UI.Controllers.Properties;
    using MELRERO.UI.Controllers.Sorters;
    using Trace = MELRERO.UI.Controllers.Trace;

    /// <summary>
    ///     Provides methods for managing IT script templates.
    /// </summary>
    public static class CalmeRioTemplateController
    {
        #region Public Methods and Operators

        /// <summary>
        ///     Deletes the given IT script templates.
        /// </summary>
        /// <param name="templates">
        ///     The templates to delete.
        /// </param>
        public static void Delete(IList<CalmeRioTemplateDetails> templates)
        {
            // Null and empty input are both ignored without error, unlike the script controller,
            // which throws on null.
            if (templates == null || templates.Count == 0)
            {
                return;
            }

            var repo = RepositoryFactory.Current.CreateInstance<IPowerShellTemplateRepository>();
            foreach (var template in templates)
            {
                // Removal is synchronous and one template at a time; a failure stops the loop and
                // leaves the remaining templates in place.
                repo.Remove(template.Id);
            }
        }

        /// <summary>
        ///     Finds all of the approved console templates that the user can run.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The token to use when canceling the operation.
        /// </param>
        /// <returns>
        ///     A <see cref="Task" /> that can be used to track the progress of the asynchronous operation where its result is the console templates.
        /// </returns>
        public static async Task<IReadOnlyList<CalmeRioTemplateDetails>> FindAllConsoleTemplatesAsync(CancellationToken cancellationToken)
        {
            // Unlike CalmeRioController.IsConsoleOnly, this is an exact equality test, so a
            // template whose flags combine Local with others is excluded.
            return (await FindAllCalmeRioTemplatesAsync(cancellationToken).ConfigureAwait(false)).Where(t => t.ExecutionType == ScriptExecutionTypes.Local).ToArray();
        }

        /// <summary>
        ///     Gets all of the approved IT Script Templates.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The token to use when canceling the operation.
        /// </param>
        /// <returns>
        ///     A <see cref="Task" /> that can be used to track the progress of the asynchronous operation.
        /// </returns>
        public static Task<IReadOnlyList<CalmeRioTemplateDetails>> FindAllCalmeRioTemplatesAsync(CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => FindAllCalmeRioTemplatesInternalAsync(cancellationToken));
        }

        /// <summary>
        ///     Gets all of the IT Script Templates that are assigned to a certain script.
        /// </summary>
        /// <param name="scriptId">
        ///     The script to use.
        /// </param>
        /// <returns>
        ///     A <see cref="Task" /> that can be used to track the progress of the asynchronous operation.
        /// </returns>
        public static Task<IReadOnlyList<CalmeRioTemplateDetails>> FindAllCalmeRioTemplatesByScriptUidAsync(int scriptId)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => FindAllCalmeRioTemplatesByScriptUidInternalAsync(scriptId));
        }

        /// <summary>
        ///     Finds all of the approved targeted templates that the user can run.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The token to use when canceling the operation.
        /// </param>
        /// <returns>
        ///     A <see cref="Task" /> that can be used to track the progress of the asynchronous operation declaring the targetable templates component.
        /// </returns>
        public static async Task<IReadOnlyList<CalmeRioTemplateDetails>> FindAllTargetTemplatesAsync(CancellationToken cancellationToken)
        {
            // Only these three exact values pass; any other combination of flags is in neither the
            // console list nor the target list.
            return (await FindAllCalmeRioTemplatesAsync(cancellationToken).ConfigureAwait(false)).Where(t => t.ExecutionType == ScriptExecutionTypes.LocalTarget 
                                                                                                         || t.ExecutionType == ScriptExecutionTypes.Target 
                                                                                                         || t.ExecutionType == ScriptExecutionTypes.Remote).ToArray();
        }

        /// <summary>
        ///     Find the unique IT Script Templates by Id
        /// </summary>
        /// <param name="calmeRioTemplateId">
        ///     Id to find
        /// </param>
        /// <param name="cancellationToken">
        ///     The token to use when canceling the operation.
        /// </param>
        /// <returns>
        ///     A <see cref="Task" /> that can be used to track the progress of the asynchronous operation.
        /// </returns>
        public static Task<CalmeRioTemplateDetails> FindAsync(int calmeRioTemplateId, CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => FindInternalAsync(calmeRioTemplateId, cancellationToken));
        }

        #endregion

        #region Methods

        private static async Task<IReadOnlyList<CalmeRioTemplateDetails>> FindAllCalmeRioTemplatesByScriptUidInternalAsync(int scriptId)
        {
            var repo = RepositoryFactory.Current.CreateInstance<IPowerShellTemplateRepository>();
            // CancellationToken.None is passed because this public entry point accepts no token.
            var templates = await repo.FindByScriptIdAsync(scriptId, CancellationToken.None).ConfigureAwait(false);
            return await RestrictTemplatesByLicenseLevelAsync(templates).ConfigureAwait(false);
        }

        /// <summary>
        ///     Finds the IT Script templates allowed by the license.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The token to use when canceling the operation.
        /// </param>
        /// <returns>
        ///     <see cref="Task" /> containting the templates
        /// </returns>
        private static async Task<IReadOnlyList<CalmeRioTemplateDetails>> FindAllCalmeRioTemplatesInternalAsync(CancellationToken cancellationToken)
        {
            var repo = RepositoryFactory.Current.CreateInstance<IPowerShellTemplateRepository>();
            // When MyItemsOnly is set, only templates owned by the current user's SID are fetched;
            // otherwise null is passed and every owner's templates come back.
            var templates = await repo.FindAsync(Configuration.Protect.MyItemsOnly ? EnvironmentExtensions.GetUserSid() : null,
                                                 cancellationToken).ConfigureAwait(false);

            return await RestrictTemplatesByLicenseLevelAsync(templates).ConfigureAwait(false);
        }

        /// <summary>
        ///     Find the unique IT Script Templates by Id
        /// </summary>
        /// <param name="cancellationToken">
        ///     The token to use when canceling the operation.
        /// </param>
        /// <param name="calmeRioTemplateId">
        ///     Id to use to find the template
        /// </param>
        /// <returns>
        ///     A <see cref="Task" /> that can be used to track the progress of the asynchronous operation.
        /// </returns>
        private static async Task<CalmeRioTemplateDetails> FindInternalAsync(int calmeRioTemplateId, CancellationToken cancellationToken)
        {
            var repo = RepositoryFactory.Current.CreateInstance<IPowerShellTemplateRepository>();
            var template = await repo.FindAsync(calmeRioTemplateId, cancellationToken).ConfigureAwait(false);

            // A missing template is logged and returns null rather than throwing; an unlicensed
            // template throws instead.
            if (template == null)
            {
                Trace.Out().Error("No template with id: " + calmeRioTemplateId);
                return null;
            }

            // The whole licensed-Id set is loaded to check a single template, which costs a full
            // script query.
            var licensedScripts = await CalmeRioController.FindAllLicensedScriptIdsAsync(cancellationToken).ConfigureAwait(false);
            if (!licensedScripts.Contains(template.ScriptId))
            {
                throw new UserViewableException(string.Format(
                                                    System.Globalization.CultureInfo.CurrentCulture, 
                                                    Resources.CalmeRioTemplateXNotAvailableWithThisLicense,
                                                    template.Name,
                                                    Resources.CalmeRiosLevelPro));
            }

            return CalmeRioTemplateDetails.Bind(template);
        }

        private static async Task<IReadOnlyList<CalmeRioTemplateDetails>> RestrictTemplatesByLicenseLevelAsync(
            IEnumerable<PowerShellTemplate> templates)
        {
            // The license query cannot be cancelled even when the caller passed a token, because
            // CancellationToken.None is used here.
            var scripts = await CalmeRioController.FindAllLicensedScriptIdsAsync(CancellationToken.None).ConfigureAwait(false);

            var allowed = scripts;
            // Templates whose script is not allowed are dropped silently, unlike
            // FindInternalAsync, which throws for them.
            return CalmeRioTemplateDetails.Bind(templates.Where(t => allowed.Contains(t.ScriptId))).SortEntities();
        }

        #endregion
    }
}
