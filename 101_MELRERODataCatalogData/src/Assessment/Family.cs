/*
 * Holds one product family, with its id, its name and the list of versions read from XML, and can
 * flatten the products of those versions into one list. Deserialize expects the reader on a family
 * element and reads its id and name attributes. It then builds one ProductVersion per version
 * element, passing down the vendor id and the family id so each version carries its owner.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using MELRERO.Core;
using MELRERO.Core.Xml;

namespace MELRERO.Data.CatalogData.Assessment
{
    /// <summary>
    /// Defines a Family of products with similar attributes and applicable patches.
    /// </summary>
    public sealed class Family
    {
        #region Fields
        private readonly int _id;
        private readonly string _name;
        private readonly IReadOnlyList<ProductVersion> _versions;
        #endregion

        #region Constructors

        internal Family(int id, string name, IReadOnlyList<ProductVersion> versions)
        {
            _id = id;
            _name = name;
            _versions = versions;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the Id.
        /// </summary>
        public int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Gets the name of the family.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets the versions.
        /// </summary>
        public IReadOnlyList<ProductVersion> Versions
        {
            get { return _versions; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Selects all products.
        /// </summary>
        /// <returns>List of products.</returns>
        public IList<ProductWithServicePacks> SelectAllProducts()
        {
            // A new list is built on each call, so callers may change it without touching the
            // family. Products keep the order of their versions, and the list is empty when there
            // are no versions or the versions hold no products.
            var result = new List<ProductWithServicePacks>();
            foreach (var version in _versions)
            {
                result.AddRange(version.Products);
            }

            return result;
        }

        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", Justification = "Xml")]
        internal static Family Deserialize(XmlReader reader, int vendorId)
        {
            reader.MustBeOnElement("family");
            var id = reader.GetAttributeAsInt32("id");
            var name = reader.GetAttributeAsString("name");
            // Puts the reader back on the family element before it navigates to the element's
            // children.
            reader.MoveToElement();
            var versions = new List<ProductVersion>();
            reader.ReadToDescendant("version");
            // ReadToDescendant finds the first version element at any depth, and ReadToNextSibling
            // then walks that element's siblings. When no version is found the loop does not run
            // and the family gets an empty list.
            while (reader.IsOnElement("version"))
            {
                versions.Add(ProductVersion.Deserialize(reader, vendorId, id));
                reader.ReadToNextSibling("version");
            }

            return new Family(id, name, versions);
        }
        #endregion
    }
}
