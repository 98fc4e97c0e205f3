/*
 * Combines the separately parsed bulletin, file, registry, product, deployment, CVE and IAVA
 * catalogs into one model behind ICatalogPatchModel. Patch queries go through the bulletin
 * catalog's PatchesByUid dictionary, and product queries through the product catalog's
 * detectable-product dictionary. The Add methods write straight into those shared tables, so every
 * reader of the same catalog objects sees the additions. The only state built here is an IAVA id
 * lookup, created once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.CatalogData.Patch;
using MELRERO.Data.CatalogData.PatchPackaging;

namespace MELRERO.Data.CatalogData
{
    public sealed class WindowsPatchCatalog : ICatalogPatchModel
    {
        readonly BulletinPatchCatalog _bulletinPatchData;
        readonly CvePatchCatalog _cveData;
        readonly string _cveLinkFormat;
        readonly DeploymentPatchCatalog _deploymentPatchData;
        readonly FilePatchCatalog _filePatchData;
        readonly ILookup<string, IavaItem> _iavaIdToModelLookup;
        readonly IavaModel _iavaModel;
        readonly string _name;
        readonly List<PatchType> _patchTypes;
        readonly ProductPatchCatalog _productPatchData;
        readonly RegistryPatchCatalog _registryPatchData;
        readonly Dictionary<int, Guid> _replacementPatches;
        readonly List<Severity> _severities;
        readonly Version _version;
        /// <summary>
        /// A fixed uid whose first component is a hex constant and whose remaining components are
        /// all zero.
        /// </summary>
        public static readonly Guid TestDeployPatchUid =
            new Guid(0xDEA0,
                     0x0000,
                     0x0000,
                     0x00,
                     0x00,
                     0x00,
                     0x00,
                     0x00,
                     0x00,
                     0x00,
                     0x00);

        internal WindowsPatchCatalog(string name, Version version, CvePatchCatalog cveData,
                                     IavaModel iavaModel, DeploymentPatchCatalog deploymentPatchData,
                                     BulletinPatchCatalog bulletinPatchData,
                                     FilePatchCatalog filePatchData, RegistryPatchCatalog registryPatchData,
                                     ProductPatchCatalog productPatchData, List<PatchType> patchTypes,
                                     List<Severity> severities, Dictionary<int, Guid> replacementPatches,
                                     string cveLinkFormat)
        {
            _name = name;
            _version = version;
            _cveData = cveData;
            _iavaModel = iavaModel;
            _deploymentPatchData = deploymentPatchData;
            _filePatchData = filePatchData;
            _patchTypes = patchTypes;
            _severities = severities;
            _replacementPatches = replacementPatches;
            _bulletinPatchData = bulletinPatchData;
            _registryPatchData = registryPatchData;
            _productPatchData = productPatchData;
            _cveLinkFormat = cveLinkFormat;
            // ToLookup takes a snapshot, so items added to the IAVA model after construction are
            // not found by FindIavaItemByIavaId. Keys compare with the default case-sensitive
            // string comparer.
            _iavaIdToModelLookup = iavaModel.Items.ToLookup(item => item.IavaId);
        }

        public Version ContentVersion
        {
            get
            {
                return _version;
            }
        }

        public string CveLinkFormat
        {
            get
            {
                return _cveLinkFormat;
            }
        }

        internal CvePatchCatalog CveData
        {
            get
            {
                return _cveData;
            }
        }

        public IReadOnlyCollection<Cve> Cves
        {
            get
            {
                return _cveData.Cves;
            }
        }

        public BulletinPatchCatalog BulletinPatchData
        {
            get
            {
                return _bulletinPatchData;
            }
        }

        /// <summary>
        /// Deployment and DeploymentPatchData return the same object, one typed as the interface
        /// and one as the concrete catalog.
        /// </summary>
        public IDeploymentCatalogModel Deployment
        {
            get
            {
                return _deploymentPatchData;
            }
        }

        public DeploymentPatchCatalog DeploymentPatchData
        {
            get
            {
                return _deploymentPatchData;
            }
        }

        public IReadOnlyCollection<ProductWithServicePacks> DetectableProductsWithServicePacks
        {
            get
            {
                return _productPatchData.DetectableProductsWithServicePacksById.Values;
            }
        }

        public FilePatchCatalog FilePatchData
        {
            get
            {
                return _filePatchData;
            }
        }

        public IavaModel IavaModel
        {
            get
            {
                return _iavaModel;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// A live view of the bulletin catalog's patch dictionary, so patches from AddCustomPatch
        /// appear here; SelectAllPatches returns the same view.
        /// </summary>
        public IReadOnlyCollection<PatchMetadata> Patches
        {
            get
            {
                return _bulletinPatchData.PatchesByUid.Values;
            }
        }

        public IReadOnlyList<PatchType> PatchTypes
        {
            get
            {
                return _patchTypes;
            }
        }

        internal ProductPatchCatalog ProductPatchData
        {
            get
            {
                return _productPatchData;
            }
        }

        internal RegistryPatchCatalog RegistryPatchData
        {
            get
            {
                return _registryPatchData;
            }
        }

        internal IReadOnlyDictionary<int, Guid> ReplacementPatches
        {
            get
            {
                return _replacementPatches;
            }
        }

        public IReadOnlyList<Severity> Severities
        {
            get
            {
                return _severities;
            }
        }

        /// <summary>
        /// The indexer overwrites any patch with the same uid instead of throwing. The patch is not
        /// added to a bulletin or to the affected-product lookup.
        /// </summary>
        public void AddCustomPatch(PatchMetadata patch)
        {
            Argument.NotNull(patch, "patch");

            _bulletinPatchData.PatchesByUid[patch.PatchUid] = patch;
        }

        public void AddCustomPatchDeploymentInformation(Guid customPatchId, PackagingDataPatch patch)
        {
            Argument.NotNull(patch, "patch");

            _deploymentPatchData.AddCustomPatchDeploymentInformation(customPatchId, patch);
        }

        public void AddDetectableProduct(ProductWithServicePacks product)
        {
            Argument.NotNull(product, "product");

            // A product whose uid is already registered is logged and ignored, and the first entry
            // is kept.
            if (_productPatchData.DetectableProductsWithServicePacksById.ContainsKey(product.Uid))
            {
                Trace.Out().Warning("Tried to add a duplicate product name '{0}': ID {1}.",
                                    product.ProductName,
                                    product.Uid);
                return;
            }
            _productPatchData.DetectableProductsWithServicePacksById.Add(product.Uid, product);
        }

        public void AddFileById(int fileId, string fileName, int fileLocationId)
        {
            // Dictionary.Add throws ArgumentException if fileId already exists.
            _filePatchData.FilesById.Add(fileId, new AssessmentFile(fileId, fileName, fileLocationId));
        }

        public void AddFileLocation(int locationId, string path)
        {
            _filePatchData.FileLocationsById.Add(locationId, path);
        }

        public void AddRegistryDetails(int testId, RegistryDetails registryInfo)
        {
            _registryPatchData.RegistryDetailsByTestId.Add(testId, registryInfo);
        }

        public void AddRegistryLocation(int locationId, string path)
        {
            _registryPatchData.RegistryLocations.Add(locationId, path);
        }

        public void AddServicePack(Guid servicePackId, ServicePackEntity servicePack)
        {
            // Indexer assignment replaces any service pack already stored under servicePackId.
            _productPatchData.ServicePacks[servicePackId] = servicePack;
        }

        public void AssociateServicePack(UpdateDownload download, Guid productUid, ServicePackEntity
                                                                                       affectedServicePack)
        {
            Argument.NotNull(download, "download");
            Argument.NotNull(affectedServicePack, "affectedServicePack");

            ProductWithServicePacks product;
            // An unknown productUid is silently ignored, and nothing is associated.
            if (_productPatchData.DetectableProductsWithServicePacksById.TryGetValue(productUid, out product))
            {
                product.Associate(affectedServicePack);
            }
        }

        public Bulletin FindBulletin(string bulletinId)
        {
            return BulletinPatchData.FindBulletin(bulletinId);
        }

        /// <summary>
        /// Gives null when no patch has this uid, and otherwise the bulletin the patch refers to.
        /// </summary>
        public Bulletin FindBulletin(Guid patchUid)
        {
            var patch = FindPatch(patchUid);
            return patch != null ? patch.Bulletin : null;
        }

        public IReadOnlyCollection<Cve> FindCveIdsByPatchId(Guid patchUid)
        {
            // The result comes from the CVE catalog's ratings keyed by patch uid, wrapped as a
            // read-only collection.
            return CveData.CveRatingsByPatchId[patchUid].AsReadOnlyCollection();
        }

        /// <summary>
        /// Flattens each detectable product into one entry per service pack and copies the
        /// product's fields into each entry. Example: a product with two service packs yields two
        /// entries that share the product uid, and a product with no service packs yields none.
        /// </summary>
        public IReadOnlyCollection<DetectableProduct> FindDetectableProducts()
        {
            var result = new List<DetectableProduct>();

            foreach (var product in ProductPatchData.DetectableProductsWithServicePacksById.Values)
            {
                result.AddRange(product.ServicePacks.Select(sp => new DetectableProduct(product.Uid,
                                                                                        product.ProductName, sp.Name,
                                                                                        sp.Uid, product.IsCustom,
                                                                                        product.VendorId,
                                                                                        product.EndOfLife,
                                                                                        product.EndOfLifeInformation)));
            }

            return result;
        }

        public PatchMetadata FindPatch(Guid patchUid)
        {
            // Null when the uid is unknown.
            return BulletinPatchData.PatchesByUid.GetValueOrDefault(patchUid);
        }

        public ProductWithServicePacks FindProduct(Guid productUid)
        {
            return ProductPatchData.DetectableProductsWithServicePacksById.GetValueOrDefault(productUid);
        }

        public IavaItem[] FindIavaItemByIavaId(string iavaId)
        {
            Argument.NotNullOrEmpty(iavaId, "iavaId");

            // The ILookup indexer returns an empty sequence for an unknown key, so an id with no
            // items gives an empty array rather than an exception.
            return _iavaIdToModelLookup[iavaId].ToArray();
        }

        public IReadOnlyCollection<PatchMetadata> SelectAllPatches()
        {
            return _bulletinPatchData.PatchesByUid.Values;
        }
    }
}
