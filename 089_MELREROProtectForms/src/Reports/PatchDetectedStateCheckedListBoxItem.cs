/*
 * Pairs a localizable caption with a patch ItemType so a DevExpress checked list can show the
 * caption and code can read PatchResultType from checked entries.
 */
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;
using MELRERO.Data.Protect.Patches;

namespace MELRERO.Protect.Forms.Reports
{
    public sealed class PatchDetectedStateCheckedListBoxItem : CheckedListBoxItem
    {
        readonly string _description;
        readonly ItemType _patchResultType;

        /// <summary>
        /// Internal constructor; neither value can change after it returns.
        /// </summary>
        internal PatchDetectedStateCheckedListBoxItem([Localizable(true)] string description, ItemType patchResultType)
        {
            _description = description;
            _patchResultType = patchResultType;
        }

        public ItemType PatchResultType
        {
            get { return _patchResultType; }
        }

        public override string Description
        {
            get { return _description; }
        }
    }
}
