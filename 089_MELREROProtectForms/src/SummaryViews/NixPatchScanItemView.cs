/*
 * Detail panel for one detected Linux patch. It shows either an instruction panel, when nothing is
 * selected, or tabs with the patch details and the machines the patch applies to. Loading clears
 * the panel and sets up the machine grid. SetActivePatchAsync fetches the Linux patch catalog,
 * binds the details, narrows the given machines to those the patch lists, and then brings the tabs
 * forward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using MELRERO.Data.CatalogData.Nix;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.UserControls;
using MELRERO.UI.Controllers;
using MELRERO.CatalogData;

namespace MELRERO.Protect.Forms.SummaryViews
{
  internal sealed partial class NixPatchScanItemView : STUserControl
  {
    public NixPatchScanItemView()
    {
      InitializeComponent();
    }

    protected override Task OnLoadAsync()
    {
      Clear();

      uxAffectedMachines.ToggleCustomGroupRowDraw(true);
      uxAffectedMachines.ApplyLinuxUiRestrictions();

      return Task.CompletedTask;
    }

    protected override void SetResources()
    {
      pnlNoneSelected.Text = FormResources.PleaseClickPatch;
    }

    /// <summary>
    /// Resets both tabs to empty and brings the instruction panel back to the front; this runs on
    /// load and for a null patch.
    /// </summary>
    internal void Clear()
    {
      uxAffectedMachines.SetMachines(Array.Empty<Machine>());

      uxPatchComposite.Clear();

      Send(ShowInstruction);
    }

    internal void ConfigureView()
    {
      if (IsActuallyDesignMode())
      {
        return;
      }

      uxAffectedMachines.SetMinimumDefaultColumns();
      uxAffectedMachines.ShowSourceQueryField();
    }

    internal async Task SetActivePatchAsync(DetectedPatchDetailComposite patchComposite, IReadOnlyCollection<Machine> machines)
    {
      // A null patch returns the view to its empty state instead of failing later.
      if (patchComposite is null)
      {
        Clear();

        return;
      }

      // ConfigureAwait(true) resumes on the UI thread, which the following calls need because they
      // touch controls.
      var model = await CatalogDataController.FindLinuxPatchCatalogAsync(StateEventAggregator.Default).ConfigureAwait(true);

      await BindAsync(patchComposite, model).ConfigureAwait(true);

      // Keeps only machines whose first id component matches an applicable id, in the order of
      // ApplicableMachineIds. Ids with no matching machine drop out, and a repeated id yields its
      // machine twice.
      var applicableMachines = patchComposite.ApplicableMachineIds
                                             .Join(
                                               machines,
                                               id => id,
                                               machine => machine.UniqueId.Item1,
                                               (id, machine) => machine).ToArray();

      PopulateInstalledAndMissingViewsWithProvidedMachines(applicableMachines);

      HideInstruction();
    }

    private Task BindAsync(DetectedPatchDetailComposite composite, NixPatchCatalog model)
      => uxPatchComposite.ShowPatchDetailAsync(composite, model);

    /// <summary>
    /// The two controls are swapped by z-order; HideInstruction and ShowInstruction are exact
    /// mirrors.
    /// </summary>
    private void HideInstruction()
    {
      pnlNoneSelected.SendToBack();
      navPatchInformation.BringToFront();
    }

    private void PopulateInstalledAndMissingViewsWithProvidedMachines(IReadOnlyCollection<Machine> machines)
      => uxAffectedMachines.SetMachines(machines);

    private void ShowInstruction()
    {
      navPatchInformation.SendToBack();
      pnlNoneSelected.BringToFront();
    }
  }
}
