/*
 * Turns a vendor/family/product filter into a set of ProductHierarchyFilter entries. Each listed
 * name becomes one entry tagged with its hierarchy level and with whether it is included or
 * excluded. A null filter yields an empty set.
 */
using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.Protect.Scans;
using MELRERO.Services.Api.Protect.Models;

namespace MELRERO.Services.Api.Protect
{
  internal static class ProductHierarchyFilterAdapter
  {
    internal static HashSet<ProductHierarchyFilter> Create(VendorFamilyProductFilter vendorFamilyProductFilter)
    {
      var productSearchOptions = new HashSet<ProductHierarchyFilter>();

      if (vendorFamilyProductFilter != null)
      {
        // Included entries are added before excluded ones; the HashSet merges entries that its
        // element equality treats as equal.
        productSearchOptions.UnionWith(ToFilters(vendorFamilyProductFilter.Included, true));
        productSearchOptions.UnionWith(ToFilters(vendorFamilyProductFilter.Excluded, false));
      }

      return productSearchOptions;
    }

    private static IReadOnlyList<ProductHierarchyFilter> ToFilters(ProductDetail detail, bool included)
    {
      // A null detail, or one whose FilterCount is zero, yields an empty array, even if its lists
      // are non-null but empty.
      if (detail == null || detail.FilterCount() == 0)
      {
        return new ProductHierarchyFilter[0];
      }

      // FilterCount presizes the list; any null vendor, family or product list is skipped below.
      var productFilters = new List<ProductHierarchyFilter>(detail.FilterCount());

      if (detail.Vendors != null)
      {
        productFilters.AddRange(detail.Vendors.Select(item => new ProductHierarchyFilter(item, ProductFilterType.VendorName, included)));
      }

      if (detail.Families != null)
      {
        productFilters.AddRange(detail.Families.Select(item => new ProductHierarchyFilter(item, ProductFilterType.FamilyName, included)));
      }

      if (detail.Products != null)
      {
        productFilters.AddRange(detail.Products.Select(item => new ProductHierarchyFilter(item, ProductFilterType.ProductName, included)));
      }

      return productFilters;
    }
  }
}
