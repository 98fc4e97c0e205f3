/*
 * Wraps an asset inventory category as a checked-list item. Its description is a localized label
 * for known category ids and the category's own name for any other id. The label is computed once
 * at construction, and the category and its id stay reachable for callers.
 */
using System;
using MELRERO.Core;
using MELRERO.Data.CatalogData.AssetInventory;
namespace MELRERO.Protect.Forms.SummaryViews
{
    public sealed class AssetCategoryItem : DevExpress.XtraEditors.Controls.CheckedListBoxItem
    {
        private readonly AssetInventoryCategory _category;

        private readonly string _displayText;

        public AssetCategoryItem(AssetInventoryCategory category)
        {
            Argument.NotNull(category, "category");

            _category = category;
            // The label is stored here, so a later change to the category's name does not change
            // the text shown.
            _displayText = TryLocalize(category);
        }

        public AssetInventoryCategory Category
        {
            get { return _category; }
        }

        public int Id
        {
            get { return _category.Id; }
        }

        public override string Description
        {
            get { return _displayText; }
        }

        /// <summary>
        /// Ids 1 to 6 and 8 get resource strings; any other id, 7 included, returns category.Name
        /// unchanged.
        /// </summary>
        private static string TryLocalize(AssetInventoryCategory category)
        {
            switch (category.Id)
            {
                case 1: return FormResources.Motherboard;
                case 2: return FormResources.BIOS;
                case 3: return FormResources.Processor;
                case 4: return FormResources.Memory;
                case 5: return FormResources.Network;
                case 6: return FormResources.Services;
                case 8: return FormResources.Disk;
            }
            return category.Name;
        }
    }
}
