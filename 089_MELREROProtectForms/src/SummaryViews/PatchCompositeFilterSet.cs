/*
 * Filter set over patch composites that also caches a patch search result. Apply runs
 * PatchMapper.SelectPatches over all items, and PostPatchSearchInput returns the last result,
 * which is empty before any search.
 */
using System;
using System.Collections.Generic;

using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Patches;
using MELRERO.Data.CatalogData;

namespace MELRERO.Protect.Forms.SummaryViews
{
  internal sealed class PatchCompositeFilterSet : FilterSet<PatchCompositeKey, PatchComposite>
  {
    private PatchSearchInput _patchSearchInput = PatchSearchInput.Empty;
    private IReadOnlyList<PatchComposite> _postPatchSearchInput = Array.Empty<PatchComposite>();

    internal PatchCompositeFilterSet(
      IReadOnlyCollection<PatchComposite> allItems,
      Func<PatchComposite, bool> itemFilter) : base(allItems, itemFilter)
    {
    }

    internal IReadOnlyList<PatchComposite> PostPatchSearchInput
      => _postPatchSearchInput;

    internal void Apply(PatchSearchInput value, WindowsPatchCatalog windowsPatchData)
    {
      // The comparison is by reference, so an equal but new input object still recomputes, and the
      // same object passed with different catalog data does not.
      if (ReferenceEquals(_patchSearchInput, value))
      {
        return;
      }

      _postPatchSearchInput = PatchMapper.SelectPatches(value, windowsPatchData, AllItems);
      // The input is stored only after selection succeeds, so a throwing search leaves the
      // previous input and result in place.
      _patchSearchInput = value;
    }
  }
}
