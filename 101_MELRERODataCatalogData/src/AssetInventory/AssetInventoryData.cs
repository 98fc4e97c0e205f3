/*
 * Reads the asset catalog XML into categories and query column descriptions, then applies
 * localized aliases to those columns. Parse expects a root assetCatalog element with a version
 * attribute; it skips the templates section, records each category with its WMI query names, and
 * records each query's result columns. Each column starts with its own name as alias and an empty
 * description. MapAliases then looks up the current culture's locale in the AssetCatalogMetadata
 * passed to the constructor and overwrites the columns it finds. That metadata must already be
 * parsed, because before parsing its Find returns a null default.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Data.CatalogData.Properties;

namespace MELRERO.Data.CatalogData.AssetInventory
{
    /// <summary>
    /// Class that represents a localization alias of the asset catalog.
    /// </summary>
    public class AssetCatalogAlias
    {
        private readonly string _alias;
        private readonly string _description;
        private readonly string _name;

        internal AssetCatalogAlias(string name, string alias, string description)
        {
            _name = name;
            _alias = alias;
            _description = description;
        }

        /// <summary>
        /// Gets the row alias value.
        /// </summary>
        public string Alias => _alias;

        /// <summary>
        /// Gets the row description value.
        /// </summary>
        public string Description => _description;

        /// <summary>
        /// Gets the name of the row.
        /// </summary>
        public string Name => _name;
    }

    /// <summary>
    /// Class AssetCatalogQueryAlias.
    /// </summary>
    public sealed class AssetCatalogQueryAlias : AssetCatalogAlias
    {
        private readonly Dictionary<string, AssetCatalogAlias> _columns;

        /// <summary>
        /// The query alias itself carries no description.
        /// </summary>
        internal AssetCatalogQueryAlias(string name, string alias, IEnumerable<AssetCatalogAlias> columns)
            : base(name, alias, null)
        {
            // Keyed by the column name given in the catalog; ToDictionary throws ArgumentException
            // on a duplicate name.
            _columns = columns.ToDictionary(column => column.Name);
        }

        /// <summary>
        /// Gets the columns.
        /// </summary>
        public IReadOnlyDictionary<string, AssetCatalogAlias> Columns => _columns;
    }

    /// <summary>
    /// Class AssetCategory.
    /// </summary>
    public sealed class AssetInventoryCategory
    {
        private readonly int _id;
        private readonly string _name;
        /// <summary>
        /// Names come from the text of each wmiQuery child of the category, in document order;
        /// uninstallKeyQuery children are not recorded.
        /// </summary>
        private readonly IReadOnlyList<string> _wmiQueryNames;

        internal AssetInventoryCategory(string name, int id, IReadOnlyList<string> wmiQueryNames)
        {
            _name = name;
            _id = id;
            _wmiQueryNames = wmiQueryNames;
        }

        /// <summary>
        /// Gets the WorkStation asset category id.
        /// </summary>
        public int Id => _id;

        /// <summary>
        /// Gets the name of the entity.
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// Gets the wmi query names.
        /// </summary>
        public IReadOnlyList<string> WmiQueryNames => _wmiQueryNames;
    }

    /// <summary>
    /// Class AssetInventoryColumn.
    /// </summary>
    public sealed class AssetInventoryColumn
    {
        private readonly string _name;
        private readonly string _type;
        private string _alias;
        private string _description;

        internal AssetInventoryColumn(string name, string type)
        {
            _name = name;
            _type = type;
            // The alias defaults to the column name and the description to empty, so a column
            // without a localized entry still has a usable label.
            _alias = name;
            _description = string.Empty;
        }

        /// <summary>
        /// Gets the alias.
        /// </summary>
        public string Alias
        {
            get => _alias;
            internal set => _alias = value;
        }

        /// <summary>
        /// Gets the type of the value this column returns.
        /// </summary>
        public string DataType => _type;

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description
        {
            get => _description;
            internal set => _description = value;
        }

        /// <summary>
        /// Gets the name of the entity.
        /// </summary>
        public string Name => _name;
    }

    /// <summary>
    /// Class AssetInventoryQueryData.
    /// </summary>
    public sealed class AssetInventoryQueryData
    {
        private readonly List<AssetInventoryColumn> _columnData;
        private readonly string _name;

        internal AssetInventoryQueryData(string name, List<AssetInventoryColumn> columnData)
        {
            _name = name;
            _columnData = columnData;
        }

        /// <summary>
        /// Gets the column data.
        /// </summary>
        public IReadOnlyList<AssetInventoryColumn> ColumnData => _columnData;

        /// <summary>
        /// Gets the name of the entity.
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// Columns with no entry in the query alias keep their current alias and description. A
        /// null or empty catalog description is stored as an empty string, so Description is never
        /// null after mapping. For example, a column named Caption whose entry has the alias Name
        /// ends up with Alias set to Name.
        /// </summary>
        internal void MapAlias(AssetCatalogQueryAlias assetCatalogQueryAlias)
        {
            foreach (var column in _columnData)
            {
                if (assetCatalogQueryAlias.Columns.TryGetValue(column.Name, out var catalogAlias))
                {
                    column.Alias = catalogAlias.Alias;
                    column.Description = string.IsNullOrEmpty(catalogAlias.Description) ? string.Empty : catalogAlias.Description;
                }
            }
        }
    }

    /// <summary>
    /// Class that represents and provides access to the data of the asset catalog.
    /// </summary>
    public sealed class AssetInventoryData : IParsableFile
    {
        #region Fields

        private readonly AssetCatalogMetadata _assetCatalogMetadata;
        /// <summary>
        /// Parse appends to these lists without clearing them, so each call adds another document's
        /// entries to the ones already held.
        /// </summary>
        private readonly List<AssetInventoryCategory> _assetInventoryCategories;
        private readonly List<AssetInventoryQueryData> _queryData;
        private Version _version;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetInventoryData"/> class.
        /// </summary>
        /// <param name="assetCatalogMetadata">The asset catalog metadata.</param>
        public AssetInventoryData(AssetCatalogMetadata assetCatalogMetadata)
        {
            Argument.NotNull(assetCatalogMetadata, nameof(assetCatalogMetadata));

            _assetCatalogMetadata = assetCatalogMetadata;
            _assetInventoryCategories = new List<AssetInventoryCategory>();
            _queryData = new List<AssetInventoryQueryData>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the asset inventory categories.
        /// </summary>
        public IReadOnlyList<AssetInventoryCategory> AssetInventoryCategories => _assetInventoryCategories;

        /// <summary>
        /// Gets the file version.
        /// </summary>
        public Version FileVersion => _version;

        /// <summary>
        /// Gets the query data.
        /// </summary>
        public IReadOnlyList<AssetInventoryQueryData> QueryData => _queryData;
        #endregion

        #region Methods

        /// <summary>
        /// Selects the hardware asset inventory categories.
        /// </summary>
        /// <returns>List of AssetInventoryCategory</returns>
        public AssetInventoryCategory[] SelectHardwareAssetInventoryCategories()
        {
            // Every category except one named exactly Software, compared ordinally and
            // case-sensitively, counts as hardware. A new array is returned on each call.
            return _assetInventoryCategories.Where(c => !c.Name.Equals("Software", StringComparison.Ordinal)).ToArray();
        }

        /// <inheritdoc />
        public void Parse(Stream stream)
        {
            using (var reader = stream.CreateContentOnly())
            {
                ParseXmlCatalog(reader);
            }
        }

        private void ParseCategories(System.Xml.XmlReader reader)
        {
            if (reader.LocalName != "categories")
            {
                throw new InvalidOperationException(Resources.InvalidAssetInventoryDocument);
            }

            reader.Read();
            while (reader.LocalName == "category")
            {
                var name = reader.GetAttributeAsString("name");
                var id = reader.GetAttributeAsInt32("id");
                reader.MoveToElement();
                var wmiQueryNames = new List<string>();
                reader.Read();
                // Inside a category, uninstallKeyQuery children are skipped whole and continue
                // re-checks the loop condition on the next node; only wmiQuery children add names.
                while (reader.LocalName == "wmiQuery" || reader.LocalName == "uninstallKeyQuery")
                {
                    if (reader.LocalName == "uninstallKeyQuery")
                    {
                        reader.Skip();
                        continue;
                    }

                    // A wmiQuery here holds its query name as text: ReadStartElement enters the
                    // element, Value gives the text, Read moves to the closing tag, and
                    // ReadEndElement consumes it.
                    reader.ReadStartElement();
                    wmiQueryNames.Add(reader.Value);
                    reader.Read();
                    reader.ReadEndElement();
                }

                // The category is added only after all its children are read; ReadEndElement then
                // consumes the category's closing tag.
                _assetInventoryCategories.Add(new AssetInventoryCategory(name, id, wmiQueryNames));
                reader.ReadEndElement();
            }

            reader.ReadEndElement();
        }

        private void ParseWmiQueries(System.Xml.XmlReader reader)
        {
            if (reader.LocalName != "queries")
            {
                throw new InvalidOperationException(Resources.InvalidAssetInventoryDocument);
            }

            reader.Read();
            // The queries section may contain installerKeyQuery and uninstallKeyQuery groups,
            // which are skipped whole. Each wmiQuery group contains query elements.
            while (reader.LocalName == "wmiQuery" || reader.LocalName == "installerKeyQuery" || reader.LocalName == "uninstallKeyQuery")
            {
                if (reader.LocalName == "installerKeyQuery" || reader.LocalName == "uninstallKeyQuery")
                {
                    reader.Skip();
                    continue;
                }

                reader.ReadStartElement();
                while (reader.LocalName == "query")
                {
                    var queryName = reader.GetAttributeAsString("name");
                    reader.MoveToElement();

                    reader.ReadStartElement();
                    // Any queryVersion elements before the result are skipped. The result element
                    // must come next, or ParseQueryResultData throws InvalidOperationException.
                    while (reader.LocalName == "queryVersion")
                    {
                        reader.Skip();
                    }

                    var columnData = ParseQueryResultData(reader);
                    _queryData.Add(new AssetInventoryQueryData(queryName, columnData));

                    // Closes the query element. The ReadEndElement after the inner loop closes the
                    // wmiQuery group, and the last one closes queries.
                    reader.ReadEndElement();
                }

                reader.ReadEndElement();
            }

            reader.ReadEndElement();
        }

        private static List<AssetInventoryColumn> ParseQueryResultData(System.Xml.XmlReader reader)
        {
            if (reader.LocalName != "result")
            {
                throw new InvalidOperationException(Resources.InvalidAssetInventoryDocument);
            }

            var columnData = new List<AssetInventoryColumn>();
            reader.Read();
            // Each column is read from its name and type attributes and then skipped whole, so any
            // content it has is ignored.
            while (reader.LocalName == "column")
            {
                var name = reader.GetAttributeAsString("name");
                var type = reader.GetAttributeAsString("type");
                columnData.Add(new AssetInventoryColumn(name, type));
                reader.MoveToElement();
                reader.Skip();
            }

            reader.ReadEndElement();
            return columnData;
        }

        private void MapAliases()
        {
            // The locale is chosen by the culture of the thread calling Parse, so the aliases are
            // fixed at parse time. Find falls back to the default locale when no culture in the
            // chain matches. If the metadata has not been parsed, currentLocale is null and
            // reading its Queries throws NullReferenceException.
            var currentLocale = _assetCatalogMetadata.Find(CultureInfo.CurrentCulture);
            foreach (var queryData in QueryData)
            {
                // Queries with no entry in the locale keep the default aliases set when their
                // columns were created.
                if (currentLocale.Queries.TryGetValue(queryData.Name, out var assetCatalogQueryAlias))
                {
                    queryData.MapAlias(assetCatalogQueryAlias);
                }
            }
        }

        private void ParseXmlCatalog(System.Xml.XmlReader reader)
        {
            if (reader.MoveToContent() != System.Xml.XmlNodeType.Element || reader.LocalName != "assetCatalog")
            {
                throw new InvalidOperationException(Resources.InvalidAssetInventoryDocument);
            }

            var versionText = reader.GetAttributeAsString("version");
            // System.Version needs two to four numeric parts: 2.1 parses, while 2 alone throws
            // ArgumentException and a non-numeric part throws FormatException.
            _version = new Version(versionText);
            reader.MoveToElement();
            reader.Read();
            if (reader.LocalName != "templates")
            {
                throw new InvalidOperationException(Resources.InvalidAssetInventoryDocument);
            }

            // The templates element is required, but its content is skipped.
            reader.Skip();
            ParseCategories(reader);
            ParseWmiQueries(reader);
            // Aliases are mapped last because MapAliases iterates the query data that
            // ParseWmiQueries fills.
            MapAliases();
        }
        #endregion
    }
}
