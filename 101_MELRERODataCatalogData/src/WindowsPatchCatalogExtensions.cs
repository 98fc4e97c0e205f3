namespace MELRERO.Data.CatalogData
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using MELRERO.Core;
    using MELRERO.Core.Collections.Generic;
    using MELRERO.Data.CatalogData.Assessment;
    using MELRERO.Data.CatalogData.PatchPackaging;
    using MELRERO.Data.CatalogData.Properties;
    using MELRERO.Engines.Catalog;


    /// <summary>
    /// Provides extension methods to the <see cref="WindowsPatchCatalog"/> class.
    /// </summary>
    public static class WindowsPatchCatalogExtensions
    {
        /// <summary>
        /// Opens the catalog CAB package, deserializes the contents, and creates a new catalog with the
        /// result.
        /// </summary>
        /// <param name="windowsPatchDataCatalogPath">
        /// Path to the windowsPatchData catalog cab file.
        /// </param>
        /// <param name="loadIavaData">
        /// Flag indicating whether IAVA data should be loaded.
        /// </param>
        /// <exception cref="ArgumentException">
        /// If <paramref name="windowsPatchDataCatalogPath"/> is <see langword="null"/> or empty.
        /// </exception>
        /// <exception cref="FileNotFoundException">
        /// If the catalog file could not be found or accessed.
        /// </exception>
        /// <exception cref="InvalidCabException">
        /// If the catalog file is not a valid CAB archive.
        /// </exception>
        /// <exception cref="ContainerValidationException">
        /// If the catalog file is not a valid catalog.
        /// </exception>
        /// <returns>
        /// A new catalog instance.
        /// </returns>
        public static async Task<WindowsPatchCatalog> CreateAsync(
            string windowsPatchDataCatalogPath, bool loadIavaData)
        {
            Argument.NotNullOrEmpty(windowsPatchDataCatalogPath, nameof(windowsPatchDataCatalogPath));

            // Start some heavy-hitting tasks asynchronously before unpacking the catalog to see if we can
            // reduce our overall creation time, since these don't depend on our unpacking the catalog
            // contents here.
            Task<(string, string)> urlResourcesTask = WindowsPatchCatalogReader.ParseUrlResourcesAsync(
                windowsPatchDataCatalogPath);
            Task<CvePatchCatalog> findCveData = WindowsPatchCatalogReader.ParseCveInformationAsync(
                windowsPatchDataCatalogPath);
            Task<ProductPatchCatalog> findProductPatchData = WindowsPatchCatalogReader.ParseProductPatchDataAsync(
                windowsPatchDataCatalogPath);
            Task<RegistryPatchCatalog> findRegistryPatchData = WindowsPatchCatalogReader.ParseRegistryPatchDataAsync(
                windowsPatchDataCatalogPath);
            Task<Dictionary<int, System.Guid>> findReplacementPatchInformation =
                WindowsPatchCatalogReader.ParseReplacementPatchesAsync(windowsPatchDataCatalogPath);
            Task<List<PatchType>> findPatchTypes = WindowsPatchCatalogReader.ParsePatchTypesAsync(
                windowsPatchDataCatalogPath);
            Task<List<Severity>> findSeverities = WindowsPatchCatalogReader.ParseSeveritiesAsync(
                windowsPatchDataCatalogPath);
            Task<IavaModel> findIava = WindowsPatchCatalogReader.ParseIavaAsync(
                loadIavaData, windowsPatchDataCatalogPath);
            
            // Awaited before unpacking because the bulletin parse below needs the second URL
            // resource, and the catalog constructor needs the first.
            var urlResources = await urlResourcesTask.ConfigureAwait(false);

            DeploymentPatchCatalog deploymentPatchData;
            FilePatchCatalog filePatchData;
            BulletinPatchCatalog bulletinPatchData;

            // Unpack the catalog container, deserialize everything and cache all relevant resources.
            // Temporary versioned container accessor disposed of after parsing, as all data is cached onto
            // structures declared above.
            System.Version version;
            // The container is disposed at the end of this block, so every parse that reads from
            // it must finish inside it; the parsed catalogs keep what they need after disposal.
            using (var container = VersionedContainerAccessor.Create(windowsPatchDataCatalogPath))
            {
                version = container.Version;
                Trace.Verbose($"Package version: {version}.");

                // File data is parsed first because the bulletin parse takes it as input.
                filePatchData = FilePatchCatalog.Parse(container);
                bulletinPatchData = BulletinPatchCatalog.Parse(
                    container, filePatchData, urlResources.Item2);

                // Deployment data depends on the bulletin parse through its patches by UID, so
                // this call must stay after it.
                deploymentPatchData = DeploymentPatchCatalog.Parse(
                    container,
                    bulletinPatchData.PatchesByUid,
                    WindowsPatchCatalogReader.ParseVendorCertificatePolicy(container),
                    windowsPatchDataCatalogPath);
            }

            // Only these five tasks are awaited here. The patch type and severity tasks are not in
            // this list, so reading their Result below can block the calling thread until they
            // finish. A fault in any awaited task is rethrown here, before the catalog is built.
            await Task.WhenAll(new Task[]
            {
                findReplacementPatchInformation,
                findIava,
                findCveData,
                findProductPatchData,
                findRegistryPatchData
            }).ConfigureAwait(false);

            // The awaited tasks have already completed, so their Result values do not block. The
            // first URL resource goes to the catalog itself, and the second went only to the
            // bulletin parse.
            return new WindowsPatchCatalog(
                Resources.Windows, version, findCveData.Result, findIava.Result, deploymentPatchData,
                bulletinPatchData, filePatchData, findRegistryPatchData.Result, findProductPatchData.Result,
                findPatchTypes.Result, findSeverities.Result, findReplacementPatchInformation.Result,
                urlResources.Item1);
        }

        /// <summary>
        /// Gets a list of all the patches caught by the application of a given
        /// <paramref name="product"/>/<paramref name="spName"/> combination.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <param name="product">
        /// The <see cref="ProductWithServicePacks"/> instance containing the <paramref name="spName"/> for
        /// which to query.
        /// </param>
        /// <param name="spName">
        /// The service pack name that targets the <paramref name="product"/>.
        /// </param>
        /// <returns>
        /// A non-null list of <see cref="PatchMetadata"/> that are caught by the given
        /// <paramref name="product"/>/<paramref name="spName"/> combination. This list may be empty.
        /// </returns>
        public static IList<PatchMetadata> FindAllAssociatedPatches(
            this WindowsPatchCatalog model, ProductWithServicePacks product, string spName)
        {
            Argument.NotNull(model, nameof(model));
            Argument.NotNull(product, nameof(product));

            // This list is new on every call, so callers may change it without touching the
            // catalog.
            var result = new List<PatchMetadata>();

            // Service pack names match without regard to case, and the first match wins. A null or
            // unknown spName matches nothing, so the result is an empty list, never null.
            var associatedSp = product.ServicePacks.FirstOrDefault(
                sp => string.Equals(sp.Name, spName, System.StringComparison.OrdinalIgnoreCase));
            if (associatedSp != null)
            {
                // Only the patch is kept from each applicable entry, so the bulletin pairing is
                // lost.
                result.AddRange(model.FindApplicablePatches(product.Uid, associatedSp.Uid)
                    .Select(applicable => applicable.Patch));
            }

            return result;

        }
        
        /// <summary>
        /// Gets a list of all the patches contained in this instance that are associated with all products,
        /// as well as all custom patches.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <param name="products">
        /// The products for which to query.
        /// </param>
        /// <returns>
        /// A non-null hash set of <see cref="PatchMetadata"/> that are caught by the given products. This set
        /// may be empty.
        /// </returns>
        public static ISet<PatchMetadata> FindAllAssociatedPatches(
            this WindowsPatchCatalog model, ISet<ProductWithServicePacks> products)
        {
            Argument.NotNull(model, nameof(model));
            Argument.NotNull(products, nameof(products));

            // The set removes duplicates, so a patch reached through several products or service
            // packs appears once. Equality here is the default equality of PatchMetadata.
            var result = new HashSet<PatchMetadata>();

            foreach (ProductWithServicePacks product in products)
            {
                foreach (ServicePackEntity sp in product.ServicePacks)
                {
                    // Every service pack of every product is queried, not only the installed one.
                    // Pairs with no entry add nothing.
                    result.UnionWith(model.FindPatches(product.Uid, sp.Uid));
                }
            }

            // Custom patches are added whether or not any product matched, so an empty products
            // set still returns every custom patch.
            result.UnionWith(model.Patches.Where(p => p.IsCustom));
            return result;

        }
        
        /// <summary>
        /// Finds the all operating systems that are detectable from this catalog.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <returns>
        /// A read-only list of <see cref="ProductWithServicePacks"/> instances in this catalog that
        /// <see cref="IProductWithServicePacks.IsOperatingSystem"/>.
        /// </returns>
        public static IReadOnlyList<ProductWithServicePacks> FindAllOperatingSystems(
            this WindowsPatchCatalog model)
        {
            Argument.NotNull(model, nameof(model));

            // This list is drawn only from detectable products, so a product known to the catalog
            // but not detectable is never returned.
            return model.ProductPatchData.DetectableProductsWithServicePacksById.Values
                .Where(product => product.IsOperatingSystem)
                .AsReadOnlyList();
        }
        
        /// <summary>
        /// Finds the patches to deploy for the given product and service pack.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <param name="productId">
        /// The ID of the product.
        /// </param>
        /// <param name="servicePackId">
        /// The ID of the service pack.
        /// </param>
        /// <returns>
        /// A read-only list of <see cref="ApplicablePatch"/> instances for the given product ID and service
        /// pack ID. This function returns an empty list if nothing is applicable.
        /// </returns>
        public static IReadOnlyList<ApplicablePatch> FindApplicablePatches(
            this WindowsPatchCatalog model, System.Guid productId, System.Guid servicePackId)
        {
            Argument.NotNull(model, nameof(model));

            // A missing product and service pack pair is not an error; it falls through to the
            // empty array.
            if (model.BulletinPatchData.AffectedProducts.TryGetValue(
                new AffectedProductKey(productId, servicePackId), out var patches))
            {
                // Each call creates new ApplicablePatch wrappers that pair each patch with its own
                // Bulletin.
                return patches.Select(
                    patch => new ApplicablePatch(patch.Bulletin, patch)).AsReadOnlyList();
            }

            // A shared empty array is returned instead of null, so callers can enumerate without a
            // null check.
            return System.Array.Empty<ApplicablePatch>();
        }
        
        /// <summary>
        /// Finds the latest revision date for a bulletin by its ID.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <param name="bulletinId">
        /// The ID of the bulletin in question.
        /// </param>
        /// <returns>
        /// The revision date in UTC if found, <see langword="null"/> otherwise.
        /// </returns>
        public static System.DateTime? FindBulletinRevisionDate(this WindowsPatchCatalog model, string bulletinId)
        {
            Argument.NotNull(model, nameof(model));
            Argument.NotNullOrEmpty(bulletinId, nameof(bulletinId));

            // If no bulletin is found, this returns null instead of throwing. An empty id is
            // rejected above, unlike in FindBulletinUrl.
            return model.FindBulletin(bulletinId)?.Revised;
        }
        
        /// <summary>
        /// Finds the URL of a bulletin.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <param name="bulletinId">
        /// The ID of the bulletin in question.
        /// </param>
        /// <returns>
        /// The URL of the bulletin <paramref name="bulletinId"/>, or <see langword="null"/> if not found.
        /// </returns>
        public static System.Uri FindBulletinUrl(this WindowsPatchCatalog model, string bulletinId)
        {
            Argument.NotNull(model, nameof(model));

            // The bulletin id is not validated here, so any bulletinId value goes straight to
            // FindBulletin.
            var bulletin = model.FindBulletin(bulletinId);
            // A missing bulletin passes null to UriPool.Select together with an absolute kind.
            return UriPool.Select(bulletin?.BulletinUrl, System.UriKind.Absolute);
        }
        
        /// <summary>
        /// Gets a specific culture information by the culture name.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <param name="cultureName">
        /// Name of the culture to retrieve.
        /// </param>
        /// <returns>
        /// The <see cref="ContentCultureInfo"/> instance indicated by the <paramref name="cultureName"/>, or
        /// <see langword="null"/> if no such instance is found in the catalog.
        /// </returns>
        public static ContentCultureInfo FindContentCultureInfo(
            this WindowsPatchCatalog model, string cultureName)
        {
            Argument.NotNull(model, nameof(model));

            // A null name, an empty name, or the all-languages name (in any case) maps to the
            // shared AllLanguages instance without searching the catalog.
            if (string.IsNullOrEmpty(cultureName)
                || string.Equals(
                    cultureName, ContentCultureInfo.AllLanguages.Name, System.StringComparison.OrdinalIgnoreCase))
            {
                return ContentCultureInfo.AllLanguages;
            }

            // This is a linear scan over the dictionary keys. Names compare without case, so when
            // two keys differ only by case, the dictionary's enumeration order decides which one
            // is returned.
            return model.DeploymentPatchData.CultureInfoToCalvavexLanguages.Keys.FirstOrDefault(
                ci => string.Equals(ci.Name, cultureName, System.StringComparison.OrdinalIgnoreCase));
        }
        
        /// <summary>
        /// Gets a specific culture information by the region ID.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <param name="regionId">
        /// ID of the region for which to query.
        /// </param>
        /// <returns>
        /// The <see cref="ContentCultureInfo"/> instance indicated by the <paramref name="regionId"/>, or
        /// <see langword="null"/> if no such instance is found in the catalog.
        /// </returns>
        public static ContentCultureInfo FindContentCultureInfo(this WindowsPatchCatalog model, int regionId)
        {
            Argument.NotNull(model, nameof(model));

            // Zero and negative ids mean "all languages", just as an empty name does in the string
            // overload.
            if (regionId <= 0)
            {
                return ContentCultureInfo.AllLanguages;
            }

            // If several cultures share a region id, the first key in dictionary order is
            // returned.
            return model.DeploymentPatchData.CultureInfoToCalvavexLanguages.Keys.FirstOrDefault(
                ci => ci.RegionId == regionId);
        }
        
        /// <summary>
        /// Selects a list of read-only product family information instances by ID.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <param name="ids">
        /// A read-only collection of family IDs.
        /// </param>
        /// <returns>
        /// A read-only list of <see cref="Family"/> instances for all defined <paramref name="ids"/>, in
        /// order they were made available.
        /// </returns>
        public static IReadOnlyList<Family> FindFamilies(this WindowsPatchCatalog model, IReadOnlyCollection<int> ids)
        {
            Argument.NotNull(model, nameof(model));
            Argument.NotNull(ids, nameof(ids));

            // The dictionary is rebuilt from the vendor hierarchy on every call. The cost is
            // proportional to all families, not to the number of ids.
            var dict = model.SelectFamiliesById();
            // Unknown ids are skipped silently, and the input order is kept. A duplicated id
            // yields the same Family twice.
            return ids.Where(dict.ContainsKey).Select(id => dict[id]).AsReadOnlyList();
        }
        
        /// <summary>
        /// Selects a list of all read-only product family information instances in this catalog.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <returns>
        /// A read-only list of all <see cref="Family"/> instances in this model.
        /// </returns>
        public static IReadOnlyList<Family> FindFamilies(this WindowsPatchCatalog model)
        {
            Argument.NotNull(model, nameof(model));

            // The order follows the dictionary's enumeration, so it is not guaranteed to match
            // catalog order.
            return model.SelectFamiliesById().Values.AsReadOnlyList();
        }
        
        /// <summary>
        /// Gets the maximum file discrepancy test ID value.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <returns>
        /// Max file test ID.
        /// </returns>
        public static int FindMaxFileTestId(this WindowsPatchCatalog model)
        {
            Argument.NotNull(model, nameof(model));

            // With no file tests this returns 1, not 0, so an empty catalog and a catalog whose
            // largest id is 1 give the same result.
            return model.FilePatchData.FilesById.Keys.Count == 0
                ? 1 : model.FilePatchData.FilesById.Keys.Max();
        }
        
        /// <summary>
        /// Gets the maximum file test location ID value.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <returns>
        /// The max file test location ID.
        /// </returns>
        public static int FindMaxFileTestLocationId(this WindowsPatchCatalog model)
        {
            Argument.NotNull(model, nameof(model));

            // This uses the same rule as the file test ids: an empty map gives 1.
            return (model.FilePatchData.FileLocationsById.Keys.Count == 0
                ? 1 : model.FilePatchData.FileLocationsById.Keys.Max());
        }
        
        /// <summary>
        /// Gets the max registry location ID.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <returns>
        /// The max registry location ID.
        /// </returns>
        public static int FindMaxRegistryLocationId(this WindowsPatchCatalog model)
        {
            Argument.NotNull(model, nameof(model));

            // Checking the count on Values and taking the max on Keys is equivalent, because both
            // views have the same size.
            return (model.RegistryPatchData.RegistryLocations.Values.Count == 0
                ? 1 : model.RegistryPatchData.RegistryLocations.Keys.Max());
        }
        
        /// <summary>
        /// Gets the maximum registry test ID value.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <returns>
        /// The max registry discrepancy test ID.
        /// </returns>
        public static int FindMaxRegistryTestId(this WindowsPatchCatalog model)
        {
            Argument.NotNull(model, nameof(model));

            // An empty map gives 1, so a caller cannot tell it apart from a largest id of 1.
            return (model.RegistryPatchData.RegistryDetailsByTestId.Values.Count == 0
                ? 1 : model.RegistryPatchData.RegistryDetailsByTestId.Keys.Max());
        }
        
        /// <summary>
        /// Gets all applicable patches for a given product and service pack.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <param name="productId">
        /// The ID of the product in question.
        /// </param>
        /// <param name="servicePackId">
        /// The ID of the service pack associated with the <paramref name="productId"/>.
        /// </param>
        /// <returns>
        /// A non-null list of <see cref="PatchMetadata"/> instances that may be deployed for the
        /// <paramref name="productId"/>/<paramref name="servicePackId"/> combination. This list may be empty.
        /// </returns>
        public static IReadOnlyCollection<PatchMetadata> FindPatches(
            this WindowsPatchCatalog model, System.Guid productId, System.Guid servicePackId)
        {
            Argument.NotNull(model, nameof(model));

            // The returned collection is the catalog's own stored collection, not a copy, whenever
            // the key is found.
            return model.BulletinPatchData.AffectedProducts.TryGetValue(
                new AffectedProductKey(productId, servicePackId), out var patches)
                    ? patches
                    : System.Array.Empty<PatchMetadata>();
        }

        /// <summary>
        /// Finds all related patches for the given CVE id.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <param name="cveId">
        /// Either "Common Vulnerabilities and Exposures" or "Candidates" ID for the associated patches, most
        /// commonly identified with a "CVE-*" or "CAN-*" prefix.
        /// </param>
        /// <exception cref="System.ArgumentException">
        /// If <paramref name="cveId"/> is <see langword="null"/> or empty.
        /// </exception>
        /// <returns>
        /// The non-null list of <see cref="PatchMetadata.Uid"/> values for all patches related to the given
        /// CVE. This list will be empty if no associated patches are found, or the given
        /// <paramref name="cveId"/> is invalid.
        /// </returns>
        public static IReadOnlyCollection<System.Guid> FindPatchIdsByCve(
            this WindowsPatchCatalog model, string cveId)
        {
            Argument.NotNull(model, nameof(model));
            Argument.NotNullOrEmpty(cveId, nameof(cveId));

            // The lookup uses the dictionary's own comparer, so whether case matters for "CVE-"
            // versus "cve-" depends on how PatchIdsByCve was built.
            if (model.CveData.PatchIdsByCve.TryGetValue(cveId, out var patchIds))
            {
                return patchIds.AsReadOnlyCollection();
            }
            else
            {
                // An unknown CVE is logged and yields an empty collection. Only a null or empty id
                // throws.
                Trace.Warning($"CVE not found with ID {cveId}.");
            }

            return System.Array.Empty<System.Guid>();
        }
        
        /// <summary>
        /// Finds the patch information for the given patch.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <param name="patchUid">
        /// The UID of the patch.
        /// </param>
        /// <returns>
        /// The patch information, or <see langword="null"/> if no patch is associated with the
        /// <paramref name="patchUid"/>.
        /// </returns>
        public static PatchInformation FindPatchInformation(
            this WindowsPatchCatalog model, System.Guid patchUid)
        {
            Argument.NotNull(model, nameof(model));

            var patch = model.FindPatch(patchUid);
            if (patch == null)
            {
                Trace.Warning($"PatchMetadata not found with ID {patchUid}.");
                return null;
            }

            PatchMetadata replacement = null;
            // A ReplacedById of zero or less means the patch has no replacement. A positive id is
            // first mapped to a patch UID through ReplacementPatches.
            if (patch.ReplacedById > 0 && model.ReplacementPatches.TryGetValue(
                patch.ReplacedById, out var replacementPatchUid))
            {
                replacement = model.FindPatch(replacementPatchUid);
                // A dangling replacement reference is only traced. The patch information is still
                // returned, with a null replacement.
                if (replacement == null)
                {
                    Trace.Verbose(
                        $"Patch ID {replacementPatchUid} is not defined but referenced as a replacement patch");
                }
            }

            return new PatchInformation(patch, replacement, model);
        }
        
        /// <summary>
        /// Searches this catalog for any defined product whose
        /// <see cref="IProductWithServicePacks.ProductName"/> matches <paramref name="fullProductName"/>,
        /// disregarding the case of the elements in the name.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <param name="fullProductName">
        /// The full string name of the product for which to search.
        /// </param>
        /// <exception cref="System.ArgumentException">
        /// If <paramref name="fullProductName"/> is <see langword="null"/> or empty.
        /// </exception>
        /// <returns>
        /// The <see cref="ProductWithServicePacks"/> instance defined in this model with
        /// <see cref="IProductWithServicePacks.ProductName"/> equal to <paramref name="fullProductName"/>,
        /// or <see langword="null"/> if no such product is found.
        /// </returns>
        public static ProductWithServicePacks FindProduct(this WindowsPatchCatalog model, string fullProductName)
        {
            Argument.NotNull(model, nameof(model));
            Argument.NotNullOrEmpty(fullProductName, nameof(fullProductName));

            // This is a linear scan over detectable products only, comparing names without case.
            // The first match in dictionary order wins.
            return model.ProductPatchData.DetectableProductsWithServicePacksById.Values.FirstOrDefault(
                dp => string.Equals(dp.ProductName, fullProductName, System.StringComparison.OrdinalIgnoreCase));
        }
        
        /// <summary>
        /// Selects an individual product version from the hierarchy in this catalog.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <param name="versionId">
        /// Product version ID.
        /// </param>
        /// <exception cref="System.ArgumentException">
        /// If <paramref name="versionId"/> is not positive.
        /// </exception>
        /// <returns>
        /// A single product version that has <see cref="ProductVersion.Id"/> equal to
        /// <paramref name="versionId"/>, or <see langword="null"/> if no version is found with the given ID.
        /// </returns>
        public static ProductVersion FindProductVersion(this WindowsPatchCatalog model, int versionId)
        {
            Argument.NotNull(model, nameof(model));
            // Non-positive ids throw here, so the array overload below throws on any non-positive
            // id in its input instead of skipping it.
            Argument.Positive(versionId, nameof(versionId));

            // This walks every vendor, family and version, so one lookup costs time proportional
            // to all versions. The first version with a matching id is returned.
            foreach (var vendor in model.ProductPatchData.ProductVendorHierarchies.Values)
            {
                foreach (var fam in vendor.Families)
                {
                    foreach (var version in fam.Versions)
                    {
                        if (version.Id == versionId)
                        {
                            return version;
                        }
                    }
                }
            }

            return null;
        }
        
        /// <summary>
        /// Finds the <see cref="ProductVersion"/> instances in this catalog that exist for the corresponding
        /// <paramref name="ids"/>.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <param name="ids">
        /// A read-only collection of product version IDs.
        /// </param>
        /// <exception cref="System.ArgumentException">
        /// If <paramref name="ids"/> includes at least one value that is not positive.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// If <paramref name="ids"/> is <see langword="null"/>.
        /// </exception>
        /// <returns>
        /// The representative product versions in the hierarchy, or an empty array if none are found.
        /// </returns>
        public static ProductVersion[] FindProductVersion(
            this WindowsPatchCatalog model, IReadOnlyCollection<int> ids)
        {
            Argument.NotNull(model, nameof(model));
            Argument.NotNull(ids, nameof(ids));

            // Ids that are not found are dropped, while duplicate ids repeat their version.
            // Because each id is a full hierarchy walk, SelectProductVersionById is cheaper for
            // many ids.
            return ids.Select(model.FindProductVersion).Where(prod => prod != null).ToArray();
        }

        /// <summary>
        /// Finds the correlating <see cref="RegistryDetails"/> instances for a list of registry test IDs.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <param name="registryTestIds">
        /// Read-only collection of registry test IDs indicating some tests to perform on a registry key and
        /// value in the system.
        /// </param>
        /// <returns>
        /// A read-only list of <see cref="RegistryDetails"/>.
        /// </returns>
        public static IReadOnlyList<RegistryDetails> FindRegistryDetails(
            this WindowsPatchCatalog model, IReadOnlyCollection<int> registryTestIds)
        {
            Argument.NotNull(model, nameof(model));
            Argument.NotNull(registryTestIds, nameof(registryTestIds));

            var results = new List<RegistryDetails>(registryTestIds.Count);
            foreach (int id in registryTestIds)
            {
                // The indexer throws KeyNotFoundException for an unknown test id or an unknown
                // location id; there is no skipping here as in FindFamilies.
                RegistryDetails value = model.RegistryPatchData.RegistryDetailsByTestId[id];
                // If RegistryDetails is a class, this assignment writes Path into the catalog's
                // stored instance, so every later caller sees the same value.
                value.Path = model.RegistryPatchData.RegistryLocations[value.LocationId];
                results.Add(value);
            }

            return results;
        }
        
        /// <summary>
        /// Finds the registry location for a given ID.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <param name="locationId">
        /// The registry location ID to query.
        /// </param>
        /// <returns>
        /// The path correlating to the <paramref name="locationId"/>, or an empty string if not found.
        /// </returns>
        public static string FindRegistryLocation(this WindowsPatchCatalog model, int locationId)
        {
            Argument.NotNull(model, nameof(model));

            // A missing location gives an empty string, not null.
            return model.RegistryPatchData.RegistryLocations.TryGetValue(locationId, out var result)
                ? result
                : string.Empty;
        }
        
        /// <summary>
        /// Finds a vendor by its ID.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <param name="vendorId">
        /// The ID of the vendor to find.
        /// </param>
        /// <exception cref="System.ArgumentException">
        /// If <paramref name="vendorId"/> is less than 0.
        /// </exception>
        /// <returns>
        /// The read-only product vendor hierarchy instance, if found; otherwise <see langword="null"/>.
        /// </returns>
        public static ProductVendorHierarchy FindVendor(this WindowsPatchCatalog model, int vendorId)
        {
            Argument.NotNull(model, nameof(model));
            // Zero is accepted here, unlike in FindProductVersion, where the id must be positive.
            Argument.Nonnegative(vendorId, nameof(vendorId));

            return model.ProductPatchData.ProductVendorHierarchies.GetValueOrDefault(vendorId);
        }
        
        /// <summary>
        /// Finds the <see cref="ProductVendorHierarchy"/> instances in the catalog that correspond to the
        /// given IDs.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <param name="ids">
        /// A read-only collection of vendor IDs.
        /// </param>
        /// <returns>
        /// An array of product vendor hierarchy instances.
        /// </returns>
        public static ProductVendorHierarchy[] FindVendors(this WindowsPatchCatalog model, IReadOnlyCollection<int> ids)
        {
            Argument.NotNull(model, nameof(model));
            Argument.NotNull(ids, nameof(ids));

            // A negative id throws from FindVendor instead of being skipped. Unknown ids are
            // dropped, and duplicates repeat.
            return ids.Select(model.FindVendor).Where(vendor => vendor != null).ToArray();
        }
        
        /// <summary>
        /// Selects all detectable products from the vendor hierarchy.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <returns>
        /// A read-only list of product instances.
        /// </returns>
        public static IReadOnlyList<ProductWithServicePacks> SelectAllDetectableProducts(this WindowsPatchCatalog model)
        {
            Argument.NotNull(model, nameof(model));

            var results = new List<ProductWithServicePacks>();
            // Products are appended vendor by vendor, with no removal of duplicates across
            // vendors.
            foreach (var vendor in model.ProductPatchData.ProductVendors)
            {
                results.AddRange(vendor.SelectAllProducts());
            }

            return results;
        }

        /// <summary>
        /// Selects all supported <see cref="ContentCultureInfo"/>s across all languages.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <returns>
        /// A read-only list of all culture infos.
        /// </returns>
        public static IReadOnlyList<ContentCultureInfo> SelectAllSupportedLanguages(this WindowsPatchCatalog model)
        {
            Argument.NotNull(model, nameof(model));
            return
                model.DeploymentPatchData.SupportedLanguages.Values.SelectMany(lang => lang.Regions)
                    .Distinct()
                    .AsReadOnlyList();
        }

        /// <summary>
        /// Selects a read-only collection of all application products that are detectable between all the
        /// defined vendors.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <returns>
        /// A read-only collection of all application products in this catalog.
        /// </returns>
        public static IReadOnlyCollection<ProductWithServicePacks> SelectDetectableProducts(
            this WindowsPatchCatalog model)
        {
            Argument.NotNull(model, nameof(model));
            // The dictionary's own value collection is returned directly, with no copy.
            return model.ProductPatchData.DetectableProductsWithServicePacksById.Values;
        }

        /// <summary>
        /// Selects a dictionary representation of all families in this catalog by their associated IDs.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <returns>
        /// A non-null map of family IDs to corresponding <see cref="Family"/> instances associated with the
        /// catalog represented by this model.
        /// </returns>
        public static IReadOnlyDictionary<int, Family> SelectFamiliesById(this WindowsPatchCatalog model)
        {
            Argument.NotNull(model, nameof(model));

            // ToDictionary throws ArgumentException if two families anywhere in the hierarchy
            // share an id. The map is rebuilt on every call.
            return model.ProductPatchData.ProductVendors.SelectMany(f => f.Families).ToDictionary(f => f.Id);
        }

        /// <summary>
        /// Selects the latest bulletin entries specified as Software Distribution products in this catalog.
        /// </summary>
        /// <remarks>
        /// The "latest" aspect is not specified by Microsoft, and we don't currently reference the file
        /// name 'archive' or 'latest' flag. We assume that any products determined as the last within
        /// another product's overall replaced hierarchy is the 'latest'.
        /// </remarks>
        /// <para>
        /// Microsoft seems to indicate that the use of <a
        /// href="http://technet.microsoft.com/en-us/library/dd939868.aspx">Software Distribution Wsus Update
        /// Catalogs</a> are no longer to be used, moving to the update files. However, until a reason to
        /// re-release these entries has been made, they've become deprecated.</para>
        /// <para>
        /// See http://www.microsoft.com/en-us/download/details.aspx?id=21255 and
        /// https://msdn.microsoft.com/en-us/library/jj180502.aspx for current landscape.</para>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <returns>
        /// A non-null read-only list of all detectable <see cref="Bulletin"/> instances in the model that
        /// have <see cref="PatchMetadata.PatchType"/> of <see cref="KnownPatchType.SoftwareDistribution"/>.
        /// </returns>
        public static IReadOnlyList<Bulletin> SelectLatestSoftwareDistributionProducts(
            this WindowsPatchCatalog model)
        {
            Argument.NotNull(model, nameof(model));
            // Bulletins are collapsed by id, so a bulletin with several matching patches is added
            // once.
            var result = new HashSet<Bulletin>(new BulletinIdComparer());
            foreach (Bulletin bulletin in model.BulletinPatchData.Bulletins)
            {
                foreach (PatchMetadata patch in bulletin.PatchMetadata.Values)
                {
                    // A ReplacedById below 1 means the patch is not replaced; these are treated as
                    // the latest entries.
                    if (patch.PatchType == KnownPatchType.SoftwareDistribution && patch.ReplacedById < 1)
                    {
                        result.Add(bulletin);
                    }
                }
            }

            // Sorting by title makes the order stable across calls, even though the set itself has
            // no order.
            return result.OrderBy(sdp => sdp.Title).AsReadOnlyList();
        }

        /// <summary>
        /// Selects a dictionary representation of all product versions in this catalog by their associated
        /// unique identifiers.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <returns>
        /// A non-null map of version IDs to corresponding <see cref="ProductVersion"/> instances associated
        /// with the catalog represented by this model.
        /// </returns>
        public static IReadOnlyDictionary<int, ProductVersion> SelectProductVersionById(this WindowsPatchCatalog model)
        {
            Argument.NotNull(model, nameof(model));

            return model.ProductPatchData.ProductVendors
                .SelectMany(f => f.Families).SelectMany(p => p.Versions).ToDictionary(f => f.Id);
        }
        
        /// <summary>
        /// Selects a read-only list of <see cref="ContentLanguage"/> items that define the supported languages
        /// in the current catalog model.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <returns>
        /// A read-only list of all currently supported <see cref="ContentLanguage"/> languages.
        /// </returns>
        public static IReadOnlyList<ContentLanguage> SelectSupportedPatchLanguages(
            this WindowsPatchCatalog model)
        {
            Argument.NotNull(model, nameof(model));
            return model.DeploymentPatchData.SupportedLanguages.Values.AsReadOnlyList();
        }
        
        /// <summary>
        /// Selects all product vendors in the catalog hierarchy, along with all defined versions, and all
        /// associated service packs to each product.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <returns>
        /// A non-null list of the vendors in the catalog.
        /// </returns>
        public static IReadOnlyList<ProductVendorHierarchy> SelectVendors(this WindowsPatchCatalog model)
        {
            Argument.NotNull(model, nameof(model));

            return model.ProductPatchData.ProductVendors.AsReadOnlyList();
        }
        
        /// <summary>
        /// Tries to map a region ID to a <see cref="CultureInfo"/>.
        /// </summary>
        /// <param name="regionId">
        /// The LCID or ID of the culture system used to define a supported language.
        /// </param>
        /// <param name="mappedCulture">
        /// The mapped culture, or <see cref="CultureInfo.InvariantCulture"/> if the
        /// <paramref name="regionId"/> is missing, not positive or not supported.
        /// </param>
        /// <returns>
        /// <see langword="false"/> if the <paramref name="regionId"/> is not a supported culture;
        /// otherwise <see langword="true"/>.
        /// </returns>
        public static bool TryGetCultureInfo(int? regionId, out CultureInfo mappedCulture)
        {
            // A missing or non-positive id maps to the invariant culture and counts as success.
            // Only an unknown positive id returns false.
            if (!regionId.HasValue || regionId.Value <= 0)
            {
                mappedCulture = CultureInfo.InvariantCulture;
                return true;
            }

            try
            {
                // GetCultureInfo returns a cached, read-only culture, and it throws
                // CultureNotFoundException for ids the system does not know.
                mappedCulture = CultureInfo.GetCultureInfo(regionId.Value);
                return true;
            }
            catch (CultureNotFoundException e)
            {
                Trace.Warning($"CultureInfo not supported for regionId '{regionId}': {e}");
                // On failure the out value is still set to the invariant culture, so callers that
                // ignore the return value still get a usable culture.
                mappedCulture = CultureInfo.InvariantCulture;
                return false;
            }
        }
        
        /// <summary>
        /// Returns the current count of vendors in the model catalog.
        /// </summary>
        /// <param name="model">
        /// The catalog model from which to query.
        /// </param>
        /// <returns>
        /// The numeric value of vendors given in the catalog representation of this model.
        /// </returns>
        public static int VendorCount(this WindowsPatchCatalog model)
        {
            Argument.NotNull(model, nameof(model));

            return model.ProductPatchData.ProductVendors.Count;
        }
    }
}
