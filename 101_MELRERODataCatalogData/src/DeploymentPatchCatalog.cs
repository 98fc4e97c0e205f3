/*
 * Builds an in-memory catalog of deployable patches, service packs, languages and download URLs
 * from container parts, and answers lookups against it. The constructor reads the languages part,
 * builds the culture-to-language map from it, streams the decoded deployments part into Guid-keyed
 * patch and service pack dictionaries, and then loads the URL table from a second container opened
 * by path. Patch and service pack elements share one child layout, so both binders skip return
 * codes, collect file descriptors and skip required deployment files in that order. Custom
 * packaging data added after construction takes precedence in FindPackagingInformation and also
 * counts in IsPatch.
 */
namespace MELRERO.Data.CatalogData
{
    using Core;
    using Core.Collections.Generic;
    using Core.Xml;
    using Engines.Catalog;
    using Engines.Crypto;
    using Engines.Packaging;
    using Engines.ResultEntities.Patch;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml;

    using ContentLanguage = PatchPackaging.ContentLanguage;
    using PackagingDataPatch = PatchPackaging.PackagingDataPatch;

    /// <summary>
    /// Instances come only from Parse. After construction, only _customPackagingData changes,
    /// through AddCustomPatchDeploymentInformation.
    /// </summary>
    public sealed class DeploymentPatchCatalog : IDeploymentCatalogModel
    {
        /// <summary>
        /// Supplied by the caller and used only as a gate in FindPackagingInformation.
        /// </summary>
        private readonly IReadOnlyDictionary<Guid, PatchMetadata> _patchMetaDataById;
        /// <summary>
        /// URL strings keyed by the numeric id that file descriptors carry, read from the container
        /// at windowsPatchDataCatalogPath.
        /// </summary>
        private readonly Dictionary<int, string> _urlsById;
        /// <summary>
        /// Maps every region culture of every supported language to its language; a culture listed
        /// under two languages ends up mapped to the language enumerated last.
        /// </summary>
        private readonly Dictionary<ContentCultureInfo, ContentLanguage> _cultureToCalvavexLanguageMap = new Dictionary<ContentCultureInfo, ContentLanguage>(197);
        /// <summary>
        /// Entries here replace the generated packaging data for the same Guid.
        /// </summary>
        private readonly Dictionary<Guid, PackagingDataPatch> _customPackagingData = new Dictionary<Guid, PackagingDataPatch>();
        /// <summary>
        /// Keyed by the uid derived from each patch's numeric id; on duplicates the first entry is
        /// kept.
        /// </summary>
        private readonly Dictionary<Guid, DeploymentPatch> _deploymentPatchesById = new Dictionary<Guid, DeploymentPatch>(36353);
        private readonly Dictionary<Guid, DeploymentServicePack> _deploymentServicePacksById = new Dictionary<Guid, DeploymentServicePack>(431);
        /// <summary>
        /// Keyed by the language id; a repeated id makes Dictionary.Add throw during parsing.
        /// </summary>
        private readonly Dictionary<int, ContentLanguage> _supportedLanguages = new Dictionary<int, ContentLanguage>(37);

        /// <summary>
        /// The first two steps read from the caller's container, which the catalog does not
        /// dispose. The URL container is opened and disposed inside ParseUrls.
        /// </summary>
        private DeploymentPatchCatalog(VersionedContainerAccessor container, IReadOnlyDictionary<Guid, PatchMetadata> patchMetaDataById, IReadOnlyDictionary<int, VendorCertificatePolicy> vendorCertificatePolicy, string windowsPatchDataCatalogPath)
        {
            _patchMetaDataById = patchMetaDataById;
            ParseLanguages(container);
            ParseDeployments(container, vendorCertificatePolicy);
            _urlsById = ParseUrls(windowsPatchDataCatalogPath);
        }

        /// <summary>
        /// Linear, case-insensitive scan over all patches. Several patches may share a base name,
        /// and no match gives an empty array.
        /// </summary>
        public IReadOnlyList<DeploymentPatch> FindPatches(string baseFileName)
        {
            return _deploymentPatchesById.Values
                 .Where(dp => string.Equals(baseFileName, dp.BaseFileName, StringComparison.OrdinalIgnoreCase))
                 .ToArray();
        }

        public IReadOnlyDictionary<ContentCultureInfo, ContentLanguage> CultureInfoToCalvavexLanguages => _cultureToCalvavexLanguageMap;

