using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Newtonsoft.Json;
using MELRERO.CatalogData;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Engines.Policy.Capabilities.Patch;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Represents the patch metadata used to assess managed computers for missing patches.
    /// </summary>
    public sealed class PatchMetadata
    {
        private readonly IReadOnlyCollection<Guid> _affectedProducts;
        private readonly String                    _bulletinId;
        private readonly DateTime?                 _bulletinReleaseDate;
        private readonly String                    _bulletinTitle;
        private readonly IReadOnlyList<String>     _cves;
        private readonly Int32?                    _familyId;
        private readonly String                    _familyName;
        private readonly Int64?                    _fileSize;
        private readonly String                    _iava;
        private readonly Boolean                   _isCustom;
        private readonly String                    _kb;
        private readonly Links                     _links;
        private readonly String                    _name;
        private readonly Guid                      _patchId;
        private readonly KnownPatchType            _patchType;
        private readonly DateTime?                 _releaseDate;
        private readonly String                    _replacedBy;
        private readonly String                    _summary;
        private readonly Int32?                    _vendorId;
        private readonly String                    _vendorName;
        private readonly PatchSeverity             _vendorSeverity;

        internal PatchMetadata(PatchInformation patchInformation, IReadOnlyList<String> cves,
                               String iava, Int64? fileSize, Int32? vendorId, String vendorName,
                               Family family, IReadOnlyCollection<Guid> affectedProducts, Links links)
        {
            _patchId = patchInformation.PatchMetadata.PatchUid;
            _bulletinId = patchInformation.BulletinId;
            _bulletinReleaseDate = patchInformation.PatchMetadata.Bulletin.Posted;
            _bulletinTitle = patchInformation.PatchMetadata.Bulletin.Title;
            _summary = patchInformation.PatchMetadata.Bulletin.Summary;
            _kb = patchInformation.PatchMetadata.KB;
            // An empty CVE list is stored as null so the field reads as absent, not as [].
            _cves = cves?.Count > 0 ? cves : null;
            // Cast straight from the catalog ID; values with no PatchSeverity member stay as raw
            // numbers and serialize as such.
            _vendorSeverity = (PatchSeverity)patchInformation.PatchMetadata.SeverityId;
            _patchType = patchInformation.PatchMetadata.PatchType;
            _releaseDate = patchInformation.ReleaseDate;
            _isCustom = patchInformation.PatchMetadata.IsCustom;
            _iava = iava;
            _fileSize = fileSize;
            _replacedBy = patchInformation.SupersededByBulletin;
            _name = patchInformation.PatchName;
            _vendorName = vendorName;
            _vendorId = vendorId;
            // Family must be non-null here; the constructor dereferences it without a check.
            _familyId = family.Id;
            _familyName = family.Name;
            _affectedProducts = affectedProducts;
            _links = links;
        }
        /// <summary>
        /// Gets a <see cref="IReadOnlyCollection{T}"/> with <see cref="System.Guid"/> values that represent affected product identifier.
        /// </summary>
        public IReadOnlyCollection<Guid> AffectedProducts { get => _affectedProducts; }
        /// <summary>
        /// Gets a <see cref="System.String"/> value that represents the software vendor's bulletin identifier under which the patch is released.
        /// </summary>
        public String BulletinId { get =>  _bulletinId; }
        /// <summary>
        /// Gets a <see cref="System.DateTime"/> value that represents the date and time when the bulletin was released.
        /// </summary>
        public DateTime? BulletinReleaseDate { get => _bulletinReleaseDate; }
        /// <summary>
        /// Gets a <see cref="System.String"/> value that represents the title of the software vendor’s bulletin under which the patch is released.
        /// </summary>
        public String BulletinTitle { get => _bulletinTitle; }
        /// <summary>
        /// Gets an <see cref="IReadOnlyList{T}"/> of Common Vulnerabilities and Exposures identifiers.
        /// </summary>
        public IReadOnlyList<String> Cves { get => _cves; }
        /// <summary>
        /// Gets a <see cref="System.Int32"/> value that represents the unique identifier of the family to which the patch belongs.
        /// </summary>
        public Int32? FamilyId { get => _familyId; }
        /// <summary>
        /// Gets a <see cref="System.String"/> value that represents the name of the family to which the patch belongs.
        /// </summary>
        public String FamilyName { get => _familyName; }
        /// <summary>
        /// Gets a <see cref="System.Int64"/> value that represents the size, in bytes, of the file that the patch contains.
        /// </summary>
        public Int64? FileSize { get => _fileSize; }
        /// <summary>
        /// Gets a <see cref="System.String"/> value that represent the identifier of the Information Assurance Vulnerability Alert associated with the patch.
        /// </summary>
        public String Iava { get => _iava; }
        /// <summary>
        /// Gets a <see cref="System.Boolean"/> value that determines whether the patch is custom patch.
        /// </summary>
        public Boolean IsCustom { get =>  _isCustom; }
        /// <summary>
        /// Gets a <see cref="System.String"/> value that represents the Microsoft Knowledge Base number.
        /// </summary>
        public String KB { get => _kb; }
        /// <summary>
        /// Gets a <see cref="Links"/> value that represents HATEOAS links to other useful API endpoints.
        /// </summary>
        public Links Links { get => _links; }
        /// <summary>
        ///  Get a <see cref="System.String"/> value that represents the title of the patch.
        /// </summary>
        public String Name { get => _name; }
        /// <summary>
        /// Gets a <see cref="System.Guid"/> value that represents the unique patch identifier.
        /// </summary>
        public Guid PatchId { get => _patchId; }
        /// <summary>
        /// Gets a <see cref="KnownPatchType"/> value enumeration that represents the impact category of the patch.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public KnownPatchType PatchType { get => _patchType; }
        /// <summary>
        /// Gets a <see cref="System.DateTime"/> value that represents the date and time when the patch was released.
        /// </summary>
        public DateTime? ReleaseDate { get => _releaseDate; }
        /// <summary>
        /// Gets a <see cref="System.String"/> value that represents the bulletin identifier of the subsequent patch superseding this one.
        /// </summary>
        public String ReplacedBy { get => _replacedBy; }
        /// <summary>
        /// Gets a <see cref="System.String"/> value that represents the summary of the bulletin under which the patch is released.
        /// </summary>
        public String Summary { get => _summary; }
        /// <summary>
        /// Gets a <see cref="System.Int32"/> value that represents the unique identifier of the vendor of the patch.
        /// </summary>
        public Int32? VendorId { get => _vendorId; }
        /// <summary>
        /// Gets a <see cref="System.String"/> value that represents the name of the vendor of the patch.
        /// </summary>
        public String VendorName { get => _vendorName; }
        /// <summary>
        /// Gets the severity of the vulnerabilities the patch remediates according to the vendor who issued it. 
        /// </summary> 
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PatchSeverity VendorSeverity { get => _vendorSeverity; }

        internal static PatchMetadata CreatePatch(ApiController controller, PatchInformation patchInformation,
                                                   WindowsPatchCatalog catalog)
        {
            String[] cves = catalog.FindCveIdsByPatchId(patchInformation.PatchMetadata.PatchUid)
                                   .Select(cve => cve.CveId)
                                   .ToArray();
            // The IAVA model may be missing from the catalog, in which case Iava is null.
            IavaItem iavaItem = catalog.IavaModel?.Find(patchInformation.BulletinId, patchInformation.PatchMetadata.KB);
            Int64? fileSize = patchInformation.PatchMetadata.PatchUid.FindDefaultFileSize(catalog);
            ProductVendorHierarchy vendor = patchInformation.PatchMetadata.FindPatchVendor(catalog);
            Family family = patchInformation.PatchMetadata.FindPatchFamily(catalog);
            // A patch without affected products gives a null array, not an empty one.
            Guid[] affectedProduct = patchInformation.PatchMetadata.AffectedProducts?
                                                                   .Select(product => product.ProductUid)
                                                                   .ToArray();
            // Assumes FindPatchVendor always returns a vendor; a null result throws here.
            return new PatchMetadata(patchInformation, cves, iavaItem?.IavaId, fileSize, vendor.Id, vendor.Name, family,
                                      affectedProduct, BuildLinks(controller, patchInformation.PatchMetadata.PatchUid));
        }

        internal static Results<PatchMetadata> ToResult(PatchMetadataQueryInput query, ApiController controller,
                                                         Guid? nextUid, Guid? previousUid,
                                                         IReadOnlyList<PatchMetadata> patchMetadata)
        {
            // With neither neighbour page, the result carries no links object.
            if (!nextUid.HasValue && !previousUid.HasValue) return Results.Create(patchMetadata);

            var links = new Links();

            if (nextUid.HasValue)
            {
                // The next and previous links repeat every filter and sort value so the neighbour
                // page uses the same query; a new query filter must be added to both.
                String nextLink = controller.Url.Link("v1.0_PatchMetadata", new { query.Count, uid = nextUid.Value, query.VendorIds,
                                                                            query.FamilyIds, query.ProductVersionIds, query.OrderBy,
                                                                            query.SortOrder });
                links.Add("next", new Link(nextLink));
            }

            if (previousUid.HasValue)
            {
                String previousLink = controller.Url.Link("v1.0_PatchMetadata", new { query.Count, uid = previousUid.Value, query.VendorIds,
                                                                                query.FamilyIds, query.ProductVersionIds, query.OrderBy,
                                                                                query.SortOrder });
                links.Add("previous", new Link(previousLink));
            }

            return Results.Create(patchMetadata, links);
        }

        private static Links BuildLinks(ApiController controller, Guid id)
        {
            String selfLink = controller.Url.Link("v1.0_PatchMetadata_Id", new { id });
            return new Links { { "self", new Link(selfLink) } };
        }
    }
}
