/*
 * Turns the catalog's vendor → family → product version → product → service pack tree into nested
 * API models, built eagerly through constructors. ToResults maps each vendor and, if there are
 * any, adds a "next" link. That link starts one past the highest vendor Id and repeats the query's
 * Count. NameId is the shared base with a name, an Int32 id and an optional Guid. Family,
 * ProductVersion and Vendor extend it with a null Guid, and service-pack levels use it with their
 * ordinal and Uid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using MELRERO.Data.CatalogData.Assessment;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    ///   Supports serialization of the vendor, family and product hierarchy.
    /// </summary>

    internal static class VendorFamilyProductHierarchy // ----------------- begin class
    {
        internal static Results<Vendor> ToResults(
            QueryInput query,
            IEnumerable<ProductVendorHierarchy> hierarchy,
            ApiController controller)
        {
            var vendors = hierarchy.Select(v => new Vendor(v)).ToArray();

            // No vendors means no next link. A non-empty page always gets one, even if it was the
            // last page.
            if (vendors.Length == 0)
            {
                return Results.Create(Array.Empty<Vendor>());
            }

            const String next = "next";

            // Paging follows the highest Id, not list order. For vendors with Ids 3, 9 and 5,
            // start is 10.
            var start = vendors.Max(id => id.Id) + 1;

            var uri = controller.Url.Link("v1.0_Metadata_Vendor", new { count = query.Count, start });

            return Results.Create(vendors, new Links { { next, new Link(uri) } });
        }


        public sealed class Family : NameId // ----------------------------- begin class
        {
            private readonly NameId[] _legacyProducts;
            private readonly ProductVersion[] _versions;

            /// <summary>
            /// Families have no Guid, so the base gets null for Uid.
            /// </summary>
            internal Family(MELRERO.Data.CatalogData.Assessment.Family family) : base(
                family.Name,
                family.Id,
                null)
            {
                _versions = family.Versions.Select(v => new ProductVersion(v)).ToArray();
                // Builds two views of the same versions: full ProductVersion models, and a flat
                // list that uses each version's Alias and Id. Both arrays come from
                // family.Versions in the same order.
                _legacyProducts = family.Versions.Select(v => new NameId(v.Alias, v.Id, null)).ToArray();
            }


            /// <include file='Family.xml' path='Models/Model[@name="Family"]/Members/Member[@name="Products"]/Docs/*'/>
            public NameId[] Products => _legacyProducts;


            /// <include file='Family.xml' path='Models/Model[@name="Family"]/Members/Member[@name="ProductVersions"]/Docs/*'/>
            public ProductVersion[] ProductVersions => _versions;
        } //------------------------------------------------------- end class


        /// <summary>
        /// Shared base for several levels of the tree. The meaning of Id depends on the level: a
        /// catalog Id for families, versions and vendors, and a service pack Ordinal for product
        /// levels.
        /// </summary>
        internal class NameId // ------------------------------------------- begin class
        {
            private readonly Int32 _id;
            private readonly String _name;
            private readonly Guid? _uid;

            /// <include file='NameId.xml' path='Models/Model[@name="NameId"]/Members/Ctor[@name="Default"]/*'/>
            internal NameId(String name, Int32 id, Guid? uid)
            {
                _name = name;
                _id = id;
                _uid = uid;
            }


            /// <include file='NameId.xml' path='Models/Model[@name="NameId"]/Members/Member[@name="Id"]/Docs/*'/>
            public Int32 Id => _id;


            /// <include file='NameId.xml' path='Models/Model[@name="NameId"]/Members/Member[@name="Name"]/Docs/*'/>
            public String Name => _name;


            /// <include file='NameId.xml' path='Models/Model[@name="NameId"]/Members/Member[@name="Uid"]/Docs/*'/>
            public Guid? Uid => _uid;
        } //--------------------------------------------------------- end class


        public sealed class Product // ------------------------------------- begin class
        {
            private readonly String _name;
            private readonly NameId[] _productLevels;
            private readonly Guid _uid;

            internal Product(MELRERO.Data.CatalogData.Assessment.ProductWithServicePacks product)
            {
                _name = product.ProductName;
                _uid = product.Uid;
                // A product without service packs gets null, not an empty array, so clients must
                // handle a missing ProductLevels. Each level uses the pack's Ordinal as its Id and
                // the pack's Uid as its Guid.
                _productLevels = product.ServicePacks.Count > 0
                    ? product.ServicePacks.Select(sp => new NameId(sp.Name, sp.Ordinal, sp.Uid)).ToArray()
                    : null;
            }


            /// <include file='Product.xml' path='Models/Model[@name="Product"]/Members/Member[@name="Name"]/Docs/*'/>
            public String Name => _name;


            /// <include file='Product.xml' path='Models/Model[@name="Product"]/Members/Member[@name="ProductLevels"]/Docs/*'/>
            public NameId[] ProductLevels => _productLevels;


            /// <include file='Product.xml' path='Models/Model[@name="Product"]/Members/Member[@name="Uid"]/Docs/*'/>
            public Guid Uid => _uid;
        } //--------------------------------------------------------- end class


        public sealed class ProductVersion : NameId // --------------------- begin class
        {
            private readonly Product[] _products;
            private readonly Version _version;

            internal ProductVersion(MELRERO.Data.CatalogData.Assessment.ProductVersion productVersion)
                : base(productVersion.Alias, productVersion.Id, null)
            {
                // A negative Major means no version, and Version is then null. A missing Minor
                // counts as 0, so Major 10 with no Minor gives "10.0". A negative Minor would make
                // the Version constructor throw ArgumentOutOfRangeException.
                _version = productVersion.Major < 0 ? null : new Version(
                    productVersion.Major,
                    productVersion.Minor ?? 0);

                _products = productVersion.Products.Select(product => new Product(product)).ToArray();
            }


            /// <include file='ProductVersion.xml' path='Models/Model[@name="ProductVersion"]/Members/Member[@name="Products"]/Docs/*'/>
            public Product[] Products => _products;


            /// <include file='ProductVersion.xml' path='Models/Model[@name="ProductVersion"]/Members/Member[@name="Version"]/Docs/*'/>
            public String Version => _version?.ToString();
        } //--------------------------------------------------------- end class


        internal sealed class Vendor : NameId // --------------------------- begin class
        {
            private readonly Family[] _families;

            internal Vendor(ProductVendorHierarchy vendor) : base(vendor.Name, vendor.Id, null)
            {
                // Builds the whole subtree for each vendor in the constructor, so the full
                // hierarchy is in memory before serialization.
                _families = vendor.Families.Select(f => new Family(f)).ToArray();
            }


            /// <include file='Vendor.xml' path='Models/Model[@name="Vendor"]/Members/Member[@name="Families"]/Docs/*'/>
            public Family[] Families => _families;
        } //--------------------------------------------------------- end class
    } //------------------------------------------------------------- end class
}
