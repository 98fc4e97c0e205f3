using System.Collections.Generic;
using MELRERO.Data.Protect.Scans.DbAccess;
using MELRERO.Data.Services.Events.DbAccess;

namespace MELRERO.Data.Protect.Scans
{
    /// <summary>
    /// Model class to hold Asset Scan Template related db accessors.
    /// </summary>
    internal sealed class AssetScanTemplateRelationsModel
    {
        /// <summary>
        /// The asset scan template category accessors.
        /// </summary>
        private readonly IList<AssetScanTemplateCategoryAccessor> _assetScanTemplateCategories;
        /// <summary>
        /// The email link accessors.
        /// </summary>
        private readonly IList<EventSubscriptionAccessor> _emailLinks;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetScanTemplateRelationsModel"/> class.
        /// </summary>
        /// <param name="assetScanTemplateCategories">The asset scan template categories.</param>
        /// <param name="emailLinks">The email links.</param>
        internal AssetScanTemplateRelationsModel(IList<AssetScanTemplateCategoryAccessor> assetScanTemplateCategories, IList<EventSubscriptionAccessor> emailLinks)
        {
            // The lists are kept by reference, not copied; changes the caller makes later show
            // through.
            _assetScanTemplateCategories = assetScanTemplateCategories;
            _emailLinks = emailLinks;
        }

        /// <summary>
        /// Gets the asset scan template categories.
        /// </summary>
        /// <value>The asset scan template categories.</value>
        internal IList<AssetScanTemplateCategoryAccessor> AssetScanTemplateCategories
        {
            // May be null if the caller passed null; the binding constructor enumerates it without
            // a check.
            get { return _assetScanTemplateCategories; }
        }

        /// <summary>
        /// Gets the email list.
        /// </summary>
        /// <value>The email list.</value>
        internal IList<EventSubscriptionAccessor> EmailList
        {
            // Holds event subscription rows, which the template turns into email links when it
            // binds them.
            get { return _emailLinks; }
        }
    }
}
