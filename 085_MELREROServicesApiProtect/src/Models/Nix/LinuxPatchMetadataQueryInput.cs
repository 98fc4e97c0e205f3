using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.CatalogData;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Models.Nix
{
    /// <summary>
    /// Provides input to request <see cref="Catalog"/> instances.
    /// </summary>
    public sealed class LinuxPatchMetadataQueryInput : IValidatableObject
    {
        /// <summary>
        /// Used when the request gives no count; the constructor sets it before any deserialized
        /// value can replace it.
        /// </summary>
        internal const int DefaultCount = 100;
        internal const ErrorPolicy DefaultErrorPolicy = Models.ErrorPolicy.Throw;
        /// <summary>
        /// Upper clamp applied by the Count setter, so a request for 5000 results is quietly stored
        /// as 1000.
        /// </summary>
        internal const int MaxCount = 1000;
        private int _count;
        private IReadOnlyList<string> _cveItems;
        private string _cves;
        private Distribution? _distribution;
        private ErrorPolicy? _errorPolicy;
        private IReadOnlyList<Guid> _idItems;
        private string _ids;
        private PatchTypeSeverities? _patchTypeSeverity;
        private bool? _showReplacedPatches;
        private Guid? _start;

        /// <summary>
        /// Initializes a new instance of the <see cref="LinuxPatchMetadataQueryInput"/> class.
        /// </summary>
        public LinuxPatchMetadataQueryInput()
        {
            //
            // Define the default values(s).
            //
            _count = DefaultCount;
        }

        /// <summary>
        /// Gets or sets how many Linux patches to return in the query. Must be a positive number.
        /// </summary>
        public int Count
        {
            get => _count;
            // Only the upper end is clamped here; zero and negative values pass through unchanged
            // and are rejected later by ValidatePositiveInput in Validate.
            set => _count = Math.Min(value, MaxCount);
        }

        /// <summary>
        /// Filled only by Validate when Cves is non-empty; stays null until Validate has run.
        /// </summary>
        internal IReadOnlyList<string> CveItems => _cveItems;

        /// <summary>
        /// Gets or sets a Common Vulnerability and Exposure (CVE) ID, for example: CVE-2015-7547. To query by multiple
        /// IDs, use a comma-separated list.
        /// </summary>
        public string Cves
        {
            get => _cves;
            set => _cves = value;
        }

        /// <summary>
        /// Gets or sets an optional <see cref="Distribution"/> for which you want to query.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public Distribution? Distribution
        {
            get => _distribution;
            set => _distribution = value;
        }

        /// <summary>
        /// Gets or sets the <see cref="ErrorPolicy"/> to use when query errors occur.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ErrorPolicy? ErrorPolicy
        {
            get => _errorPolicy;
            set => _errorPolicy = value;
        }

        /// <summary>
        /// Filled only by Validate when Ids is non-empty; stays null until Validate has run.
        /// </summary>
        internal IReadOnlyList<Guid> IdItems => _idItems;

        /// <summary>
        /// Gets or sets a patch ID. To query by multiple IDs, use a comma-separated list.
        /// </summary>
        public string Ids
        {
            get => _ids;
            set => _ids = value;
        }

        /// <summary>
        /// Specifies a patch type and severity of patch to filter your patch selection.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public PatchTypeSeverities? PatchTypeSeverity
        {
            get => _patchTypeSeverity;
            set => _patchTypeSeverity = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to return information on a patch that were replaced by another patch in
        /// the query results.  The default is to not return replaced patches.
        /// </summary>
        public bool? ShowReplacedPatches
        {
            get => _showReplacedPatches;
            set => _showReplacedPatches = value;
        }

        /// <summary>
        /// Gets or sets the query start patch ID. If specified, the Catalog service returns all results beginning with the
        /// specified value in the result set returned.
        /// </summary>
        public Guid? Start
        {
            get => _start;
            set => _start = value;
        }

        /// <summary>
        /// Performs validation on the properties of the instance.
        /// </summary>
        /// <param name="validationContext"> Information about the object to use in validation.</param>
        /// <returns> A collection that holds failed-validation information.</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // All checks run and every failure is collected, so a caller sees all problems at once
            // rather than only the first.
            var results = new List<ValidationResult>();

            // This check blocks on an async catalog lookup through .Result, so validation makes a
            // synchronous call into the catalog whenever Start is set.
            ValidationResult validationResult = ValidateStart();
            if (validationResult != null)
            {
                results.Add(validationResult);
            }

            validationResult = ValidateMutualExclusiveSeverityOptions();
            if (validationResult != null)
            {
                results.Add(validationResult);
            }

            validationResult = ValidateMutualExclusiveIdCveOptions();

            if (validationResult != null)
            {
                results.Add(validationResult);
            }

            validationResult = Validator.ValidatePositiveInput(_count, nameof(Count));
            if (validationResult != null)
            {
                results.Add(validationResult);
            }

            // An empty string is treated like null here, although the mutual-exclusion checks
            // below compare only against null, so Ids="" still conflicts with Cves.
            if (!string.IsNullOrEmpty(_ids))
            {
                // Parsed GUIDs are cached in IdItems for later use; parse failures are added
                // straight into results by the helper.
                _idItems = Validator.ValidateAndParseGuid(_ids, nameof(Ids), results);

                validationResult = Validator.ValidateLength(_idItems, nameof(Ids));
                if (validationResult != null)
                {
                    results.Add(validationResult);
                }
            }

            if (!string.IsNullOrEmpty(_cves))
            {
                // The split keeps empty entries and surrounding spaces, so "a,,b" yields three
                // items, including an empty one, for Validator.Validate to judge.
                _cveItems = _cves.Split(',');

                validationResult = Validator.Validate(_cveItems, nameof(Cves));
                if (validationResult != null)
                {
                    results.Add(validationResult);
                }

                validationResult = Validator.ValidateLength(_cveItems, nameof(Cves));
                if (validationResult != null)
                {
                    results.Add(validationResult);
                }
            }

            return results;
        }

        //
        // Verify only one between ids or cves was provided.
        //
        private ValidationResult ValidateMutualExclusiveIdCveOptions()
        {
            // Only the presence of both properties is rejected; one or neither is accepted.
            if (_ids == null || _cves == null)
            {
                return null;
            }

            return new ValidationResult(
                string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.OnlyOnePropertyMustBeSpecified_1,
                    string.Join(",", nameof(Ids), nameof(Cves))));
        }

        //
        // Verify only one of the severity options was specified.  Cannot specify when using either ids or cves.
        //
        private ValidationResult ValidateMutualExclusiveSeverityOptions()
        {
            // A severity filter combined with an explicit ID or CVE list is refused.
            if (_ids != null || _cves != null)
            {
                if (_patchTypeSeverity != null)
                {
                    return new ValidationResult(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            Resources.CannotFilterIdOrCveSelection_1,
                            nameof(PatchTypeSeverity)));
                }
            }

            return null;
        }

        //
        // Verify if a Start value was specified, then it is a valid entry.
        //
        private ValidationResult ValidateStart()
        {
            if (_start == null)
            {
                return null;
            }

            // Start must name a patch in the current Linux catalog; FindPatch returning a null
            // first item means the ID is unknown.
            if (CatalogDataController.FindLinuxPatchCatalogAsync().Result.FindPatch((Guid)_start).Item1 != null)
            {
                return null;
            }

            return new ValidationResult(
            string.Format(
                CultureInfo.CurrentCulture,
                Resources.PatchIdNotFound_1,
                _start));
        }
    }
}
