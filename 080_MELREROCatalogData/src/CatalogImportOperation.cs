/*
 * Loads the Windows, Red Hat and CentOS patch catalogs into the database one after another while
 * holding a machine-wide lock, so only one import runs at a time across processes. Callers either
 * let ImportAsync build each catalog from its data file or pass catalogs already built. Both
 * routes wrap them as CandidateCatalogImport values and meet in ImportInternalAsync. That method
 * reads the definition ages once and hands them, with each candidate's build callback and version,
 * to the Windows or Linux importer.
 */
using System;
using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.Data.Configuration;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.CatalogData.Properties;
using MELRERO.CustomPatch.Data;
using MELRERO.Data.CatalogData.Patch;
using MELRERO.BusinessObjects;
using System.Xml;
using System.IO;

namespace MELRERO.CatalogData
{
    public sealed class CatalogImportOperation
    {
        /// <summary>
        /// The Global prefix makes this named semaphore visible across all sessions on the machine,
        /// so separate processes share one lock.
        /// </summary>
        private const string CatalogImportLockId = @"Global\{B22CA031-0FC6-473f-8770-4F499301796D}";
        private readonly CatalogDataFileImporter _catalogUpdater;
        private readonly LinuxCatalogDataFileImporter _nixCatalogUpdater;

        public CatalogImportOperation(bool forceUpdate)
        {
            _catalogUpdater = new CatalogDataFileImporter(DatabaseConfiguration.ConnectionString, forceUpdate);
            _nixCatalogUpdater = new LinuxCatalogDataFileImporter(DatabaseConfiguration.ConnectionString, forceUpdate);
        }

        /// <summary>
        /// Builds the Windows catalog from the protected data file, then merges in custom patch
        /// entries read through a wrapper over that same catalog; entries are added only when at
        /// least one is read. Each of the four caught exception types is rethrown as a
        /// CatalogDataException naming the Windows data path, so those failures never reach the
        /// return as a null model.
        /// </summary>
        public static async Task<WindowsPatchCatalog> BuildWindowsPatchCatalogAsync()
        {
            WindowsPatchCatalog model = null;
            try
            {
                model = await WindowsPatchCatalogExtensions
                    .CreateAsync(ProtectCatalog.WindowsPatchDataPath, MELRERO.Licensing.Protect.Licensing.IsIavaEnabled)
                    .ConfigureAwait(false);

                var wrapper = new WindowsPatchCatalogModelWrapper(model);

                try
                {
                    var entries = CustomPatchFileReader
                        .ReadAllCustomPatchEntries(STEnvironment.CustomPatchConfigFilePath, wrapper);

                    if (entries.Length != 0)
                    {
                        CustomPatchFileReader.AddCustomPatchesToCatalogData(model, entries);
                    }
                }
                catch (FileNotFoundException)
                {
                    // The missing custom patch file is caught here, inside the outer handlers, so
                    // it is reported with the missing-definition-file message rather than as a
                    // parse error.
                    throw new CatalogDataException(Resources.MissingCustomPatchDefinitionFile);
                }
            }
            catch (XmlException ex)
            {
                ThrowDocumentParseException(ex, ProtectCatalog.WindowsPatchDataPath);
            }
            catch (IOException ex)
            {
                ThrowDocumentParseException(ex, ProtectCatalog.WindowsPatchDataPath);
            }
            catch (UriFormatException ex)
            {
                ThrowDocumentParseException(ex, ProtectCatalog.WindowsPatchDataPath);
            }
            catch (InvalidOperationException ex)
            {
                ThrowDocumentParseException(ex, ProtectCatalog.WindowsPatchDataPath);
            }

            return model;
        }

        /// <summary>
        /// Only builds the import candidates; each catalog's build delegate is handed on rather
        /// than run here, while the versions are read now from the catalog file descriptors.
        /// </summary>
        public Task ImportAsync(CancellationToken cancellationToken, IProgress<CatalogImportEventArgs> progress)
        {
            var winPatchModel = new CandidateCatalogImport<WindowsPatchCatalog>(
                BuildWindowsPatchCatalogAsync,
                ProtectCatalog.WindowsPatchCatalogFile.Version);

            var centOsPatchModel = new CandidateCatalogImport<DistributionPatchCatalog>(
                CatalogDataModelBuilder.BuildCentOSPatchCatalogAsync,
                ProtectCatalog.CentOSPatchDataFile.Version);

            var redHatPatchModel = new CandidateCatalogImport<DistributionPatchCatalog>(
                CatalogDataModelBuilder.BuildRedHatPatchCatalogAsync,
                ProtectCatalog.RedHatPatchDataFile.Version);

            return ImportInternalAsync(winPatchModel, centOsPatchModel, redHatPatchModel, cancellationToken, progress);
        }

