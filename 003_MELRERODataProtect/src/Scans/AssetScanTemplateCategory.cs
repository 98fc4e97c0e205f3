using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Scans.DbAccess;

namespace MELRERO.Data.Protect.Scans
{
    /// <summary>
    /// Represents a category info associated with Asset scan template. 
    /// </summary>
    public sealed class AssetScanTemplateCategory
    {
        private readonly AssetScanTemplateCategoryAccessor _accessor;

        internal AssetScanTemplateCategory(AssetScanTemplateCategoryAccessor accessor)
        {
            _accessor = accessor;
        }

        /// <summary>
        /// Builds a link not yet stored; the Id of -1 marks it as new, so Save inserts it.
        /// </summary>
        internal AssetScanTemplateCategory(int assetCategoryId, int assetScanTemplateId)
        {
            // The constructor takes the category id first and the template id second, the reverse
            // of the link key's order.
            _accessor = new AssetScanTemplateCategoryAccessor()
            {
                Id = -1,
                AssetCategoryId = assetCategoryId,
                AssetScanTemplateId = assetScanTemplateId
            };
        }

        /// <summary>
        /// Gets the ID of category.
        /// </summary>
        public int AssetCategoryId
        {
            get { return _accessor.AssetCategoryId; }
        }

        /// <summary>
        /// Gets the ID of asset scan template.
        /// </summary>
        public int AssetScanTemplateId
        {
            get { return _accessor.AssetScanTemplateId; }
            // Lets the owner point an unsaved link at a template, for example once the template
            // has its own id.
            internal set { _accessor.AssetScanTemplateId = value; }
        }

        /// <summary>
        /// Gets the ID of this instance.
        /// </summary>
        public int Id
        {
            get { return _accessor.Id; }
        }        

        /// <summary>
        /// Binds the supplied accessor to the model.
        /// </summary>
        internal static AssetScanTemplateCategory Bind(AssetScanTemplateCategoryAccessor accessor)
        {
            return new AssetScanTemplateCategory(accessor);
        }

        /// <summary>
        /// Creates a copy this instance.
        /// </summary>
        internal AssetScanTemplateCategory CreateCopy()
        {
            // The copy gets Id -1, so saving it inserts a new row rather than sharing this
            // instance's row.
            return new AssetScanTemplateCategory(_accessor.AssetCategoryId, _accessor.AssetScanTemplateId);
        }

        /// <summary>
        /// Deletes this instance.
        /// </summary>
        internal void Delete(Connection connection)
        {
            var persistManager = new AssetScanTemplateCategoryPersistManager(connection);
            // Deletes by the template and category pair rather than by Id, so a link never saved
            // can still remove a stored row.
            persistManager.DeleteByAssetScanTemplateIdAssetCategoryId(_accessor.AssetScanTemplateId, _accessor.AssetCategoryId);
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        internal void Save(Connection connection)
        {
            // Only links with an Id below 1 are inserted; a link that already has a positive Id is
            // left unchanged, since there is no update path.
            if (_accessor.Id < 1)
            {
                var persistManager = new AssetScanTemplateCategoryPersistManager(connection);
                persistManager.InsertObject(_accessor);
            }
        }
    }
}
