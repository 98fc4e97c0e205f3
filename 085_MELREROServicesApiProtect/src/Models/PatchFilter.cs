using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MELRERO.Data.Protect.Scans;
using MELRERO.Services.Api.Protect.Properties;
using Trace = MELRERO.Services.Api.Protect.Trace;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Represents the patch filter.
    /// </summary>
    public sealed class PatchFilter : IValidatableObject
    {
        private PatchPropertyFilter _patchPropertyFilter;
        private HistoryType          _scanFor;
        private Boolean              _softwareDistribution;
        private VendorFamilyProductFilter _vendorFamilyProductFilter;

        private String     _patchFilePath;
        private FilterType _patchGroupFilterType;
        private Int32[]    _patchGroupIds;

        /// <summary>
        /// Constructs a new instance of <see cref="PatchFilter"/> class.
        /// </summary>
        public PatchFilter()
        {
            // The default ctor leaves patch groups off (None) and scans every history type, so a
            // bare filter needs only a property or software distribution setting to validate.
            _patchGroupFilterType = FilterType.None;
            _patchPropertyFilter  = new PatchPropertyFilter();
            _scanFor              = HistoryType.All;
        }

        /// <summary>
        /// Builds the API view of a stored scan template; the template and its product filter
        /// collection must be non-null.
        /// </summary>
        internal PatchFilter(MELRERO.Data.Protect.Scans.PatchScanTemplate template, Int32[] patchGroupIds)
        {
            _patchGroupFilterType = template.PatchesFilter;

            // With filter type All no property filter is kept, so this object serializes without
            // one and Validate sees nothing to reject.
            if (_patchGroupFilterType == FilterType.All)
            {
                _patchPropertyFilter = null;
            }
            else
            {
                _patchPropertyFilter = new PatchPropertyFilter(template);
            }

            _patchFilePath         = template.PatchFilePath;
            // An empty group list is stored as null, so "no groups" has one representation; null
            // input stays null.
            _patchGroupIds         = patchGroupIds != null && patchGroupIds.Length == 0 ? null : patchGroupIds;
            _scanFor               = template.HistoryType;
            _softwareDistribution  = template.SoftwareDistribution;

            // An empty product filter list becomes null. If ProductFilters itself is null the
            // comparison is false and the VendorFamilyProductFilter constructor receives null.
            _vendorFamilyProductFilter = template.ProductFilters?.Filters.Count == 0 ? null : new VendorFamilyProductFilter(template.ProductFilters);
        }
        /// <summary>
        /// Gets or sets a <see cref="System.String"/> that represents the path to a custom patch catalog (XML) file with the metadata for patches that want to be scanned.
        /// </summary>
        public String PatchFilePath { get => _patchFilePath; set => _patchFilePath = value; }
        /// <summary>
        /// Gets or sets a <see cref="FilterType"/> that represents the patch group filter type.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FilterType PatchGroupFilterType { get => _patchGroupFilterType; set => _patchGroupFilterType = value; }
        /// <summary>
        /// Gets or sets an array of <see cref="System.Int32"/> that represents the identifier of patch groups.
        /// </summary>
        public Int32[] PatchGroupIds { get => _patchGroupIds; set => _patchGroupIds = value; }
        /// <summary>
        /// Gets or sets a <see cref="PatchPropertyFilter"/> object that represents the patch property filter used to select patches to scan.
        /// </summary>
        public PatchPropertyFilter PatchPropertyFilter { get => _patchPropertyFilter; set => _patchPropertyFilter = value; }
        /// <summary>
        /// Gets or sets a <see cref="HistoryType"/> that represents the templates the scan is executed for.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public HistoryType ScanFor { get => _scanFor; set => _scanFor = value; }
        /// <summary>
        /// Gets or sets a <see cref="System.Boolean"/> that determines whether to scan for software distribution packages.
        /// </summary>
        public Boolean SoftwareDistribution { get => _softwareDistribution; set => _softwareDistribution = value; }
        /// <summary>
        /// Gets or sets a <see cref="VendorFamilyProductFilter"/> object that represents the property values (vendor, family and product) 
        /// used to filter patches.
        /// </summary>
        public VendorFamilyProductFilter VendorFamilyProductFilter { get => _vendorFamilyProductFilter;
                                                                     set => _vendorFamilyProductFilter = value; }
        /// <summary>
        /// Performs validation of this instance.
        /// </summary>
        /// <param name="validationContext">The validation context.</param>
        /// <returns>The results of validation.</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // All failures are collected in this list rather than stopping at the first, so the
            // caller sees every problem at once.
            var results = new List<ValidationResult>();

            // Validate that patch properties are not specified if PatchGroupFilterType is set to All
            if (PatchGroupFilterType == FilterType.All)
            {
                // Property, software distribution and vendor settings conflict with All. A null
                // _patchPropertyFilter counts as no property selected.
                if (_patchPropertyFilter?.AnySelected() == true || _softwareDistribution ||
                    _vendorFamilyProductFilter?.Included != null || _vendorFamilyProductFilter?.Excluded != null)
                {
                    results.Add(new ValidationResult(Resources.PatchPropertySoftwareDistributionVendorFamilyProductSettingsNotAllowed,
                                                     new[] { "PatchFilter" }));
                }
            }
            else if (_patchPropertyFilter?.AnySelected() != true && !_softwareDistribution)
            {
                // Any filter type other than All needs at least one patch property or software
                // distribution, or the scan has nothing to select.
                results.Add(new ValidationResult(Resources.MissingPatchPropertySoftwareDistributionSettings, new[] { "PatchFilter" }));
            }

            // Validate that patch group ids or path to patch catalog is not specified if PatchGroupFilterType is set to None
            if (PatchGroupFilterType == FilterType.None)
            {
                // Groups and a catalog file only count when the filter type is not None; with None
                // either one is an error.
                if (AnyPatchGroupsSpecified())
                {   
                    results.Add(new ValidationResult(Resources.PatchGroupSettingsNotAllowed,
                                                     new[] { "PatchFilter" }));
                }
            }
            else if (!AnyPatchGroupsSpecified())
            {
                // Any filter type other than None needs at least one group ID or a catalog path.
                results.Add(new ValidationResult(Resources.MissingPatchGroupSettings, new[] { "PatchFilter" }));
            }

            // A missing catalog file is only traced as a warning and not rejected, since the path
            // is checked on the computer running the service.
            if (!String.IsNullOrEmpty(PatchFilePath) && !System.IO.File.Exists(PatchFilePath))
            {
                Trace.Out().Warning("The file '{0}' does not exist on this computer.", PatchFilePath);
            }

            return results;
        }

        /// <summary>
        /// A whitespace-only path does not count as a catalog path, and neither does a null or
        /// empty ID array.
        /// </summary>
        private Boolean AnyPatchGroupsSpecified() => (_patchGroupIds?.Length ?? 0) > 0 || !String.IsNullOrWhiteSpace(_patchFilePath);
    }
}
