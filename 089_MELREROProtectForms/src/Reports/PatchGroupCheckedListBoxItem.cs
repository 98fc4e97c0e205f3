/*
 * Shows a patch group in a DevExpress checked list, exposing the group's Id and using its Name as
 * the list text.
 */
using DevExpress.XtraEditors.Controls;
using MELRERO.Core;
using MELRERO.UI.Controllers.Patches;

namespace MELRERO.Protect.Forms.Reports
{
    public sealed class PatchGroupCheckedListBoxItem : CheckedListBoxItem
    {
        readonly PatchGroupItem _group;

        public PatchGroupCheckedListBoxItem(PatchGroupItem group)
        {
            Argument.NotNull(group, "group");

            _group = group;
        }

        /// <summary>
        /// Read through the stored group on each call, not copied at construction.
        /// </summary>
        public int GroupId
        {
            get { return _group.Id; }
        }

        public override string Description
        {
            get { return _group.Name; }
        }
    }
}
