namespace MELRERO.CatalogData
{
    using BusinessObjects;
    using BusinessObjects.FileDownload;
    using Core;
    using Data.CatalogData;
    using Data.CatalogData.AssetInventory;
    using Data.CatalogData.Nix;
    using Engines.Crypto;
    using CustomPatch.Data;
    using Microsoft.Win32;
    using Properties;
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Utility that coordinates the creation of the PatchMetaData model.
    /// </summary>
    public static class CatalogDataModelBuilder
    {
        /// <summary>
        /// Constructs the model in memory from several different sources.
        /// </summary>
        public static AssetInventoryData BuildAssetInventoryModel()
        {
            // The metadata object is passed to the inventory so both can be filled separately
            // below and still be returned together.
            var inventoryMetadata = new AssetCatalogMetadata();
            var inventory = new AssetInventoryData(inventoryMetadata);

            try
            {
                string metadataPath = ProtectCatalog.AssetInventoryMetadataPath;
                string dataFile = ProtectCatalog.AssetInventoryPath;

                // A null or empty path skips that source and leaves the part empty rather than
                // failing.
                if (!string.IsNullOrEmpty(metadataPath))
                {
                    // Construct asset inventory metadata in memory.
                    BuildCatalogDataModelFromDisk(inventoryMetadata, metadataPath);
                }

                if (!string.IsNullOrEmpty(dataFile))
                {
                    // Construct asset inventory definitions in memory.
                    BuildCatalogDataModelFromDisk(inventory, dataFile);
                }
            }
            catch (FileNotFoundException fnfe)
            {
                Trace.Out().Error(fnfe);
                // A missing file is the only failure shown to the user; it is logged first, then
                // rethrown with the file message in the text.
                throw new UserViewableException(string.Format(CultureInfo.CurrentCulture, Resources.AssetCatalogFailedToLoad_1, fnfe.Message), true);
            }
            catch (CatalogDataException cde)
            {
                // Corrupt content is only logged, so the caller gets the inventory with whatever
                // was parsed before the failure.
                Trace.Out().Error(cde);
            }

            return inventory;
        }

        /// <summary>
        /// Constructs the CentOS patch catalog.
        /// </summary>
        /// <remarks>
        /// Note that an Exception will occur if the constructed model is null, hence the method cannot return null.
        /// </remarks>
        /// <returns>An async task that represents the operation.  The task is complete when a CentOS patch catalog has been loaded.</returns>
        public static Task<DistributionPatchCatalog> BuildCentOSPatchCatalogAsync()
        {
            return BuildNixPatchCatalogAsync(Distribution.CentOS, LinuxCatalogDataFileImporter.CentOS, ProtectCatalog.CentOSPatchDataPath);
        }

        /// <summary>
        /// Constructs the Red Hat patch catalog.
        /// </summary>
        /// <remarks>
        /// Note that an Exception will occur if the constructed model is null, hence the method cannot return null.
        /// </remarks>
        /// <returns>An async task that represents the operation.  The task is complete when a Red Hat patch catalog has been loaded.</returns>
        public static Task<DistributionPatchCatalog> BuildRedHatPatchCatalogAsync()
        {
            return BuildNixPatchCatalogAsync(Distribution.RedHat, LinuxCatalogDataFileImporter.RedHatAbbreviated, ProtectCatalog.RedHatPatchDataPath);
        }

        /// <summary>
        /// Constructs the Windows patch catalog on a separate thread from the UI thread.
        /// </summary>
        /// <remarks>
        /// Note that an Exception will occur if the constructed model is null, hence the method cannot return null.
        /// </remarks>
        /// <returns>An async task that represents the operation.  The task is complete when a Windows patch catalog has been loaded.</returns>
        public static async Task<WindowsPatchCatalog> BuildWindowsPatchCatalogAsync()
        {
            // ConfigureAwait(false) keeps the continuation off the UI context, so a caller
            // blocking on the result does not deadlock.
            return await CatalogImportOperation.BuildWindowsPatchCatalogAsync().ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Constructs the Bulletin KB Model.
        /// </summary>
        /// <returns>
        /// A task object that represents the value of the Bulletin KB Model.
        /// </returns>
        internal static async Task<BulletinKBModel> BuildBulletinKbModelAsync()
        {
            try
            {
                // A null argument and no cancellation token are passed, so the lookup cannot be
                // cancelled from here.
                return BulletinKBModel.CreateBulletinKbModel(await CatalogDataController.FindWindowsPatchCatalogAsync(null, CancellationToken.None).ConfigureAwait(continueOnCapturedContext: false));
            }
            catch (FileNotFoundException fnfe)
            {
                Trace.Out().Error(fnfe);
                throw new UserViewableException(string.Format(CultureInfo.CurrentCulture, Resources.BulletinKbModelFailedToLoad_1, fnfe.Message), true);
            }
            catch (CatalogDataException cde)
            {
                // After a corrupt catalog is logged, control falls through to return null, so
                // callers must handle a null model.
                Trace.Out().Error(cde);
            }

            return null;
        }

        private static void BuildCatalogDataModelFromDisk(this IParsableFile catalogDataModel, string filePath)
        {
            try
            {

                // The decode stream is disposed even when parsing throws, so the file handle is
                // not held after a failure.
                using (Stream documentStream = EncodedFile.GetDecodeStream(filePath))
                {
                    catalogDataModel.Parse(documentStream);
                }
            }
            catch (Win32Exception e)
            {
                // Win32 errors while decoding are logged and swallowed, leaving the model partly
                // filled or empty with no exception.
                Trace.Out().Error(e, filePath);
            }
            catch (UriFormatException e)
            {
                // A malformed URI in the document is wrapped as CatalogDataException, which the
                // public builders log and swallow.
                throw new CatalogDataException(string.Format(CultureInfo.CurrentCulture, Resources.DocumentParseErrorMessage_2, Environment.NewLine, filePath), e);
            }
        }

        /// <exception cref="CatalogDataException"><paramref name="nixPatchDataCatalogPath"/> identifies a file whose content is corrupted.</exception>
        /// <exception cref="UserViewableException"><paramref name="nixPatchDataCatalogPath"/> identifies a file that is not locatable.</exception>
        private static async Task<DistributionPatchCatalog> BuildNixPatchCatalogAsync(Distribution distribution, string contentNameAbbreviated, string nixPatchDataCatalogPath)
        {
            // This stays null if the parser throws CatalogDataException, so despite the remarks
            // the caller can receive null.
            DistributionPatchCatalog model = null;

            try
            {
                model = await DistributionPatchCatalogParser.CreateAsync(distribution, contentNameAbbreviated, nixPatchDataCatalogPath).ConfigureAwait(continueOnCapturedContext: false);
            }
            catch (FileNotFoundException fnfe)
            {
                Trace.Out().Error(fnfe);
                // The distribution name goes into the message so the user knows which Linux
                // catalog file is missing.
                throw new UserViewableException(string.Format(CultureInfo.CurrentCulture, Resources.CatalogFailedToLoad_2, distribution, fnfe.Message), true);
            }
            catch (CatalogDataException cde)
            {
                Trace.Out().Error(cde);
            }

            return model;
        }
    }
}
