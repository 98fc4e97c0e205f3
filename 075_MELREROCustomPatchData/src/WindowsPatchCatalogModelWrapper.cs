using System.Collections.Generic;

using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.CatalogData.Patch;
using MELRERO.Data.CatalogData.PatchPackaging;
using MELRERO.Core.Collections.Generic;

namespace MELRERO.CustomPatch.Data
{
    /// <summary>
    /// Patch catalog model wrapper object to be bound to UI elements.
    /// </summary>
    public sealed class WindowsPatchCatalogModelWrapper
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsPatchCatalogModelWrapper"/> class using the specified model.
        /// </summary>
        /// <param name="model">The model.</param>
        public WindowsPatchCatalogModelWrapper(WindowsPatchCatalog model)
        {
            Argument.NotNull(model, nameof(model));
            // Languages are taken once at construction. Later changes to the model are not
            // reflected.
            _languages = ((IEnumerable<ContentLanguage>)model.DeploymentPatchData.SupportedLanguages.Values).AsReadOnlyCollection();
            Parse(model);
        }

        /// <summary>
        /// Gets the bulletins.
        /// </summary>
        /// <value>The bulletins.</value>
        public IReadOnlyList<Bulletin> Bulletins
        {
            get { return _bulletins; }
        }

        /// <summary>
        /// Gets the languages.
        /// </summary>
        /// <value>The languages.</value>
        public IReadOnlyCollection<ContentLanguage> Languages
        {
            get { return _languages; }
        }

        /// <summary>
        /// Gets the products.
        /// </summary>
        /// <value>The products.</value>
        public IReadOnlyList<AffectedProduct> Products
        {
            get { return _products; }
        }

        /// <summary>
        /// Gets the serverities.
        /// </summary>
        /// <value>The serverities.</value>
        public IReadOnlyList<MSSeverityItem> Severities
        {
            get { return _serverities; }
        }

        /// <summary>
        /// Gets the types.
        /// </summary>
        /// <value>The types.</value>
        public IReadOnlyList<PatchTypeItem> Types
        {
            get { return _types; }
        }

        /// <summary>
        /// Parses the model into wrapped objects
        /// </summary>
        /// <param name="model">The model.</param>
        private void Parse(WindowsPatchCatalog model)
        {
            // Products are parsed first. Each parse only appends, so repeated parsing would
            // duplicate entries.
            ParseProducts(model);
            ParseBulletins(model);
            ParseTypes(model);
            ParseSeverities(model);
        }

        /// <summary>
        /// Parses the bulletins.
        /// </summary>
        /// <param name="model">The model.</param>
        private void ParseBulletins(WindowsPatchCatalog model)
        {
            foreach (var bulletin in model.BulletinPatchData.Bulletins)
            {
                _bulletins.Add(new Bulletin(bulletin.BulletinId, bulletin.Title, bulletin.Summary));
            }
        }

        /// <summary>
        /// Parses the products.
        /// </summary>
        /// <param name="model">The model.</param>
        private void ParseProducts(ICatalogPatchModel model)
        {
            foreach (var detectable in model.FindDetectableProducts())
            {
                // Catalog entries flagged Custom become CustomProduct, which lets a loaded file
                // match and reuse them.
                _products.Add(detectable.Custom ? new CustomProduct(detectable.ProductName, detectable.Uid, detectable.ServicePackUid)
                    : new AffectedProduct(detectable.BuildDisplayName(), detectable.Uid, detectable.ServicePackUid));
            }
        }

        /// <summary>
        /// Parses the severities.
        /// </summary>
        /// <param name="model">The model.</param>
        private void ParseSeverities(WindowsPatchCatalog model)
        {
            foreach (var severity in model.Severities)
            {
                _serverities.Add(new MSSeverityItem(severity));
            }
        }

        /// <summary>
        /// Parses the types.
        /// </summary>
        /// <param name="model">The model.</param>
        private void ParseTypes(WindowsPatchCatalog model)
        {
            foreach (var type in model.PatchTypes)
            {
                _types.Add(new PatchTypeItem(type));
            }
        }

        private readonly IReadOnlyCollection<ContentLanguage> _languages;
        private readonly List<Bulletin> _bulletins = new List<Bulletin>();
        private readonly List<AffectedProduct> _products = new List<AffectedProduct>();
        private readonly List<MSSeverityItem> _serverities = new List<MSSeverityItem>();
        private readonly List<PatchTypeItem> _types = new List<PatchTypeItem>();
    }
}
