/*
 * Models the product scope of a scan as two ProductDetail lists of vendor, family and product
 * version catalog ids: one for what is included and one for what is excluded. The internal
 * constructor splits a ProductHierarchyFilterSet by IsIncluded into the two sides. A side is left
 * null when no filter carries that flag. ProductDetail validates its vendors, then families, then
 * products; each check rejects negative ids first and then ids the catalog does not return, giving
 * at most one error per array. Catalog lookups are waited on through .Result, so validation blocks
 * until they finish.
 */
namespace MELRERO.Services.Api.Protect.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using System.Linq;
    using CatalogData;
    using Core.Messaging;
    using Data.Protect.Scans;
    using Properties;

    /// <summary>
    /// </summary>
    public sealed class VendorFamilyProductFilter
    {
        private ProductDetail _excluded;
        private ProductDetail _included;

        internal VendorFamilyProductFilter()
        {
        }

        /// <summary>
        /// Both sides come from the same filter set. A set holding only included filters yields a
        /// null Excluded, and an empty set leaves both sides null.
        /// </summary>
        internal VendorFamilyProductFilter(ProductHierarchyFilterSet productFilters)
        {
            _included = ProductDetail.CreateProductDetailModel(true, productFilters);
            _excluded = ProductDetail.CreateProductDetailModel(false, productFilters);
        }

        /// <summary>
        ///     Exclude these from the scan.
        /// </summary>
        public ProductDetail Excluded
        {
            get => _excluded;
            set => _excluded = value;
        }

        /// <summary>
        ///     Include these in the scan.
        ///     If not any are specified, then all are included.
        /// </summary>
        public ProductDetail Included
        {
            get => _included;
            set => _included = value;
        }
    }

    /// <summary>
    /// </summary>
    public sealed class ProductDetail : IValidatableObject
    {
        private int[] _families;
        private int[] _products;
        private int[] _vendors;

        internal ProductDetail()
        {
        }

        /// <summary>
        /// The arrays are stored by reference, so later changes to the caller's arrays show through
        /// the properties.
        /// </summary>
        internal ProductDetail(int[] vendors, int[] families, int[] products)
        {
            _families = families;
            _products = products;
            _vendors = vendors;
        }

        /// <summary>
        ///     An array where each item is a family catalog id.
        /// </summary>
        public int[] Families
        {
            get => _families;
            set => _families = value;
        }

        /// <summary>
        ///     An array where each item is a product version catalog id.
        /// </summary>
        public int[] Products
        {
            get => _products;
            set => _products = value;
        }

        /// <summary>
        ///     An array where each item is a vendor catalog id.
        /// </summary>
        public int[] Vendors
        {
            get => _vendors;
            set => _vendors = value;
        }

        /// <summary>
        /// </summary>
        /// <param name="validationContext"></param>
        /// <returns></returns>
        public System.Collections.Generic.IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Collects up to three results in the order vendors, families, products, and an empty
            // list means the model is valid. Every check runs even after an earlier one fails, so
            // a single request can report problems in all three arrays.
            System.Collections.Generic.List<ValidationResult> errors = new System.Collections.Generic.List<ValidationResult>();
            ValidationResult result;

            result = ValidateVendors();
            if (result != null)
            {
                errors.Add(result);
            }

            result = ValidateFamilies();
            if (result != null)
            {
                errors.Add(result);
            }

            result = ValidateProducts();
            if (result != null)
            {
                errors.Add(result);
            }

            return errors;
        }

        /// <summary>
        /// </summary>
        /// <param name="included"></param>
        /// <param name="productFilters"></param>
        /// <returns></returns>
        internal static ProductDetail CreateProductDetailModel(bool included, ProductHierarchyFilterSet productFilters)
        {
            // Returns null, not an empty ProductDetail, when no filter matches the requested side.
            if (productFilters.Filters.Any(f => f.IsIncluded == included) == false)
            {
                return null;
            }

            // Each array keeps filter order and any repeated CatalogId, and filters of other types
            // are dropped. For example, Vendor 5 included, Family 9 included and Vendor 7 excluded
            // give included vendors [5], families [9] and products [], and excluded vendors [7]
            // with the other arrays empty.
            int[] vendors = productFilters.Filters
                .Where(f => f.FilterType == ProductFilterType.Vendor && f.IsIncluded == included)
                .Select(id => id.CatalogId).ToArray();
            int[] families = productFilters.Filters
                .Where(f => f.FilterType == ProductFilterType.Family && f.IsIncluded == included)
                .Select(id => id.CatalogId).ToArray();
            int[] products = productFilters.Filters
                .Where(f => f.FilterType == ProductFilterType.Product && f.IsIncluded == included)
                .Select(id => id.CatalogId).ToArray();

            return new ProductDetail(vendors, families, products);
        }

        /// <summary>
        /// Returns the total length of the vendor, family and product arrays; a null array
        /// counts as 0.
        /// </summary>
        internal int FilterCount() => (_vendors?.Length ?? 0) + (_families?.Length ?? 0) + (_products?.Length ?? 0);

        /// <summary>
        /// A null or empty array passes. Negative ids are reported before any catalog lookup and
        /// end the check, so {3,-1,-4} yields an invalid-input error listing -1,-4.
        /// </summary>
        private ValidationResult ValidateFamilies()
        {
            // If no families, then nothing to validate.
            if (_families == null || _families.Length == 0)
            {
                return null;
            }

            // All id's must be greater than or equal to 0.
            int[] invalidIds = _families.Where(item => item < 0).ToArray();
            if (invalidIds.Length != 0)
            {
                return new ValidationResult(
                    string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2, nameof(Families), string.Join(",", invalidIds)));
            }

            // All id's must exist in the catalog.
            System.Collections.Generic.HashSet<int> familiesSet = new System.Collections.Generic.HashSet<int>(_families);
            // The lookup receives the original array, while the count check below compares against
            // the distinct ids in familiesSet.
            System.Collections.Generic.IReadOnlyList<Data.CatalogData.Assessment.Family> familiesCatalog
                = CatalogDataController.FindFamiliesAsync(_families, null, default).Result;
            // Compares the number of returned families with the number of distinct ids. With
            // {4,4,8}, two families are expected; if only family 4 comes back, 8 is reported as
            // not found.
            if (familiesCatalog.Count != familiesSet.Count)
            {
                // Except keeps the set ids that no returned family carries, and they are joined by
                // commas using current-culture formatting.
                System.Collections.Generic.IEnumerable<int> notFound = familiesSet.Except(familiesCatalog.Select(id => id.Id));
                return new ValidationResult(
                    string.Format(CultureInfo.CurrentCulture, Resources.IdsNotFound_2, nameof(Families),
                        string.Join(",", notFound.Select(a => a.ToString(NumberFormatInfo.CurrentInfo)))));
            }

            return null;
        }

        /// <summary>
        /// Follows the same steps as the family check, against product version catalog ids.
        /// </summary>
        private ValidationResult ValidateProducts()
        {
            // If no products, then nothing to validate.
            if (_products == null || _products.Length == 0)
            {
                return null;
            }

            // All id's must be greater than or equal to 0.
            int[] invalidIds = _products.Where(item => item < 0).ToArray();
            if (invalidIds.Length != 0)
            {
                return new ValidationResult(
                    string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2, nameof(Products), string.Join(",", invalidIds)));
            }

            // All id's must exist in the catalog.
            System.Collections.Generic.HashSet<int> productsSet = new System.Collections.Generic.HashSet<int>(_products);
            // Product versions are looked up with the distinct set rather than the raw array.
            Data.CatalogData.Assessment.ProductVersion[] productVersionsCatalog
                = CatalogDataController.FindProductVersionAsync(productsSet, null, default).Result;
            // With {10,11} and only version 11 in the catalog, the lengths 1 and 2 differ and 10
            // is listed as not found.
            if (productVersionsCatalog.Length != productsSet.Count)
            {
                System.Collections.Generic.IEnumerable<int> notFound = productsSet.Except(productVersionsCatalog.Select(id => id.Id));
                return new ValidationResult(
                    string.Format(CultureInfo.CurrentCulture, Resources.IdsNotFound_2, nameof(Products),
                        string.Join(",", notFound.Select(a => a.ToString(NumberFormatInfo.CurrentInfo)))));
            }

            return null;
        }

        /// <summary>
        /// Follows the same steps as the family check, against vendor catalog ids; it runs first in
        /// Validate.
        /// </summary>
        private ValidationResult ValidateVendors()
        {
            // If no vendors, then nothing to validate.
            if (_vendors == null || _vendors.Length == 0)
            {
                return null;
            }

            // All id's must be greater than or equal to 0.
            int[] invalidIds = _vendors.Where(item => item < 0).ToArray();
            if (invalidIds.Length != 0)
            {
                return new ValidationResult(
                    string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2, nameof(Vendors), string.Join(",", invalidIds)));
            }

            // All id's must exist in the catalog.
            System.Collections.Generic.HashSet<int> vendorsSet = new System.Collections.Generic.HashSet<int>(_vendors);
            // Vendors are looked up with the distinct set, so duplicates in the request do not
            // change the expected count.
            Data.CatalogData.Assessment.ProductVendorHierarchy[] vendorsCatalog
                = CatalogDataController.FindVendorsAsync(vendorsSet, null, default).Result;
            // A mismatch between returned vendors and distinct ids means at least one id is
            // unknown. For example, {1,2,2} with only vendor 1 found reports 2.
            if (vendorsCatalog.Length != vendorsSet.Count)
            {
                System.Collections.Generic.IEnumerable<int> notFound = vendorsSet.Except(vendorsCatalog.Select(id => id.Id));
                return new ValidationResult(
                    string.Format(CultureInfo.CurrentCulture, Resources.IdsNotFound_2, nameof(Vendors),
                        string.Join(",", notFound.Select(a => a.ToString(NumberFormatInfo.CurrentInfo)))));
            }

            return null;
        }
    }
}
