/*
 * Shows Nix patch groups as a checked whitelist. The base control fills the list through
 * LoadPatchGroupItemsAsync. SetFromModel checks the items of a stored whitelist, and
 * ReadWhiteListPatchGroupFromControl turns the checked items back into PatchGroup objects.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Data.Protect.Nix;
using MELRERO.UI.Controllers.Nix;

namespace MELRERO.Protect.Forms.PatchGroups
{
    public sealed class NixPatchGroupSelectionUserControl : PatchGroupSelectionUserControl
    {
        private IContainer components;

        public NixPatchGroupSelectionUserControl()
        {
            InitializeComponent();
        }

        protected override async Task<IReadOnlyList<PatchGroupSummaryItemBase>> LoadPatchGroupItemsAsync()
        {
            // Wraps every group from FindAllAsync in a NixPatchGroupSummaryItem, which is the type
            // the cast in ReadWhiteListPatchGroupFromControl expects.
            return (await PatchGroupController.FindAllAsync().ConfigureAwait(true)).Select(patchGroupItem => NixPatchGroupSummaryItem.Create(patchGroupItem.PatchGroup)).ToArray();
        }

        internal IReadOnlyList<PatchGroup> ReadWhiteListPatchGroupFromControl()
        {
            // Each checked item is cast to NixPatchGroupSummaryItem to reach its group. When no
            // item is checked, the result is an empty array.
            return WhitelistCheckedListBox.SelectCheckedValues<PatchGroupSummaryItemBase>().Select(item => ((NixPatchGroupSummaryItem)item).PatchGroup).ToArray();
        }

        internal void SetFromModel(IReadOnlyList<PatchGroup> whitelist)
        {
            // Builds new summary items from the model to pass to CheckItems. These are not the
            // instances already in the list.
            WhitelistCheckedListBox.CheckItems(whitelist.Select(item => NixPatchGroupSummaryItem.Create(item)).ToArray());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
