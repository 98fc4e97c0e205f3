/*
 * Value-type key for a link between a scan template and an asset category: two instances with the
 * same pair of IDs compare equal and hash alike, so either can find the same entry in a hashed
 * collection.
 */
using System;
using System.Globalization;

namespace MELRERO.Data.Protect.Scans
{
    internal sealed class AssetScanTemplateCategoryLinkKey : IEquatable<AssetScanTemplateCategoryLinkKey>
    {
        private readonly int _assetCategoryId;
        private readonly int _assetScanTemplateId;

        /// <summary>
        /// The template ID comes first here, the reverse of the field order, so callers must pass
        /// the arguments in this order.
        /// </summary>
        internal AssetScanTemplateCategoryLinkKey(int assetScanTemplateId, int assetCategoryId)
        {
            _assetCategoryId = assetCategoryId;
            _assetScanTemplateId = assetScanTemplateId;
        }

        public override bool Equals(object obj)
        {
            // The cast gives null for null or any other type, and the typed overload then returns
            // false.
            return Equals(obj as AssetScanTemplateCategoryLinkKey);
        }

        public override int GetHashCode()
        {
            // With XOR, swapped pairs such as (3,5) and (5,3) both hash to 6, so Equals tells them
            // apart.
            return _assetScanTemplateId.GetHashCode() ^ _assetCategoryId.GetHashCode();
        }

        public override string ToString()
        {
            // Invariant culture, template ID first: template 12 with category 7 gives "12:7".
            return String.Format(CultureInfo.InvariantCulture, "{0}:{1}", _assetScanTemplateId, _assetCategoryId);
        }

        #region IEquatable<AssetScanTemplateCategoryLinkKey> Members

        public bool Equals(AssetScanTemplateCategoryLinkKey other)
        {
            if (other == null)
            {
                return false;
            }

            //  Check for the fast reference equals case
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            //  Now check the key components
            return _assetCategoryId == other._assetCategoryId &&
                   _assetScanTemplateId == other._assetScanTemplateId;
        }

        #endregion
    }
}
