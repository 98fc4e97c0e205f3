/*
 * Converts an API scan template into the data-layer PatchScanTemplate. Create builds it with a
 * trimmed name, description and path, product filters from ProductHierarchyFilterAdapter, the
 * patch group IDs, thread count, creator and history type. It then passes the result to
 * UpdateDetectionAndBaseline, which fills in severities, patch-type bits and patch-filter
 * settings.
 */
using MELRERO.Services.Api.Protect.Models;

namespace MELRERO.Services.Api.Protect
{
  using PatchType = MELRERO.Data.Protect.Patches.PatchCategory;
  using MELRERO.Engines.Policy.Capabilities.Patch;

  internal static class PatchScanTemplateAdapter
  {
    internal static MELRERO.Data.Protect.Scans.PatchScanTemplate Create(PatchScanTemplate scanTemplate, string creator)
    {
      var productSearchOptions = ProductHierarchyFilterAdapter.Create(scanTemplate.PatchFilter.VendorFamilyProductFilter);

      var detail =
        new MELRERO.Data.Protect.Scans.PatchScanTemplate(scanTemplate.Name?.Trim(), productSearchOptions,
          scanTemplate.PatchFilter.PatchGroupIds) {Description = scanTemplate.Description?.Trim()};

      detail.SetPath(scanTemplate.Path?.Trim());
      detail.MaxThreadCount = scanTemplate.ThreadCount;
      detail.CreatorName = creator;
      detail.HistoryType = scanTemplate.PatchFilter.ScanFor;

      return UpdateDetectionAndBaseline(detail, scanTemplate);
    }

    internal static MELRERO.Data.Protect.Scans.PatchScanTemplate UpdateDetectionAndBaseline(MELRERO.Data.Protect.Scans.PatchScanTemplate detail, PatchScanTemplate scanTemplate)
    {
      if (scanTemplate.PatchFilter.PatchPropertyFilter != null)
      {
        // The byte cast keeps only the low eight bits of the severity flags before
        // MaskToCollection is applied.
        detail.SecurityPatches = ((byte) scanTemplate.PatchFilter.PatchPropertyFilter.SecurityPatchSeverities).MaskToCollection();
        detail.NonSecurityPatches = ((byte) scanTemplate.PatchFilter.PatchPropertyFilter.NonSecurityPatchSeverities).MaskToCollection();

        if (scanTemplate.PatchFilter.PatchPropertyFilter.CustomActions)
        {
          // OR only ever sets bits, so a false flag leaves whatever PatchTypeMask already held
          // rather than clearing the bit.
          detail.PatchTypeMask |= (byte) PatchType.UserAction;
        }

        if (scanTemplate.PatchFilter.PatchPropertyFilter.SecurityTools)
        {
          detail.PatchTypeMask |= (byte) PatchType.SecurityTools;
        }
      }

      // These three settings are copied whether or not PatchPropertyFilter is null.
      detail.PatchesFilter = scanTemplate.PatchFilter.PatchGroupFilterType;
      detail.PatchFilePath = scanTemplate.PatchFilter.PatchFilePath;
      detail.SoftwareDistribution = scanTemplate.PatchFilter.SoftwareDistribution;

      return detail;
    }
  }
}
