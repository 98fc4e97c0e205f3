using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Patch;
using MELRERO.Data.CatalogData.Properties;

namespace MELRERO.Data.CatalogData
{
    /// <summary>
    ///     Used to import data from the vulnerability catalog into the Vulnerability Database Model (VDM).
    /// </summary>
    public sealed class CatalogDataFileImporter
    {
        /// <summary>
        /// When true, the version comparison is bypassed and the catalog is persisted even when the
        /// database already holds the same or a newer version.
        /// </summary>
        private readonly bool _alwaysUpdateDb;
        private readonly string _connectionString;

        /// <summary>
        /// Creates a new instance of <see cref="CatalogDataFileImporter"/>
        /// </summary>
        /// <param name="connectionString">Connection string used to connect to the database</param>
        /// <param name="forceEvaluation">
        /// Force the catalog data importer to update the database regardless
        /// of the version of the database and the CAB being applied.
        /// </param>
        public CatalogDataFileImporter(string connectionString, bool forceEvaluation)
        {
            Argument.NotNullOrEmpty(connectionString, nameof(connectionString));

            _alwaysUpdateDb = forceEvaluation;
            _connectionString = connectionString;
        }

        /// <summary>
        /// Import Windows data from the given catalog document slice.
        /// Creates the database if it doesn't already exist and adds tables if needed.
        /// </summary>
        public async Task ImportAsync(
            Func<Task<WindowsPatchCatalog>> createModelAsync,
            Version currentVersion,
            DefinitionAge definitionAge,
            CancellationToken cancellationToken,
            IProgress<CatalogImportEventArgs> progress)
        {
            Argument.NotNull(createModelAsync, nameof(createModelAsync));
            Argument.NotNull(definitionAge, nameof(definitionAge));

            progress?.Report(new CatalogImportEventArgs(
                CatalogType.Windows,
                NotificationType.Information,
                string.Format(CultureInfo.CurrentCulture, Resources.ParsingPatchCatalog_1, Resources.Windows)));

            var importAdapter = new WindowsPatchCatalogImportAdapter(progress);
            // ExecuteCatalogImportAsync returns false only when the version check skipped the
            // import, and that is the only case that reports NoUpdate here.
            bool didUpdate = await ExecuteCatalogImportAsync(
                createModelAsync,
                currentVersion,
                importAdapter,
                definitionAge,
                cancellationToken).ConfigureAwait(false);

            if (!didUpdate)
            {
                progress?.Report(new CatalogImportEventArgs(
                    CatalogType.Windows,
                    NotificationType.Done,
                    Resources.DbDoesNotRequireUpdate,
                    ImportResult.NoUpdate));
            }
        }

        private async Task<bool> ExecuteCatalogImportAsync(
            Func<Task<WindowsPatchCatalog>> createModelAsync,
            Version currentFileVersion,
            WindowsPatchCatalogImportAdapter importAdapter,
            DefinitionAge definitionAge,
            CancellationToken cancellationToken)
        {
            var repository = new DbCatalogUpdateRepository(_connectionString);
            // The stored version is read before the model is built, so an up-to-date database
            // never triggers catalog creation.
            CatalogVersion currentDbVersion = await repository.FindCatalogVersionAsync(cancellationToken).ConfigureAwait(false);
            // A file version equal to the stored one counts as current; with a stored 1.5 and a
            // file of 1.5 nothing is imported unless the force flag is set.
            if (!_alwaysUpdateDb && (currentDbVersion.WindowsXmlVersion >= currentFileVersion))
            {
                return false;
            }

            // The model is created only after the version check passes, so the creation delegate
            // runs at most once per call.
            WindowsPatchCatalog model = await createModelAsync().ConfigureAwait(false);
            await importAdapter.PersistModelAsync(_connectionString, model, definitionAge, cancellationToken).ConfigureAwait(false);
            return true;
        }
    }
}
