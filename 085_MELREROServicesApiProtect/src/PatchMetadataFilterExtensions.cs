/*
 * Sorts patch metadata by a requested property, drawing derived keys such as family, vendor,
 * default download size and IAVA id from the Windows patch catalog. OrderByMetaDataField picks a
 * key selector per property and passes it to OrderPatchesByDirection, which adds PatchUid as a
 * tie-breaker in the same direction. A property without a case sorts by PatchUid alone. The Find
 * helpers return null when any catalog step finds nothing, so those patches get a null key.
 */
namespace MELRERO.Services.Api.Protect
{
    using PatchMetadata = MELRERO.Data.CatalogData.PatchMetadata;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using MELRERO.Data.CatalogData;
  using MELRERO.Data.CatalogData.Assessment;
  using MELRERO.Data.CatalogData.Patch;
  using MELRERO.Data.CatalogData.PatchPackaging;
  using MELRERO.Engines.Policy.Capabilities.Patch;
  using MELRERO.Services.Api.Protect.Models;

  internal static class PatchMetadataFilterExtensions
  {
    /// <summary>
    /// Resolves the download file from the patch's packaging information for the culture of the
    /// default patch language, returning null when there is no packaging, no download file or no
    /// matching downloadable patch.
    /// </summary>
    internal static long? FindDefaultFileSize(this Guid patchUid, WindowsPatchCatalog catalog)
    {
      UpdateDownload updateDownload = catalog.DeploymentPatchData.FindPackagingInformation(patchUid)?.DownloadFile;
      if (updateDownload == null)
      {
        return null;
      }
      ContentCultureInfo cultureInfo = catalog.FindContentCultureInfo(MELRERO.BusinessObjects.Configuration.UserRegistryConfigurationSettings.DefaultPatchLanguageLcid);
      DownloadablePatch downloadablePatch = updateDownload.ResolveDownloadablePatch(cultureInfo);
      return downloadablePatch?.FileSize;
    }

    internal static Family FindPatchFamily(this PatchMetadata patchMetadata, WindowsPatchCatalog catalog)
    {
      // Only the first affected product is consulted; a patch with none has no family.
      AffectedProduct affectedProduct = patchMetadata.AffectedProducts.FirstOrDefault();
      if (affectedProduct == null)
      {
        return null;
      }
      ProductWithServicePacks productWithServicePacks = catalog.FindProduct(affectedProduct.ProductUid);
      if (productWithServicePacks != null && productWithServicePacks.FamilyId.HasValue)
      {
        // FindFamilies takes a collection, so the single family id is wrapped in an array and the
        // first match is taken.
        return catalog.FindFamilies(new[]
        {
          productWithServicePacks.FamilyId.Value
        }).FirstOrDefault<Family>();
      }
      return null;
    }

    internal static ProductVendorHierarchy FindPatchVendor(this PatchMetadata patchMetadata, WindowsPatchCatalog catalog)
    {
      // As in FindPatchFamily, the vendor comes from the first affected product only.
      AffectedProduct affectedProduct = patchMetadata.AffectedProducts.FirstOrDefault();
      if (affectedProduct == null)
      {
        return null;
      }
      // Null when the product is not in the catalog or has no vendor id.
      int? vendorId = catalog.FindProduct(affectedProduct.ProductUid)?.VendorId;
      if (vendorId == null)
      {
        return null;
      }
      return catalog.FindVendor(vendorId.Value);
    }