        public Task ImportAsync(
            WindowsPatchCatalog winModelForImport,
            DistributionPatchCatalog centOsModelForImport,
            DistributionPatchCatalog redHatModelForImport,
            CancellationToken cancellationToken,
            IProgress<CatalogImportEventArgs> progress)
        {
            // Wraps catalogs already built so both ImportAsync overloads share the same internal
            // path.
            var winPatchModel = CreateImportModel.Create(winModelForImport);
            var centOsPatchModel = CreateImportModel.Create(centOsModelForImport);
            var redHatPatchModel = CreateImportModel.Create(redHatModelForImport);

            return ImportInternalAsync(winPatchModel, centOsPatchModel, redHatPatchModel, cancellationToken, progress);
        }

        private async Task ImportInternalAsync(
            CandidateCatalogImport<WindowsPatchCatalog> winModel,
            CandidateCatalogImport<DistributionPatchCatalog> centOsModel,
            CandidateCatalogImport<DistributionPatchCatalog> redHatModel,
            CancellationToken cancellationToken,
            IProgress<CatalogImportEventArgs> progress)
        {
            using (Trace.Out().Operation("ImportInternalAsync"))
            {
                // Grants full control to the World SID so processes under any account can open and
                // wait on the same semaphore.
                var semaphoreSecurity = new SemaphoreSecurity();
                var rule = new SemaphoreAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                    SemaphoreRights.FullControl, AccessControlType.Allow);
                semaphoreSecurity.AddAccessRule(rule);

                // A count of 1 out of 1 makes the semaphore a cross-process exclusive lock. Unlike
                // a Mutex, a Semaphore can be released from a thread other than the one that
                // waited, which matters because the awaits below may resume elsewhere.
                using (Semaphore importLock = new Semaphore(
                    initialCount: 1,
                    maximumCount: 1,
                    name: CatalogImportLockId,
                    createdNew: out bool createdNew,
                    semaphoreSecurity: semaphoreSecurity))
                {
                    try
                    {
                        // Tries the lock without blocking first. If another import holds it, the
                        // method yields so the caller's synchronous part returns, then blocks with
                        // no timeout until the lock is released.
                        if (!importLock.WaitOne(TimeSpan.Zero))
                        {
                            await Task.Yield();
                            importLock.WaitOne(-1);
                        }

                        var dbRepository = new Data.CatalogData.Patch.DbCatalogUpdateRepository(DatabaseConfiguration.ConnectionString);
                        // Definition ages are read once and shared by all three imports.
                        DefinitionAge definitionAge = await dbRepository.FindDefinitionAgesAsync(cancellationToken).ConfigureAwait(false);

                        // Catalogs are imported in a fixed order, Windows, then Red Hat, then
                        // CentOS, skipping any null candidate; an exception from one import stops
                        // the later ones.
                        if (winModel != null)
                        {
                            await _catalogUpdater
                                .ImportAsync(
                                    winModel.CreateCatalogAsync,
                                    winModel.Version,
                                    definitionAge,
                                    cancellationToken,
                                    progress)
                                .ConfigureAwait(false);
                        }

                        if (redHatModel != null)
                        {
                            await _nixCatalogUpdater
                                .ImportAsync(
                                    redHatModel.CreateCatalogAsync,
                                    definitionAge,
                                    CatalogType.RedHat,
                                    redHatModel.Version,
                                    cancellationToken,
                                    progress)
                                .ConfigureAwait(false);
                        }

                        if (centOsModel != null)
                        {
                            await _nixCatalogUpdater
                                .ImportAsync(
                                    centOsModel.CreateCatalogAsync,
                                    definitionAge,
                                    CatalogType.CentOS,
                                    centOsModel.Version,
                                    cancellationToken,
                                    progress)
                                .ConfigureAwait(false);
                        }
                    }
                    finally
                    {
                        // Releases the slot whether the imports succeed or throw, letting the next
                        // waiting import proceed.
                        importLock.Release();
                    }
                }
            }
        }

        /// <summary>
        /// Always throws. The message is formatted with the current culture from a resource string
        /// taking a newline and the file path, and the original exception is kept as the inner
        /// exception.
        /// </summary>
        private static void ThrowDocumentParseException(Exception ex, string filePath)
        {
            throw new CatalogDataException(
                string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    Resources.DocumentParseErrorMessage_2,
                    Environment.NewLine, filePath), ex);
        }
    }
}