        /// <summary>
        /// For cultures built by ParseLanguages, the suffix is the value DetermineSuffix chose. A
        /// null culture throws.
        /// </summary>
        public string FindFileNameSuffix(ContentCultureInfo culture)
        {
            Argument.NotNull(culture, "culture");

            return culture.FileSuffix;
        }

        /// <summary>
        /// Returns null when the uid is unknown to the metadata, even if a custom entry exists.
        /// Otherwise the custom entry wins; if there is none, a new PackagingDataPatch is built on
        /// every call from FindPatch's result, which is null when no deployment entry matches.
        /// </summary>
        public PackagingDataPatch FindPackagingInformation(Guid patchUid)
        {
            if (!_patchMetaDataById.ContainsKey(patchUid))
            {
                return null;
            }

            return _customPackagingData.TryGetValue(patchUid, out var customData)
                ? customData
                : new PackagingDataPatch(FindPatch(patchUid), this);
        }

        /// <summary>
        /// The lookup uses the Guid returned by TransformSoftwareDistributionAlias, not the raw
        /// argument. Unknown ids give null.
        /// </summary>
        public DeploymentPatch FindPatch(Guid patchUid)
        {
            var uid = patchUid.TransformSoftwareDistributionAlias();

            return _deploymentPatchesById.TryGetValue(uid, out var value)
                ? value
                : null;
        }

        /// <summary>
        /// Gives null for an unknown id.
        /// </summary>
        public DeploymentServicePack FindServicePack(Guid servicePackUid)
        {
            return _deploymentServicePacksById.GetValueOrDefault(servicePackUid);
        }

        /// <summary>
        /// The stored string is turned into an absolute Uri through UriPool. Unknown ids give null.
        /// </summary>
        public Uri FindUrl(int urlId)
        {
            return _urlsById.TryGetValue(urlId, out var value)
                ? UriPool.Select(value, UriKind.Absolute)
                : null;
        }

