/*
 * Shows a checkable list of patch groups supplied by a derived control and reports when none is
 * checked. On load, LoadItemsAsync awaits the virtual LoadPatchGroupItemsAsync, copies the result
 * into an array and passes it to Fill on the list. ValidateData is called separately and adds a
 * line to an error buffer that the caller shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.PatchGroups
{
    public partial class PatchGroupSelectionUserControl : STUserControl
    {
        /// <summary>
        /// Protected, so only derived controls create it; they reach the list through
        /// WhitelistCheckedListBox.
        /// </summary>
        protected PatchGroupSelectionUserControl()
        {
           InitializeComponent();
        }

        protected STCheckedListBox WhitelistCheckedListBox
        {
            get
            {
                return clbWhitelist;
            }
        }
        
        protected override async Task OnLoadAsync()
        {
            // ConfigureAwait(true) resumes on the UI thread, which the list fill that follows
            // needs.
            var items = await LoadItemsAsync().ConfigureAwait(true);

            DisplayPatchGroupSelection(items);
        }

        internal void ValidateData(ref System.Text.StringBuilder error)
        {
            // With no checked value, exactly one line is appended; otherwise the buffer is left as
            // it was.
            if (clbWhitelist.SelectCheckedValues<PatchGroupSummaryItemBase>().Count < 1)
            {
                error.AppendLine(FormResources.NoNixPatchGroupWhiteListProvided);
            }
        }

        private void DisplayPatchGroupSelection(IReadOnlyList<PatchGroupSummaryItemBase> availablePatchGroups)
        {
            clbWhitelist.Fill(availablePatchGroups);
        }

        /// <summary>
        /// The patch groups the list offers; each kind of control loads its own, so the plain
        /// control offers none.
        /// </summary>
        protected virtual Task<IReadOnlyList<PatchGroupSummaryItemBase>> LoadPatchGroupItemsAsync()
        {
            return Task.FromResult<IReadOnlyList<PatchGroupSummaryItemBase>>(Array.Empty<PatchGroupSummaryItemBase>());
        }

        private async Task<IReadOnlyList<PatchGroupSummaryItemBase>> LoadItemsAsync()
        {
            var patchGroups = await LoadPatchGroupItemsAsync().ConfigureAwait(true);
            return patchGroups.ToArray();
        }
    }
}