    internal static IOrderedEnumerable<PatchMetadata> OrderByMetaDataField(this IEnumerable<PatchMetadata> items, WindowsPatchCatalog catalog, OrderByPatchMetadataProperty orderBy, SortOrder sortOrder)
    {
      bool isAscending = sortOrder == SortOrder.Asc;
      // Nullable and string keys sort with the default comparer, so patches with a null key (no
      // family, vendor, size or IAVA id) come first in ascending order and last in descending.
      switch (orderBy)
      {
        case OrderByPatchMetadataProperty.BulletinId:
          return items.OrderPatchesByDirection((PatchMetadata item) => item.Bulletin.BulletinId, isAscending);
        case OrderByPatchMetadataProperty.BulletinReleaseDate:
          return items.OrderPatchesByDirection((PatchMetadata item) => item.Bulletin.Posted, isAscending);
        case OrderByPatchMetadataProperty.BulletinTitle:
          return items.OrderPatchesByDirection((PatchMetadata item) => item.Bulletin.Title, isAscending);
        case OrderByPatchMetadataProperty.Iava:
          return items.OrderPatchesByDirection((PatchMetadata item) => item.FindIavaId(catalog), isAscending);
        case OrderByPatchMetadataProperty.IsCustom:
          return items.OrderPatchesByDirection((PatchMetadata item) => item.IsCustom, isAscending);
        case OrderByPatchMetadataProperty.FamilyId:
          return items.OrderPatchesByDirection((PatchMetadata item) =>
          {
            Family family = PatchMetadataFilterExtensions.FindPatchFamily(item, catalog);
            return family?.Id;
          }, isAscending);
        case OrderByPatchMetadataProperty.FamilyName:
          return items.OrderPatchesByDirection((PatchMetadata item) =>
          {
            Family family = PatchMetadataFilterExtensions.FindPatchFamily(item, catalog);
            return family?.Name;
          }, isAscending);
        case OrderByPatchMetadataProperty.FileSize:
          return items.OrderPatchesByDirection((PatchMetadata item) => PatchMetadataFilterExtensions.FindDefaultFileSize(item.PatchUid, catalog), isAscending);
        case OrderByPatchMetadataProperty.KB:
          return items.OrderPatchesByDirection((PatchMetadata item) => item.KB, isAscending);
        case OrderByPatchMetadataProperty.Name:
          return items.OrderPatchesByDirection((PatchMetadata item) => item.Name, isAscending);
        case OrderByPatchMetadataProperty.PatchType:
          // The enum name is compared as text, so patch types order alphabetically by name rather
          // than by numeric value.
          return items.OrderPatchesByDirection((PatchMetadata item) => item.PatchType.ToString(), isAscending);
        case OrderByPatchMetadataProperty.ReleaseDate:
          return items.OrderPatchesByDirection((PatchMetadata item) => item.Released, isAscending);
        case OrderByPatchMetadataProperty.ReplacedBy:
          return items.OrderPatchesByDirection((PatchMetadata item) => catalog.FindPatchInformation(item.PatchUid).SupersededByBulletin, isAscending);
        case OrderByPatchMetadataProperty.Summary:
          return items.OrderPatchesByDirection((PatchMetadata item) => item.Bulletin.Summary, isAscending);
        case OrderByPatchMetadataProperty.VendorId:
          return items.OrderPatchesByDirection((PatchMetadata item) =>
          {
            ProductVendorHierarchy productVendorHierarchy = PatchMetadataFilterExtensions.FindPatchVendor(item, catalog);
            return productVendorHierarchy?.Id;
          }, isAscending);
        case OrderByPatchMetadataProperty.VendorName:
          return items.OrderPatchesByDirection((PatchMetadata item) =>
          {
            ProductVendorHierarchy productVendorHierarchy = PatchMetadataFilterExtensions.FindPatchVendor(item, catalog);
            return productVendorHierarchy?.Name;
          }, isAscending);
        case OrderByPatchMetadataProperty.VendorSeverity:
          // SeverityId is cast to PatchSeverity and its name is compared as text, so severities
          // order alphabetically, not by numeric level.
          return items.OrderPatchesByDirection((PatchMetadata item) => ((PatchSeverity)item.SeverityId).ToString(), isAscending);
      }
      // Fallback for any property without a case: order by PatchUid only, in the requested
      // direction.
      return (isAscending ? items.OrderBy((PatchMetadata item) => item.PatchUid) : items.OrderByDescending((PatchMetadata item) => item.PatchUid));
    }

    private static string FindIavaId(this PatchMetadata item, ICatalogPatchModel catalogData)
    {
      // A catalog without an IAVA model yields null, as does a bulletin id and KB pair with no
      // entry.
      IavaItem iavaItem = catalogData.IavaModel?.Find(item.Bulletin.BulletinId, item.KB);
      if (iavaItem == null)
      {
        return null;
      }
      return iavaItem.IavaId;
    }

    private static IOrderedEnumerable<PatchMetadata> OrderPatchesByDirection<T>(this IEnumerable<PatchMetadata> items, Func<PatchMetadata, T> filterSector, bool isAscending)
    {
      // For example, two patches with the same KB stay in PatchUid order, descending when the main
      // sort is descending, so equal keys still give a repeatable order.
      IOrderedEnumerable<PatchMetadata> orderedResults = (isAscending ? items.OrderBy(filterSector) : items.OrderByDescending(filterSector));
      if (!isAscending)
      {
        return orderedResults.ThenByDescending((PatchMetadata patch) => patch.PatchUid);
      }
      return orderedResults.ThenBy((PatchMetadata patch) => patch.PatchUid);
    }
  }
}
