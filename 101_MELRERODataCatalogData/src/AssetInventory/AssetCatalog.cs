/*
 * Loads the asset catalog's localization metadata from XML and finds which locale's aliases apply
 * to a given culture. Parse reads a root assetCatalogMetadata element that has a date and a
 * locales list. Each locale is read in the fixed order templates, categories, wmiQueries by static
 * helpers; each helper expects the reader on its opening tag and leaves it past its closing tag.
 * The locales are then indexed by culture, and exactly one of them must be flagged as default.
 * Find walks a culture's parent chain against that index and falls back to the default locale.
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
    /// AssetCatalog provides Category, Column, Query and Template localization aliases.
    /// </summary>
    public sealed class AssetCatalogLocale
    {
        #region Fields
        /// <summary>
        /// Alias lookups are keyed by the alias name, using the default case-sensitive string
        /// comparison.
        /// </summary>
        private readonly Dictionary<string, AssetCatalogAlias> _categoryAliases;
        private readonly CultureInfo _culture;
        private readonly bool _defaultLocale;
        private readonly Dictionary<string, AssetCatalogQueryAlias> _queryAliases;
        private readonly Dictionary<string, AssetCatalogAlias> _templateAliases;
        #endregion

        #region Constructors

        internal AssetCatalogLocale(CultureInfo culture, bool defaultLocale, IEnumerable<AssetCatalogAlias> templateAliases, IEnumerable<AssetCatalogAlias> categoryAliases, IEnumerable<AssetCatalogQueryAlias> queryAliases)
        {
            _culture = culture;
            _defaultLocale = defaultLocale;
            // ToDictionary throws ArgumentException when two entries share a name, so a locale
            // with duplicate template, category or query names fails to load.
            _categoryAliases = categoryAliases.ToDictionary(category => category.Name);
            _templateAliases = templateAliases.ToDictionary(template => template.Name);
            _queryAliases = queryAliases.ToDictionary(id => id.Name);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the culture.
        /// </summary>
        public CultureInfo Culture => _culture;

        /// <summary>
        /// Gets a value indicating whether this instance is the default locale
        /// </summary>
        public bool IsDefault => _defaultLocale;

        /// <summary>
        /// Gets the queries.
        /// </summary>
        public IReadOnlyDictionary<string, AssetCatalogQueryAlias> Queries => _queryAliases;

        /// <summary>
        /// Gets the templates.
        /// </summary>
        public IReadOnlyDictionary<string, AssetCatalogAlias> Templates => _templateAliases;
        #endregion

        #region Methods

        /// <summary>
        /// Determines whether the specified Category exists
        /// </summary>
        /// <param name="attributeValue">The category attribute value.</param>
        /// <returns>
        ///   <c>true</c> if the specified attributeValue exists; otherwise, <c>false</c>.
        /// </returns>
        public bool ContainsCategory(string attributeValue) => _categoryAliases.ContainsKey(attributeValue);

        /// <summary>
        /// Selects the Category.
        /// </summary>
        /// <param name="attributeValue">The category attribute value.</param>
        /// <returns>The AssetCatalogAlias</returns>
        public AssetCatalogAlias SelectCategory(string attributeValue) => _categoryAliases[attributeValue];
        #endregion
    }
    #region Asset management

    /// <summary>
    /// AssetCatalogMetadata contains the parsed data for localizing the metadata.
    /// </summary>
    public sealed class AssetCatalogMetadata : IParsableFile
    {
        #region Fields
        private DateTime _date;
        /// <summary>
        /// Starts empty so Find works before Parse, in which case it returns the default locale,
        /// which stays null until a document has been parsed.
        /// </summary>
        private Dictionary<CultureInfo, AssetCatalogLocale> _locales = new Dictionary<CultureInfo, AssetCatalogLocale>();
        private AssetCatalogLocale _default;
        #endregion

        #region Properties

        /// <inheritdoc />
        public DateTime Date => _date;

        /// <summary>
        /// Gets the default locale
        /// </summary>
        public AssetCatalogLocale DefaultLocale => _default;
        #endregion

        #region Methods

        /// <summary>
        /// Find the locale settings nearest to a culture.
        /// </summary>
        /// <param name="cultureInfo">The CultureInfo.</param>
        /// <returns>The locale metadata for that culture</returns>
        /// <remarks>Returns <see cref="DefaultLocale"/> if there is not any exact matches.</remarks>
        public AssetCatalogLocale Find(CultureInfo cultureInfo)
        {
            Argument.NotNull(cultureInfo, nameof(cultureInfo));

            // Tries the culture and then each of its parents, stopping before the invariant
            // culture. For de-AT it checks de-AT, then de, and returns the first locale found. If
            // the argument is the invariant culture, the loop is skipped and the default locale is
            // returned.
            for (var testCulture = cultureInfo; !testCulture.Equals(CultureInfo.InvariantCulture); testCulture = testCulture.Parent)
            {
                if (_locales.TryGetValue(testCulture, out var locale))
                {
                    return locale;
                }
            }

            return _default;
        }

        /// <inheritdoc />
        public void Parse(Stream stream)
        {
            Argument.NotNull(stream, nameof(stream));

            // The reader is disposed when parsing ends, whether or not parsing throws.
            using (var reader = stream.CreateContentOnly())
            {
                ParseAssetCatalogMetaData(reader);
            }
        }

        private static List<AssetCatalogAlias> ParseCategories(System.Xml.XmlReader reader)
        {
            if (reader.LocalName != "categories")
            {
                throw new InvalidOperationException(Resources.InvalidAssetInventoryLanguageDocument);
            }

            var categories = new List<AssetCatalogAlias>();
            // Moves from the categories start tag to its first child. Each category element is
            // then read from its attributes and skipped whole, including any content it has.
            reader.Read();
            // The loop ends at the first node not named category, which in a well-formed document
            // is the closing categories tag that ReadEndElement consumes. GetAttribute yields null
            // when a name or alias attribute is missing.
            while (reader.LocalName == "category")
            {
                categories.Add(new AssetCatalogAlias(reader.GetAttribute("name"), reader.GetAttribute("alias"), reader.GetOptionalAttributeAsString("description")));
                reader.MoveToElement();
                reader.Skip();
            }

            reader.ReadEndElement();
            return categories;
        }

        private static AssetCatalogLocale ParseLocale(System.Xml.XmlReader reader)
        {
            if (reader.LocalName != "locale")
            {
                throw new InvalidOperationException(Resources.InvalidAssetInventoryLanguageDocument);
            }

            var name = reader.GetAttributeAsString("name");
            // The default attribute is optional, and an absent value counts as false.
            var isDefault = reader.GetOptionalAttributeAsBoolean("default");
            reader.MoveToElement();
            reader.Read();
            // The three sections must appear in this order; each helper throws
            // InvalidOperationException if the reader is not on the element it expects.
            var templates = ParseTemplates(reader);
            var categories = ParseCategories(reader);
            var queries = ParseWmiQueries(reader);

            // new CultureInfo throws CultureNotFoundException for a name the platform does not
            // know. The locale's closing tag is left for the caller to consume.
            return new AssetCatalogLocale(new CultureInfo(name), isDefault ?? false, templates, categories, queries);
        }

        private static List<AssetCatalogAlias> ParseTemplates(System.Xml.XmlReader reader)
        {
            if (reader.LocalName != "templates")
            {
                throw new InvalidOperationException(Resources.InvalidAssetInventoryLanguageDocument);
            }

            var templates = new List<AssetCatalogAlias>();
            reader.Read();
            while (reader.LocalName == "template")
            {
                templates.Add(new AssetCatalogAlias(reader.GetAttribute("name"), reader.GetAttribute("alias"), reader.GetOptionalAttributeAsString("description")));
                reader.MoveToElement();
                reader.Skip();
            }

            reader.ReadEndElement();
            return templates;
        }

        private static List<AssetCatalogQueryAlias> ParseWmiQueries(System.Xml.XmlReader reader)
        {
            if (reader.LocalName != "wmiQueries")
            {
                throw new InvalidOperationException(Resources.InvalidAssetInventoryLanguageDocument);
            }

            var queries = new List<AssetCatalogQueryAlias>();
            reader.Read();
            // Each wmiQuery holds alias children that map that query's column names to localized
            // aliases. They become the Columns of an AssetCatalogQueryAlias, which has no
            // description of its own.
            while (reader.LocalName == "wmiQuery")
            {
                var name = reader.GetAttributeAsString("name");
                var id = reader.GetAttributeAsString("alias");
                reader.MoveToElement();
                var aliases = new List<AssetCatalogAlias>();
                reader.Read();
                while (reader.LocalName == "alias")
                {
                    aliases.Add(new AssetCatalogAlias(reader.GetAttributeAsString("name"), reader.GetAttributeAsString("alias"), reader.GetOptionalAttributeAsString("description")));
                    reader.MoveToElement();
                    reader.Skip();
                }

                // Closes the wmiQuery element; the ReadEndElement after the outer loop closes
                // wmiQueries.
                reader.ReadEndElement();
                queries.Add(new AssetCatalogQueryAlias(name, id, aliases));
            }

            reader.ReadEndElement();
            return queries;
        }

        private void ParseAssetCatalogMetaData(System.Xml.XmlReader reader)
        {
            // MoveToContent skips the XML declaration, comments and whitespace to reach the root
            // element.
            if (reader.MoveToContent() != System.Xml.XmlNodeType.Element || reader.LocalName != "assetCatalogMetadata")
            {
                throw new InvalidOperationException(Resources.InvalidAssetInventoryDocument);
            }

            var dateValue = reader.GetAttributeAsString("date");
            // The date is parsed with the invariant culture, so the result does not depend on the
            // machine's settings, and an unparsable value throws FormatException. The date is
            // stored before the locales are read, so a later failure leaves the new date next to
            // the previously loaded locales.
            _date = DateTime.Parse(dateValue, CultureInfo.InvariantCulture);
            reader.MoveToElement();
            reader.Read();
            if (reader.LocalName != "locales")
            {
                throw new InvalidOperationException(Resources.InvalidAssetInventoryLanguageDocument);
            }

            var locales = new List<AssetCatalogLocale>();
            reader.Read();
            while (reader.LocalName == "locale")
            {
                locales.Add(ParseLocale(reader));
                // Consumes the locale's closing tag, which ParseLocale leaves in place.
                reader.ReadEndElement();
            }

            // Single throws InvalidOperationException when no locale, or more than one, is marked
            // as default. ToDictionary then throws if two locales share a culture.
            _default = locales.Single(locale => locale.IsDefault);
            _locales = locales.ToDictionary(locale => locale.Culture);
        }
        #endregion
    }
    #endregion
}
