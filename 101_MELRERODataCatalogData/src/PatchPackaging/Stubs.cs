/*
 * Turns catalog download descriptors into per-culture download URLs and picks the file to download
 * for a requested culture. UpdateDownload holds a patch's descriptors and the catalog model. On
 * first access it lazily builds two culture-to-URL maps, and every URL query and patch build reads
 * from them. ContentLanguage groups the regional cultures that share one language id.
 * PackagingDataPatch wraps an UpdateDownload and sets whether the patch counts as custom. Custom
 * patches point at one marker URI, which Stubs compares by reference.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.Packaging;
using MELRERO.Engines.ResultEntities;

namespace MELRERO.Data.CatalogData.PatchPackaging
{
    public static class Stubs
    {
        /// <summary>
        /// Descriptors with this UrlId take CustomPatchUri instead of a URL looked up in the
        /// catalog model.
        /// </summary>
        public static readonly int CustomPatchUriId = -1;

        internal const int NoDownloadUrlId = -2;

        internal static readonly Uri CustomPatchUri = new Uri("http://www.vendor.example/fake/0CFA254CDC274daf9E044F22881B802E");

        /// <summary>
        /// Compares by reference, so only the CustomPatchUri instance itself matches; a separately
        /// built Uri with the same text returns false.
        /// </summary>
        public static bool IsCustomPatch(this Uri uri)
        {
            Argument.NotNull(uri, "uri");
            return ReferenceEquals(uri, Stubs.CustomPatchUri);
        }
    }

    /// <summary>
    /// Groups the regional cultures that share one numeric language id; identity rests on that id
    /// alone.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Name = {_name}, LanguageId = {_languageId}, RegionCount = {_regions?.Count}")]
    public sealed class ContentLanguage : IEquatable<ContentLanguage>
    {
        private readonly string _defaultTag;

        private readonly int _languageId;

        private readonly string _legacyName;

        private readonly string _name;

        /// <summary>
        /// Every region of this language gets the same download URL, and the first one stands for
        /// the whole language in the generalized map.
        /// </summary>
        private readonly IReadOnlyList<ContentCultureInfo> _regions;

        internal ContentLanguage(int languageId, string name, string legacyName, string defaultTag, IReadOnlyList<ContentCultureInfo> regions)
        {
            Argument.NotNull(regions, "regions");
            
            this._languageId = languageId;
            
            this._name = name;
            
            this._legacyName = legacyName;
            
            this._defaultTag = defaultTag;
            
            this._regions = regions;
        }

        public string DefaultTag => this._defaultTag;

        public int LanguageId => this._languageId;

        public string LegacyName => this._legacyName;

        public string Name => this._name;

        public IReadOnlyList<ContentCultureInfo> Regions => this._regions;

        public override bool Equals(object obj)
        {
            return Equals(obj as ContentLanguage);
        }

        /// <summary>
        /// Hashes only the language id, so two instances with equal ids, which Equals treats as
        /// equal, share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_languageId);
        }

        public bool Equals(ContentLanguage other)
        {
            if(ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Name, tags and regions play no part, so two languages with the same id but different
            // regions compare equal.
            return this._languageId == other._languageId;
        }
    }

    public sealed class UpdateDownload
    {
        /// <summary>
        /// Used when no catalog model is given, so descriptors match no language and both URL maps
        /// stay empty.
        /// </summary>
        private static readonly ReadOnlyDictionary<int, ContentLanguage> _emptyDictionary = new ReadOnlyDictionary<int, ContentLanguage>(new Dictionary<int, ContentLanguage>(0));

        private readonly string _baseFileName;

        private readonly IDeploymentCatalogModel _deployCatalogModel;

        private readonly IReadOnlyList<PatchDownloadDescriptor> _downloadFiles;

        private readonly DownloadMethod _downloadMethod;

        private readonly IReadOnlyDictionary<int, ContentLanguage> _languageGroups;

        private readonly bool _uninstallable;

        private readonly VendorCertificatePolicy _vendorCertificatePolicy;

        /// <summary>
        /// Item1 maps every region of each matched language to its URL; Item2 keys the same URLs by
        /// each language's first region only. It stays null until BindCultures runs.
        /// </summary>
        private Tuple<Dictionary<ContentCultureInfo, Uri>, Dictionary<ContentCultureInfo, Uri>> _languageUrls;

        private UpdateDownload(string baseFileName, VendorCertificatePolicy vendorCertificatePolicy, bool uninstallable, DownloadMethod downloadMethod, IReadOnlyList<PatchDownloadDescriptor> downloadFiles, IDeploymentCatalogModel deployCatalogModel)
        {
            this._baseFileName = baseFileName;
            
            this._deployCatalogModel = deployCatalogModel;
            
            this._downloadFiles = downloadFiles;
            
            // The supported languages are taken once here; later changes to the model's dictionary
            // object would still be seen, since only the reference is stored.
            this._languageGroups = ((deployCatalogModel != null) ? deployCatalogModel.SupportedLanguages : _emptyDictionary);
            
            this._downloadMethod = downloadMethod;
            
            this._uninstallable = uninstallable;
            
            this._vendorCertificatePolicy = vendorCertificatePolicy;
        }

        public string BaseFileName => this._baseFileName;

        public DownloadMethod DownloadMethod => this._downloadMethod;

        public IReadOnlyDictionary<ContentCultureInfo, Uri> GeneralizedLanguageUrls
        {
            get
            {
                BindCultures();
                
                return this._languageUrls.Item2;
            }
        }

        public bool HasFiles
        {
            get
            {
                BindCultures();
                
                // The null check is a guard; after BindCultures the tuple is always set, so the
                // result depends on whether any descriptor matched a known language.
                return this._languageUrls != null && this._languageUrls.Item1.Count > 0;
            }
        }

        public bool IsDownloadMethodAutomatic
        {
            get
            {
                return this._downloadMethod == DownloadMethod.Automatic;
            }
        }

        public IReadOnlyDictionary<ContentCultureInfo, Uri> LanguageUrls
        {
            get
            {
                BindCultures();
                
                return this._languageUrls.Item1;
            }
        }

        internal bool Uninstallable
        {
            get
            {
                return this._uninstallable;
            }
        }

        public VendorCertificatePolicy VendorCertificatePolicy
        {
            get
            {
                return this._vendorCertificatePolicy;
            }
        }

        public DownloadablePatch BuildDownloadablePatch(ContentCultureInfo targetLanguage)
        {
            // Finds the file size by mapping the culture back to a catalog language and taking the
            // first descriptor with that language id; with no match, the size is 0.
            DownloadablePatch BuildDownloadablePatch(ContentCultureInfo language, Uri patchUri)
            {
                ContentLanguage catalogLanguage;

                long size = 0L;

                if (this._deployCatalogModel.CultureInfoToCalvavexLanguages.TryGetValue(language, out catalogLanguage))
                {
                    size = this._downloadFiles.FirstOrDefault(df => df.LanguageId == catalogLanguage.LanguageId)?.Size ?? 0L;
                }

                return new DownloadablePatch(language.FindLanguageSpecificFileName(BaseFileName), language, size, patchUri, this.VendorCertificatePolicy);
            }

            // Lookups try the exact culture first, then AllLanguages. A patch shipped only for
            // AllLanguages thus serves any requested culture. Passing null skips straight to
            // AllLanguages.
            if (LanguageUrls == null)
            {
                return null;
            }

            Uri vendorUri;

            if (targetLanguage != null && LanguageUrls.TryGetValue(targetLanguage, out vendorUri))
            {
                return BuildDownloadablePatch(targetLanguage, vendorUri);
            }

            if (LanguageUrls.TryGetValue(ContentCultureInfo.AllLanguages, out vendorUri))
            {
                return BuildDownloadablePatch(ContentCultureInfo.AllLanguages, vendorUri);
            }

            Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\Data\\MELRERO.Data.CatalogData\\PatchPackaging\\UpdateDownload.cs", 152).Warning("Culture {0} is not defined for patch {1}", new object[]
            {
                targetLanguage,
                this._baseFileName
            });

            return null;
        }

        public static UpdateDownload Create(IDeploymentCatalogModel deployCatalogModel, string baseFileName, IReadOnlyList<PatchDownloadDescriptor> downloadFiles)
        {
            // The catalog model is not checked here and may be null. The patch has no certificate
            // policy, uses Manual download and is never uninstallable.
            Argument.NotNull(downloadFiles, "downloadFiles");
            
            return new UpdateDownload(baseFileName, null, false, DownloadMethod.Manual, downloadFiles, deployCatalogModel);
        }

        public DownloadablePatch ResolveDownloadablePatch(ContentCultureInfo downloadCulture)
        {
            Argument.NotNull(downloadCulture, "downloadCulture");

            // Fallback order: the requested culture, then AllLanguages, then an en-US culture
            // built with id 1033. The first culture that UriMatchesCulture accepts wins.
            var orderByCultures = new ContentCultureInfo[]
            {
                downloadCulture,
                ContentCultureInfo.AllLanguages,
                new ContentCultureInfo(1033, "English", string.Empty, "en-US")
            };

            foreach (var language in orderByCultures)
            {
                Uri downloadLocation;

                if (UriMatchesCulture(language, out downloadLocation))
                {
                    // Delegates to the one-argument builder, which repeats the lookup. If a
                    // culture matched only through the single AllLanguages entry, the patch is
                    // built for AllLanguages rather than for that culture.
                    return BuildDownloadablePatch(language);
                }
            }

            return null;
        }

        public IReadOnlyList<ContentCultureInfo> SelectApplicableCultures()
        {
            BindCultures();
            
            // The keys are copied into an array so callers do not hold a live view of the cached
            // map.
            if (this._languageUrls.Item1.Count <= 0)
            {
                return Array.Empty<ContentCultureInfo>();
            }
            
            return this._languageUrls.Item1.Keys.ToArray<ContentCultureInfo>();
        }

        public bool UriMatchesCulture(ContentCultureInfo culture, out Uri downloadLocation)
        {
            Argument.NotNull(culture, "culture");
            
            downloadLocation = null;
            
            if (!HasFiles)
            {
                return false;
            }

            // When the only URL is registered for AllLanguages, any culture matches it. Example:
            // maps holding just {AllLanguages → u} return true with u for any requested culture.
            if (LanguageUrls.Count == 1 && LanguageUrls.TryGetValue(ContentCultureInfo.AllLanguages, out downloadLocation))
            {
                return true;
            }

            return LanguageUrls.TryGetValue(culture, out downloadLocation);
        }

        internal static UpdateDownload Create(IDeploymentCatalogModel deployCatalogModel, ProductWithServicePacks product, DeploymentServicePack pack)
        {
            Argument.NotNull(deployCatalogModel, "deployCatalogModel");
            Argument.NotNull(product, "product");
            Argument.NotNull(pack, "pack");
            
            return new UpdateDownload(pack.BaseFileName, pack.VendorCertificatePolicy, false, pack.DownloadMethod, pack.Files, deployCatalogModel);
        }

        internal static UpdateDownload Create(IDeploymentCatalogModel deployCatalogModel, DeploymentPatch patch)
        {
            // Uninstallable only when both the uninstall file and its switches are non-empty;
            // either one missing gives false.
            return new UpdateDownload(patch.BaseFileName, patch.VendorCertificatePolicy, !string.IsNullOrEmpty(patch.UninstallFile) && !string.IsNullOrEmpty(patch.UninstallSwitches), patch.DownloadMethod, patch.Files, deployCatalogModel);
        }

        private void BindCultures()
        {
            // EnsureInitialized runs the builder on first use and stores the result in
            // _languageUrls. If several threads race, the builder may run more than once, but only
            // one result is kept.
            LazyInitializer.EnsureInitialized<Tuple<Dictionary<ContentCultureInfo, Uri>, Dictionary<ContentCultureInfo, Uri>>>(ref this._languageUrls, delegate
            {
                var languageUrls = new Dictionary<ContentCultureInfo, Uri>();
                
                var generalizedLanguageUrls = new Dictionary<ContentCultureInfo, Uri>();

                foreach (var patchDownloadDescriptor in this._downloadFiles)
                {
                    // The URL is resolved before the language check, so it is fetched even for
                    // descriptors whose language is then skipped.
                    var vendorUri = (patchDownloadDescriptor.UrlId == Stubs.CustomPatchUriId) ? Stubs.CustomPatchUri : this._deployCatalogModel.FindUrl(patchDownloadDescriptor.UrlId);

                    ContentLanguage contentLanguage;

                    // Descriptors whose language id is not in the supported languages add nothing
                    // to either map.
                    if (this._languageGroups.TryGetValue(patchDownloadDescriptor.LanguageId, out contentLanguage))
                    {
                        foreach (var contentCultureInfo in contentLanguage.Regions)
                        {
                            // Later descriptors for the same culture overwrite earlier ones.
                            // Example: two descriptors for language 9 with regions [A, B] leave A
                            // and B mapped to the second descriptor's URL.
                            languageUrls[contentCultureInfo] = vendorUri;
                        }

                        // The first region is the language's key in the generalized map, so a
                        // language with regions [A, B] shows up there only as A.
                        var key = contentLanguage.Regions[0];
                        
                        generalizedLanguageUrls[key] = vendorUri;
                    }
                }

                return Tuple.Create(languageUrls, generalizedLanguageUrls);
            });
        }
    }

    /// <summary>
    /// Wraps an UpdateDownload with flags used during packaging; the constructor used decides
    /// whether the patch counts as custom.
    /// </summary>
    public sealed class PackagingDataPatch
    {
        private readonly string _baseFileName;

        private readonly UpdateDownload _downloadFile;

        private readonly DownloadMethod _downloadMethod;

        private readonly bool _isCustom;

        private readonly bool _uninstallable;

        /// <summary>
        /// Marks the patch as custom; the download method is not copied and stays at the enum's
        /// default value.
        /// </summary>
        public PackagingDataPatch(UpdateDownload downloadFile)
        {
            Argument.NotNull(downloadFile, "downloadFile");
            
            this._isCustom = true;
            
            this._downloadFile = downloadFile;
            
            this._baseFileName = downloadFile.BaseFileName;
            
            this._uninstallable = downloadFile.Uninstallable;
        }

        internal PackagingDataPatch(DeploymentPatch patch, IDeploymentCatalogModel deploymentCatalogModel)
        {
            this._isCustom = false;
            
            // With a null patch every field but _isCustom keeps its default, so DownloadFile is
            // null and HasPatchDownloadFiles is false.
            if (patch != null)
            {
                this._downloadFile = UpdateDownload.Create(deploymentCatalogModel, patch);
                
                this._baseFileName = this._downloadFile.BaseFileName;
                
                this._downloadMethod = patch.DownloadMethod;
                
                this._uninstallable = this._downloadFile.Uninstallable;
            }
        }

        public string BaseFileName => this._baseFileName;

        public UpdateDownload DownloadFile => this._downloadFile;

        public DownloadMethod DownloadMethod => this._downloadMethod;

        public bool HasPatchDownloadFiles
        {
            get
            {
                // A custom patch counts as having files whenever a download exists, even if no
                // descriptor matched a language; other patches need at least one culture URL.
                return this._downloadFile != null && (this._isCustom || this._downloadFile.HasFiles);
            }
        }

        public bool IsDownloadMethodAutomatic
        {
            get
            {
                return this._downloadFile != null && this._downloadFile.IsDownloadMethodAutomatic;
            }
        }

        public bool Uninstallable => this._uninstallable;
    }
}
