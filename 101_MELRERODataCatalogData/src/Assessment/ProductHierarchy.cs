/*
 * Reads the product catalog from the products.xml part of a package into vendors, each holding its
 * families. Version elements hold products, and each product holds its service-pack levels. Each
 * Deserialize method checks its own element, reads the attributes and loops over the child
 * elements. Vendor, family and version ids are passed down so every product records where it sits.
 * A product can also find a service pack by ordinal and turn it into a deployable download through
 * the deployment catalog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Xml;
using MELRERO.Engines;
using MELRERO.Engines.Packaging;

namespace MELRERO.Data.CatalogData.Assessment
{
    /// <summary>
    /// One vendor from products.xml, with its id, name and families as read by Deserialize.
    /// </summary>
    public sealed class ProductVendorHierarchy
    {
        private readonly IReadOnlyList<Family> _families;
        private readonly int _id;
        private readonly string _name;

        internal ProductVendorHierarchy(int id, string name, IReadOnlyList<Family> families)
        {
            _id = id;
            _name = name;
            _families = families;
        }

        public IReadOnlyList<Family> Families => _families;

        public int Id => _id;

        public string Name => _name;

        /// <summary>
        /// Builds a new list on each call by appending the products of every family in family
        /// order, so callers may change the result.
        /// </summary>
        public IList<ProductWithServicePacks> SelectAllProducts()
        {
            var products = new List<ProductWithServicePacks>();

            foreach (var family in _families)
            {
                products.AddRange(family.SelectAllProducts());
            }

            return products;
        }

        internal static ProductVendorHierarchy Deserialize(XmlReader reader)
        {
            reader.MustBeOnElement("vendor");

            var id = reader.GetAttributeAsInt32("id");
            var name = reader.GetAttributeAsString("name");

            // Returns the reader from any attribute to the vendor element, so that the descendant
            // search below starts from the element.
            reader.MoveToElement();

            var families = new List<Family>();

            // Moves to the first family child. The loop runs while the reader sits on a family
            // element, and each family receives the vendor id.
            reader.ReadToDescendant("family");

            while (reader.IsOnElement("family"))
            {
                families.Add(Family.Deserialize(reader, id));
                reader.ReadToNextSibling("family");
            }

            return new ProductVendorHierarchy(id, name, families);
        }

        /// <summary>
        /// Opens the products.xml part and reads it with a content-only reader. The using blocks
        /// dispose both the reader and the stream when parsing ends, including when it throws.
        /// </summary>
        internal static IReadOnlyList<ProductVendorHierarchy> Parse(SecurePackageAccessor containerAccessor)
        {
            using (var productsStream = containerAccessor.OpenPart("products.xml"))
            using (var reader = productsStream.CreateContentOnly())
                return ParseProducts(reader);
        }

        /// <summary>
        /// Descends to the products root and requires it. It then deserializes each vendor child in
        /// document order and returns them as an array.
        /// </summary>
        private static IReadOnlyList<ProductVendorHierarchy> ParseProducts(XmlReader reader)
        {
            var vendorPackages = new List<ProductVendorHierarchy>();

            reader.ReadToDescendant("products");
            reader.MustBeOnElement("products");

            reader.ReadToDescendant("vendor");

            while (reader.IsOnElement("vendor"))
            {
                vendorPackages.Add(Deserialize(reader));
                reader.ReadToNextSibling("vendor");
            }

            return vendorPackages.ToArray();
        }
    }

    /// <summary>
    /// One product version with its alias, its major number, an optional minor number and the
    /// products listed under it.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Alias = {Alias}, ID = {Id}")]
    public sealed class ProductVersion
    {
        private readonly string _alias;
        private readonly int _id;
        private readonly int _major;
        private readonly int? _minor;
        private readonly IReadOnlyList<ProductWithServicePacks> _products;

        internal ProductVersion(int id, string alias, int major, int? minor, IReadOnlyList<ProductWithServicePacks> products)
        {
            _id = id;
            _alias = alias;
            _major = major;
            _minor = minor;
            _products = products;
        }

        public string Alias => _alias;

        /// <summary>
        /// Taken from the first product, so a version with zero products has a null family id.
        /// </summary>
        public int? FamilyId => _products.Count == 0 ? (int?) null : _products[0].FamilyId;

        public int Id => _id;

        public int Major => _major;

        public int? Minor => _minor;

        public IReadOnlyList<ProductWithServicePacks> Products => _products;

        /// <summary>
        /// Reads a version element. Minor is null when that attribute is absent. Each product is
        /// read through a subtree reader and receives the vendor id, the family id and this
        /// version's id.
        /// </summary>
        internal static ProductVersion Deserialize(XmlReader reader, int vendorId, int familyId)
        {
            reader.MustBeOnElement("version");

            var id = reader.GetAttributeAsInt32("id");
            var alias = reader.GetAttributeAsString("alias");
            var major = reader.GetAttributeAsInt32("major");
            var minor = reader.GetOptionalAttributeAsInt32("minor");

            reader.MoveToElement();

            var products = new List<ProductWithServicePacks>();

            reader.ReadToDescendant("product");

            while (reader.IsOnElement("product"))
            {
                products.Add(ProductWithServicePacks.Deserialize(reader.ReadSubtree(), vendorId, familyId, id));
                reader.ReadToNextSibling("product");
            }

            return new ProductVersion(id, alias, major, minor, products);
        }
    }

    /// <summary>
    /// A product with its lifecycle data and architectures. Its service packs are indexed both by
    /// uid and by ordinal. Equality and the hash code use only the uid.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("ProductName = {ProductName}")]
    public sealed class ProductWithServicePacks : IEquatable<ProductWithServicePacks>
    {
        private readonly IReadOnlyCollection<Engines.Architecture> _architecture;
        private readonly DateTime _createdOn;
        private readonly DateTime? _endOfLife;
        private readonly string _endOfLifeInformation;
        private readonly int? _familyId;
        private readonly bool _isCustom;
        private readonly bool _isOperatingSystem;
        private readonly DateTime _lastRevisedOn;
        private readonly string _productName;
        /// <summary>
        /// Every associated service pack goes into both dictionaries. This one is keyed by uid and
        /// backs ServicePacks, and the next one is keyed by ordinal for FindServicePack.
        /// </summary>
        private readonly Dictionary<Guid, ServicePackEntity> _servicePacks = new Dictionary<Guid, ServicePackEntity>();
        private readonly Dictionary<int, ServicePackEntity> _servicePacksByOrdinal = new Dictionary<int, ServicePackEntity>();
        private readonly Guid _uid;
        private readonly int? _vendorId;
        private readonly int? _versionId;

        public ProductWithServicePacks(Guid uid, string productName, bool isCustom, int? vendorId, int? familyId, int? versionId, DateTime? endOfLife, string endOfLifeInformation, bool isOperatingSystem, DateTime createdOn, DateTime lastedRevisedOn, IReadOnlyCollection<Engines.Architecture> architecture)
        {
            _uid = uid;
            _productName = productName;
            _isCustom = isCustom;
            _vendorId = vendorId;
            _familyId = familyId;
            _versionId = versionId;
            _endOfLife = endOfLife;
            _endOfLifeInformation = endOfLifeInformation;
            _isOperatingSystem = isOperatingSystem;
            _lastRevisedOn = lastedRevisedOn;
            _createdOn = createdOn;
            _architecture = architecture;
        }

        public IReadOnlyCollection<Engines.Architecture> Architectures => _architecture;

        public DateTime CreatedOn => _createdOn;

        public DateTime? EndOfLife => _endOfLife;

        public string EndOfLifeInformation => _endOfLifeInformation;

        public int? FamilyId => _familyId;

        public bool IsCustom => _isCustom;

        public bool IsOperatingSystem => _isOperatingSystem;

        public DateTime LastRevisedOn => _lastRevisedOn;

        public string ProductName => _productName;

        public IReadOnlyCollection<ServicePackEntity> ServicePacks => _servicePacks.Values;

        public Guid Uid => _uid;

        public int? VendorId => _vendorId;

        public int? VersionId => _versionId;

        /// <summary>
        /// Stores the pack under its ordinal and under its uid. A later pack with the same ordinal
        /// or the same uid replaces the earlier one in that index. For example, associating packs
        /// with ordinals 0 and 1 makes FindServicePack(1) return the second pack, and ServicePacks
        /// then holds two entries.
        /// </summary>
        public void Associate(ServicePackEntity servicePack)
        {
            Argument.NotNull(servicePack, nameof(servicePack));

            _servicePacksByOrdinal[servicePack.Ordinal] = servicePack;
            _servicePacks[servicePack.Uid] = servicePack;
        }

        /// <summary>
        /// Returns null when no associated pack has that ordinal.
        /// </summary>
        public ServicePackEntity FindServicePack(int spOrdinal)
        {
            return _servicePacksByOrdinal.GetValueOrDefault(spOrdinal);
        }

        /// <summary>
        /// Resolves the ordinal to a local service pack, then looks up that pack's uid in the
        /// deployment catalog and builds a download from both. Returns null if either lookup finds
        /// nothing.
        /// </summary>
        public PatchPackaging.UpdateDownload SelectDeployableServicePack(IDeploymentCatalogModel deploymentCatalogModel, int spOrdinal)
        {
            Argument.NotNull(deploymentCatalogModel, nameof(deploymentCatalogModel));

            var servicePack = FindServicePack(spOrdinal);
            if (servicePack == null) return null;

            var dServicePack = deploymentCatalogModel.FindServicePack(servicePack.Uid);
            if (dServicePack == null) return null;
            return PatchPackaging.UpdateDownload.Create(deploymentCatalogModel, this, dServicePack);
        }

        #region Miscellaneous

        public override bool Equals(object obj)
        {
            return Equals(obj as ProductWithServicePacks);
        }

        public override int GetHashCode()
        {
            return _uid.GetHashCode();
        }

        #endregion

        #region IEquatable<> Implementation

        public bool Equals(ProductWithServicePacks other)
        {
            return ReferenceEquals(other, this) || (!ReferenceEquals(other, null) && _uid == other._uid);
        }

        #endregion

        #region Serialization

        /// <summary>
        /// The reader comes from ReadSubtree and starts before any node, so the first Read is
        /// needed to land on the product element.
        /// </summary>
        internal static ProductWithServicePacks Deserialize(XmlReader reader, int vendorId, int familyId, int versionId)
        {
            reader.Read();
            reader.MustBeOnElement("product");

            var productUid = Engines.ResultEntities.Patch.PatchIdentifierExtensions.CreateUid(reader.GetAttributeAsInt32("id"));
            var name = reader.GetAttributeAsString("name");
            // runLevel holds the optional endOfLife date and becomes the product's EndOfLife.
            var runLevel = reader.GetOptionalAttributeAsDateTime("endOfLife");
            var createdOn = reader.GetAttributeAsDateTime("createdOn");
            var updatedOn = reader.GetAttributeAsDateTime("updatedOn");
            // isOs defaults to false when absent. lifecycleUrl defaults to an empty string, is
            // interned, and is stored as EndOfLifeInformation.
            var isOs = reader.GetOptionalAttributeAsBoolean("isOs") ?? false;
            var lifecycleUrl = string.Intern(reader.GetOptionalAttributeAsString("lifecycleUrl") ?? string.Empty);

            // Returns to the product element, then reads once to reach its first child, where an
            // architectures element is expected if there is one.
            reader.MoveToElement();
            reader.Read();

            IReadOnlyCollection<Engines.Architecture> architectures;

            if (reader.IsOnElement("architectures"))
            {
                var list = new List<Engines.Architecture>();
                reader.ReadToDescendant("architecture");

                // ReadElementContentAsString reads the text and also moves past the element, so
                // the loop advances without a sibling call. Each text is converted by Parse.
                while (reader.IsOnElement("architecture"))
                {
                    list.Add(reader.ReadElementContentAsString().Parse());
                }

                // Steps past the closing architectures tag so the reader can reach a following
                // levels element.
                reader.Read();
                architectures = list;
            }
            else
            {
                // A product without architectures gets an empty collection instead of null.
                architectures = Array.Empty<Engines.Architecture>();
            }

            // Products read from the catalog are never custom: isCustom is always passed as false
            // here.
            var product = new ProductWithServicePacks(productUid, name, false, vendorId, familyId, versionId, runLevel, lifecycleUrl, isOs, createdOn, updatedOn, architectures);

            if (reader.IsOnElement("levels"))
            {
                reader.ReadToDescendant("level");

                // Each level element becomes a service pack that is associated with the product by
                // ordinal and by uid.
                while (reader.IsOnElement("level"))
                {
                    var servicePack = ServicePackEntity.Deserialize(reader);
                    product.Associate(servicePack);

                    reader.ReadToNextSibling("level");
                }

                reader.Read();
            }

            return product;
        }

        #endregion
    }
}
