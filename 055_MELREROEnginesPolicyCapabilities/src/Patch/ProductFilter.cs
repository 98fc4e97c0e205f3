using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using MELRERO.Core;
using MELRERO.Engines.Policy.Capabilities.Properties;

namespace MELRERO.Engines.Policy.Capabilities.Patch
{
    /// <summary>
    /// Represents product filters.
    /// </summary>
    public sealed class ProductFilterEntry
    {
        private readonly FilterOperation _filterOperation;
        private readonly ProductFilterType _entityType;
        private readonly int _entityId;

        /// <summary>
        /// Initializes a new instance of the ProductFilterEntry class.
        /// </summary>
        /// <param name="filterOperation">Filter operation (include or exclude).</param>
        /// <param name="entityType">Product filter type.</param>
        /// <param name="id">Entity id.</param>
        public ProductFilterEntry(FilterOperation filterOperation, ProductFilterType entityType, int id)
        {
            // ScanAll makes no sense for a single product entry; only include or exclude entries
            // are allowed, which the filter grouping depends on.
            if (filterOperation == FilterOperation.ScanAll)
                throw new ArgumentException(Resources.FilterOptionNotSupported, nameof(filterOperation));

            _filterOperation = filterOperation;
            _entityType = entityType;
            _entityId = id;
        }

        /// <summary>
        /// Gets the filter operation.
        /// </summary>
        public FilterOperation FilterOperation => _filterOperation;

        /// <summary>
        /// Gets the type of product to include or exclude from the scan.
        /// </summary>
        public ProductFilterType EntityType => _entityType;

        /// <summary>
        /// Gets the product entity identifier to include or exclude.
        /// </summary>
        public int EntityId => _entityId;
    }

    /// <summary>
    /// Represents all product filter entries for a scan task.
    /// </summary>
    public sealed class ProductFilter
    {
        private readonly ProductFilterEntry[] _entries;

        /// <summary>
        /// The entries are copied to an array, so the filter does not change after it is built.
        /// </summary>
        public ProductFilter(IEnumerable<ProductFilterEntry> entries)
        {
            Argument.NotNull(entries, nameof(entries));

            _entries = entries.ToArray();
        }

        /// <summary>
        /// Gets a collection of filter entries.
        /// </summary>
        public IReadOnlyList<ProductFilterEntry> FilterEntries => _entries;

        internal void WriteTo(XmlWriter writer)
        {
            Argument.NotNull(writer, nameof(writer));

            // With no entries nothing is written, so no product filtering is applied.
            if (_entries.Length == 0)
                return;

            // A lookup returns an empty sequence for a missing key, so a set with only includes or
            // only excludes does not throw.
            var groups = _entries.ToLookup(entry => entry.FilterOperation);

            WriteFilterSet("ProductIncludeFilters", groups[FilterOperation.ScanSelected].ToArray(), writer);
            WriteFilterSet("ProductExcludeFilters", groups[FilterOperation.SkipSelected].ToArray(), writer);
        }

        private static string ToFilterElementName(ProductFilterType entityType)
        {
            switch (entityType)
            {
                case ProductFilterType.Vendor:
                    return "Vendor";
                case ProductFilterType.Family:
                    return "Family";
                case ProductFilterType.Product:
                    return "Product";
                case ProductFilterType.Version:
                    return "Version";
                default:
                    throw new ArgumentOutOfRangeException(nameof(entityType), entityType,
                        Resources.InvalidEntityType);
            }
        }

        private static void WriteFilterSet(string name, IReadOnlyCollection<ProductFilterEntry> entries,
            XmlWriter writer)
        {
            // Empty sets are left out, so no empty container element reaches the engine.
            if (entries.Count == 0)
                return;

            writer.WriteStartElement(name);
            foreach (var entry in entries)
            {
                writer.WriteStartElement(ToFilterElementName(entry.EntityType));
                writer.WriteAttributeString("ID", XmlConvert.ToString(entry.EntityId));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
}