        /// <summary>
        /// Custom entries are checked before deployment patches; both checks are case-insensitive
        /// linear scans.
        /// </summary>
        public bool IsPatch(string baseFileName)
        {
            return _customPackagingData.Values.Any(f => string.Equals(baseFileName, f.BaseFileName, StringComparison.OrdinalIgnoreCase))
                  || _deploymentPatchesById.Values.Any(dp => string.Equals(baseFileName, dp.BaseFileName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Returns the dictionary's value collection itself, not a snapshot.
        /// </summary>
        public IReadOnlyCollection<DeploymentServicePack> SelectAllDeployableServicePacks()
        {
            return _deploymentServicePacksById.Values;
        }

        public IReadOnlyDictionary<int, ContentLanguage> SupportedLanguages => _supportedLanguages;

        /// <summary>
        /// Overwrites any earlier entry with the same id.
        /// </summary>
        internal void AddCustomPatchDeploymentInformation(Guid customPatchId, PackagingDataPatch patch)
        {
            _customPackagingData[customPatchId] = patch;
        }

        internal static DeploymentPatchCatalog Parse(VersionedContainerAccessor container, IReadOnlyDictionary<Guid, PatchMetadata> patchMetadataById, IReadOnlyDictionary<int, VendorCertificatePolicy> vendorCertificatePolicy, string windowsPatchDataCatalogPath)
        {
            return new DeploymentPatchCatalog(container, patchMetadataById, vendorCertificatePolicy, windowsPatchDataCatalogPath);
        }

        /// <summary>
        /// A duplicate uid logs a warning and keeps the patch already stored.
        /// </summary>
        private void AddNamedPatchData(DeploymentPatch deploymentPatch)
        {
            if (_deploymentPatchesById.ContainsKey(deploymentPatch.Uid))
            {
                Trace.Out().Warning("Tried to add a duplicate patch: id = {0}, basefileName = {1}", deploymentPatch.Uid, deploymentPatch.BaseFileName);
                return;
            }

            _deploymentPatchesById.Add(deploymentPatch.Uid, deploymentPatch);
        }

        private void AddNamedServicePack(DeploymentServicePack deploymentServicePack)
        {
            if (_deploymentServicePacksById.ContainsKey(deploymentServicePack.Uid))
            {
                Trace.Out().Warning("Tried to add a duplicate sp: id = {0}, basefileName = {1}", deploymentServicePack.Uid, deploymentServicePack.BaseFileName);
                return;
            }

            _deploymentServicePacksById.Add(deploymentServicePack.Uid, deploymentServicePack);
        }

        /// <summary>
        /// Expects the reader on a patch element. A missing certificateSetVendorId leaves the
        /// policy null. An id with no entry in the policy dictionary throws InvalidDataException.
        /// Missing uninstall attributes become empty strings.
        /// </summary>
        private static DeploymentPatch BindDeploymentPatch(XmlReader reader, IReadOnlyDictionary<int, VendorCertificatePolicy> vendorCertificatePolicy)
        {
            var patchId = reader.GetAttributeAsInt32("id");
            var uid = patchId.CreateUid();
            // Interning lets equal strings across many patch records share one instance.
            var baseFileName = string.Intern(reader.GetAttributeAsString("baseFileName"));
            var downloadMethod = ParseDownloadMethod(reader.GetOptionalAttributeAsInt32("downloadMethod"));
            var uninstallFile = string.Intern(reader.GetOptionalAttributeAsString("uninstallFile") ?? string.Empty);
            var uninstallSwitches = string.Intern(reader.GetOptionalAttributeAsString("uninstallSwitches") ?? string.Empty);
            var certificateSetVendorId = reader.GetOptionalAttributeAsInt32("certificateSetVendorId");
            VendorCertificatePolicy vendorCertificatePolicyToUse = null;

            if (certificateSetVendorId != null && !vendorCertificatePolicy.TryGetValue(certificateSetVendorId.Value, out vendorCertificatePolicyToUse))
            {
                throw new InvalidDataException(string.Format(CultureInfo.CurrentCulture, @"Patch ID '{0}' has certificate vendor ID '{1}', but it's policy is not defined.", patchId, certificateSetVendorId));
            }

            // Returns the reader from any attribute to the element, so IsEmptyElement and Read act
            // on the patch element itself.
            reader.MoveToElement();

            IReadOnlyList<PatchDownloadDescriptor> files;
            if (!reader.IsEmptyElement)
            {
                reader.Read();

                // Each helper acts only when the reader is on its own element, so a missing
                // section is passed over. The sections must still appear in this order: return
                // codes, then files, then required deployment files.
                SkipReturnCodes(reader);
                files = ParseFiles(reader);
                SkipRequiredDeploymentFiles(reader);

                reader.MoveToElement();
            }
            else
            {
                // A self-closing patch element yields a patch with no file descriptors.
                files = Array.Empty<PatchDownloadDescriptor>();
            }

            return new DeploymentPatch(uid, baseFileName, files, downloadMethod, vendorCertificatePolicyToUse, uninstallFile, uninstallSwitches);
        }

        /// <summary>
        /// Mirrors BindDeploymentPatch, but also reads a name attribute, has no uninstall values
        /// and derives its uid with CreateServicePackUid.
        /// </summary>
        private static DeploymentServicePack BindDeploymentServicePack(XmlReader reader, IReadOnlyDictionary<int, VendorCertificatePolicy> vendorCertificatePolicy)
        {
            var spId = reader.GetAttributeAsInt32("id");
            var uid = spId.CreateServicePackUid();
            var spName = string.Intern(reader.GetAttributeAsString("name"));
            var baseFileName = string.Intern(reader.GetAttributeAsString("baseFileName"));
            var downloadMethod = ParseDownloadMethod(reader.GetOptionalAttributeAsInt32("downloadMethod"));
            var certificateSetVendorId = reader.GetOptionalAttributeAsInt32("certificateSetVendorId");
            VendorCertificatePolicy vendorCertificatePolicyToUse = null;

            if (certificateSetVendorId != null && !vendorCertificatePolicy.TryGetValue(certificateSetVendorId.Value, out vendorCertificatePolicyToUse))
            {
                throw new InvalidDataException(string.Format(CultureInfo.CurrentCulture, @"SP ID '{0}' has certificate vendor ID '{1}', but it's policy is not defined.", spId, certificateSetVendorId));
            }

            reader.MoveToElement();

            IReadOnlyList<PatchDownloadDescriptor> files;
            if (!reader.IsEmptyElement)
            {
                reader.Read();

                SkipReturnCodes(reader);
                files = ParseFiles(reader);
                SkipRequiredDeploymentFiles(reader);

                reader.MoveToElement();
            }
            else
            {
                files = Array.Empty<PatchDownloadDescriptor>();
            }

            return new DeploymentServicePack(uid, spName, baseFileName, files, downloadMethod, vendorCertificatePolicyToUse);
        }

        /// <summary>
        /// Regions of later languages overwrite earlier entries for the same culture.
        /// </summary>
        private void CreateCalvavexLanguageMap()
        {
            foreach (var language in _supportedLanguages.Values)
            {
                foreach (var culture in language.Regions)
                {
                    _cultureToCalvavexLanguageMap[culture] = language;
                }
            }
        }

        /// <summary>
        /// Example: a name of English always gives "". For name German with default tag de-DE and
        /// shortName DEU, region tag de-de gives DEU (case-insensitive match), tag de-AT gives
        /// de-AT, and no tag with region id 3079 gives "3079". With no default tag, every region
        /// gets the shortName.
        /// </summary>
        private static string DetermineSuffix(string name, string defaultRegionTag, int regionId, string regionTag, string shortName)
        {
            if (string.Equals(name, "English", StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(defaultRegionTag))
            {
                return shortName;
            }

            if (string.Equals(regionTag, defaultRegionTag, StringComparison.OrdinalIgnoreCase))
            {
                return shortName;
            }

            if (!string.IsNullOrEmpty(regionTag))
            {
                return regionTag;
            }

            return regionId.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns without adding anything when the deployments or patches element is missing. The
        /// part is decoded before XML reading.
        /// </summary>
        private void ParseDeployments(VersionedContainerAccessor containerAccessor, IReadOnlyDictionary<int, VendorCertificatePolicy> vendorCertificatePolicy)
        {
            using (var dataStream = containerAccessor.OpenPart("/deployment/patchDeployments.obf"))
            using (var decoded = EncodedFile.GetDecodeStream(dataStream))
            using (var reader = decoded.CreateContentOnly())
            {
                if (!reader.ReadToDescendant("deployments"))
                {
                    return;
                }

                if (!reader.ReadToDescendant("patches"))
                {
                    return;
                }

                // Disposing the subtree reader leaves the outer reader on the end of the patches
                // element. The following Read steps to the next node, which must be the service
                // pack list.
                using (var patchesReader = reader.ReadSubtree())
                {
                    patchesReader.ReadToDescendant("patch");

                    while (patchesReader.IsOnElement("patch"))
                    {
                        var deploymentPatch = BindDeploymentPatch(patchesReader, vendorCertificatePolicy);

                        if (deploymentPatch != null)
                        {
                            AddNamedPatchData(deploymentPatch);
                        }

                        // Continues from wherever the binder left the reader; the loop ends when
                        // no further patch sibling exists.
                        patchesReader.ReadToNextSibling("patch");
                    }
                }

                reader.Read();

                using (var spsReader = reader.ReadSubtree())
                {
                    spsReader.ReadToDescendant("sp");

                    while (spsReader.IsOnElement("sp"))
                    {
                        var deploymentServicePack = BindDeploymentServicePack(spsReader, vendorCertificatePolicy);

                        if (deploymentServicePack != null)
                        {
                            AddNamedServicePack(deploymentServicePack);
                        }

                        spsReader.ReadToNextSibling("sp");
                    }
                }
            }
        }

        /// <summary>
        /// A present value is cast directly, so the file's numbers must match the enum's values. An
        /// absent value gives the enum default.
        /// </summary>
        private static DownloadMethod ParseDownloadMethod(int? value)
        {
            return value.HasValue ? (DownloadMethod)value.Value : default(DownloadMethod);
        }

        /// <summary>
        /// Expects the reader on the first file element and stops at the first node that is not a
        /// file, leaving the reader there for SkipRequiredDeploymentFiles. Each language child
        /// yields one descriptor sharing the file's url id and size. For example, size 1024, urlId
        /// 7 and languages 1033 and 1031 give (1033, 7, 1024) and (1031, 7, 1024).
        /// </summary>
        private static IReadOnlyList<PatchDownloadDescriptor> ParseFiles(XmlReader reader)
        {
            if (!reader.IsOnElement("file"))
            {
                return Array.Empty<PatchDownloadDescriptor>();
            }

            var descriptorList = new List<PatchDownloadDescriptor>();
            while (reader.IsOnElement("file"))
            {
                // A missing size is recorded as 0 and a missing urlId as -2.
                var fileSize = reader.GetOptionalAttributeAsInt64("size") ?? 0L;

                var urlId = reader.GetOptionalAttributeAsInt32("urlId") ?? -2;

                reader.MoveToElement();

                if (reader.ReadToDescendant("language"))
                {
                    do
                    {
                        var languageId = reader.GetAttributeAsInt32("id");

                        descriptorList.Add(new PatchDownloadDescriptor(languageId, urlId, fileSize));

                        reader.MoveToElement();
                    }
                    while (reader.ReadToNextSibling("language"));
                }

                // Moves past the current file so the loop condition sees the next sibling.
                reader.Read();
            }

            return descriptorList;
        }

        /// <summary>
        /// Reads the plain XML languages part. Each language gets its regions as ContentCultureInfo
        /// entries with suffixes from DetermineSuffix.
        /// </summary>
        private void ParseLanguages(VersionedContainerAccessor containerAccessor)
        {
            using (var dataStream = containerAccessor.OpenPart("/deployment/languages.xml"))
            using (var reader = dataStream.CreateContentOnly())
            {
                if (!reader.ReadToDescendant("languages"))
                {
                    return;
                }

                reader.ReadToDescendant("language");

                while (reader.IsOnElement("language"))
                {
                    using (var languageReader = reader.ReadSubtree())
                    {
                        languageReader.ReadToDescendant("language");
                        var id = languageReader.GetAttributeAsInt32("id");
                        var name = languageReader.GetAttributeAsString("name");
                        var shortName = languageReader.GetAttributeAsString("shortName");
                        var legacyName = languageReader.GetAttributeAsString("legacyName");
                        var defaultRegionTag = languageReader.GetOptionalAttributeAsString("default");

                        languageReader.MoveToElement();
                        var regionList = new List<ContentCultureInfo>();

                        reader.ReadToDescendant("region");

                        while (reader.IsOnElement("region"))
                        {
                            var regionId = languageReader.GetAttributeAsInt32("id");
                            var regionTag = languageReader.GetOptionalAttributeAsString("tag");
                            var suffix = DetermineSuffix(name, defaultRegionTag, regionId, regionTag, shortName);

                            regionList.Add(new ContentCultureInfo(regionId, name, suffix, regionTag));

                            reader.ReadToNextSibling("region");
                        }

                        // A language without regions is given ContentCultureInfo.AllLanguages, so
                        // its region list is never empty.
                        if (regionList.Count == 0)
                        {
                            regionList.Add(ContentCultureInfo.AllLanguages);
                        }

                        _supportedLanguages.Add(id, new ContentLanguage(id, name, legacyName, defaultRegionTag, regionList));
                    }

                    reader.ReadToNextSibling("language");
                }
            }

            // Runs after every language is loaded, so the map covers them all.
            CreateCalvavexLanguageMap();
        }

        /// <summary>
        /// The container is disposed after reading, so only the in-memory dictionary outlives this
        /// call.
        /// </summary>
        private static Dictionary<int, string> ParseUrls(string windowsPatchDataCatalogPath)
        {
            using (var accessor = VersionedContainerAccessor.Create(windowsPatchDataCatalogPath))
            {
                return ParseUrls(accessor);
            }
        }

        /// <summary>
        /// An empty result is returned when the urls element is missing. A repeated id makes
        /// Dictionary.Add throw.
        /// </summary>
        private static Dictionary<int, string> ParseUrls(VersionedContainerAccessor contentAccessor)
        {
            var urlsById = new Dictionary<int, string>(152000);

            using (var dataStream = contentAccessor.OpenPart("/deployment/urls.obf"))
            using (var decoded = EncodedFile.GetDecodeStream(dataStream))
            using (var reader = decoded.CreateContentOnly())
            {
                if (!reader.ReadToDescendant("urls"))
                {
                    return urlsById;
                }

                reader.ReadToDescendant("url");

                while (reader.IsOnElement("url"))
                {
                    var urlId = reader.GetAttributeAsInt32("id");

                    reader.MoveToElement();
                    // ReadElementContentAsString moves the reader past the url element, which is
                    // why the loop needs no separate advance.
                    urlsById.Add(urlId, reader.ReadElementContentAsString() ?? string.Empty);
                }
            }

            return urlsById;
        }

        /// <summary>
        /// Does nothing unless the reader is on requiredDeploymentFiles. It walks the children
        /// without reading them, then steps past the container.
        /// </summary>
        private static void SkipRequiredDeploymentFiles(XmlReader reader)
        {
            if (!reader.IsOnElement("requiredDeploymentFiles"))
            {
                return;
            }

            reader.ReadToDescendant("requiredDeploymentFile");

            while (reader.IsOnElement("requiredDeploymentFile"))
            {
                reader.MoveToElement();
                reader.ReadToNextSibling("requiredDeploymentFile");
            }

            reader.Read();
        }

        /// <summary>
        /// Reads and discards each code's text; ReadElementContentAsString moves to the following
        /// node, and the final Read steps past the container.
        /// </summary>
        private static void SkipReturnCodes(XmlReader reader)
        {
            if (!reader.IsOnElement("returnCodes"))
            {
                return;
            }

            reader.ReadToDescendant("code");

            while (reader.IsOnElement("code"))
            {
                reader.MoveToElement();
                reader.ReadElementContentAsString();
            }

            reader.Read();
        }
    }
}
