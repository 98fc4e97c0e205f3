/*
 * Imports a Linux distribution patch catalog into the database only when the database's stored
 * version for that distribution is older than the supplied file version, or when evaluation is
 * forced. ImportAsync first reports a parsing message. The private helper then checks the stored
 * version and, if an update is due, builds the model through the caller's factory and hands it to
 * LinuxPatchCatalogImportAdapter, which writes it and reports progress. When the check skips the
 * update, a Done notification with NoUpdate closes the run instead.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.CatalogData.Patch;
using MELRERO.Data.CatalogData.Properties;

namespace MELRERO.Data.CatalogData
{
    public sealed class LinuxCatalogDataFileImporter
    {
        public static string CentOS => _centOS;
        public static string RedHat => _redHat;
        public static string RedHatAbbreviated => _redHatAbbreviated;

        public async Task ImportAsync(Func<Task<DistributionPatchCatalog>> createModelAsync, DefinitionAge definitionAge,
            CatalogType catalogType, Version currentVersion, CancellationToken cancellationToken,
            IProgress<CatalogImportEventArgs> progress)
        {
            Argument.NotNull(createModelAsync, "createModelAsync");
            Argument.NotNull(definitionAge, "definitionAge");

            progress?.Report(new CatalogImportEventArgs(catalogType, NotificationType.Information, string.Format(CultureInfo.CurrentCulture, Resources.ParsingPatchCatalog_1, CreateImportModel.ToResource(catalogType))));
            var importAdapter = new LinuxPatchCatalogImportAdapter(progress);
            // A false result means the database was not touched, so no completion report has been
            // sent yet.
            bool importStatus = await ExecuteCatalogImportAsync(createModelAsync, definitionAge, catalogType, currentVersion, importAdapter, cancellationToken).ConfigureAwait(false);
            if (!importStatus)
            {
                progress?.Report(new CatalogImportEventArgs(catalogType, NotificationType.Done, Resources.DbDoesNotRequireUpdate, ImportResult.NoUpdate));
            }
        }
        
        public LinuxCatalogDataFileImporter(string connectionString, bool forceEvaluation)
        {
            Argument.NotNullOrEmpty(connectionString, "connectionString");
            _alwaysUpdateDb = forceEvaluation;
            _connectionString = connectionString;
        }

        private const string _centOS = "CentOS";
        private const string _redHat = "Red Hat";
        private const string _redHatAbbreviated = "RHEL";
        /// <summary>
        /// Allows the user to specify that the db needs to always be updated with the new catalog.
        /// </summary>
        private readonly bool _alwaysUpdateDb;
        private readonly string _connectionString;

        /// <summary>
        /// Compares the version stored in the database for the given distribution with the file's
        /// version. True means the database is already current, for example stored 2.5 against a
        /// file of 2.4 or 2.5. Catalog types other than CentOS and RedHat give false, so they
        /// always go on to import.
        /// </summary>
        private static bool CheckXmlVersion(CatalogType catalogType, Version currentFileVersion, CatalogVersion importedVersion)
        {
            switch (catalogType)
            {
                case CatalogType.CentOS:
                    return importedVersion.CentOSXmlVersion >= currentFileVersion;
                case CatalogType.RedHat:
                    return importedVersion.RedHatXmlVersion >= currentFileVersion;
                default:
                    return false;
            }
        }

        private async Task<bool> ExecuteCatalogImportAsync(Func<Task<DistributionPatchCatalog>> createModelAsync,
            DefinitionAge definitionAge, CatalogType catalogType, Version currentFileVersion,
            LinuxPatchCatalogImportAdapter importAdapter, CancellationToken cancellationToken)
        {
            var dbRepo = new Patch.DbCatalogUpdateRepository(_connectionString);
            var version = await dbRepo.FindCatalogVersionAsync(cancellationToken).ConfigureAwait(false);
            if (!_alwaysUpdateDb && CheckXmlVersion(catalogType, currentFileVersion, version))
            {
                return false;
            }

            // The factory runs only after the version check, so a skipped import never parses the
            // catalog. Unlike the database calls, the factory receives no cancellation token.
            var model = await createModelAsync().ConfigureAwait(false);

            await importAdapter.PersistModelAsync(_connectionString, model, definitionAge, cancellationToken).ConfigureAwait(false);
            return true;
        }

    }
}
