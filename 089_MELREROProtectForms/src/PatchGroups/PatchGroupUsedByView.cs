/*
 * Dialog that re-reads a patch group by the Id of the summary it was given. If the group is found,
 * it loads the embedded PatchGroupUsedBy control with the full record; otherwise the control stays
 * as the designer built it.
 */
using MELRERO.Data.Protect.Patches;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;
using System;
using System.Threading.Tasks;

namespace MELRERO.Protect.Forms.PatchGroups
{
    internal sealed partial class PatchGroupUsedByView : STForm
    {
        private readonly MELRERO.Data.Protect.Patches.PatchGroupSummary _group;

        public PatchGroupUsedByView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the designer components exist before the
        /// summary is stored.
        /// </summary>
        public PatchGroupUsedByView(MELRERO.Data.Protect.Patches.PatchGroupSummary group) : this()
        {
            _group = group;
        }

        protected override async Task OnLoadAsync()
        {
            var group = await PatchGroupController.FindPatchGroupAsync(_group.Id).ConfigureAwait(true);
            if(group == null)
            {
                return;
            }
            await uxUsedBy.LoadAsync(group).ConfigureAwait(true);
        }
    }
}
