namespace MELRERO.Services.Api.Protect.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using CatalogData;
    using Core.Messaging;
    using Data.CatalogData;
    using Data.CatalogData.Assessment;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// </summary>
    public sealed class PatchMetadataQueryInput : IValidatableObject
    {
        private string[] _bulletinIdItems;
        private string _bulletinIds;
        private int _count;
        private string[] _cveItems;
        private string _cves;
        private ErrorPolicy _errorPolicy;
        private int[] _familyIdItems;
        private string _familyIds;
        private string[] _iavaIdItems;
        private string _iavaIds;
        private Guid[] _idItems;
        private string _ids;
        private string[] _kbItems;
        private string _kbs;
        private OrderByPatchMetadataProperty _orderBy;
        private int[] _productVersionIdItems;
        private string _productVersionIds;
        private SortOrder _sortOrder;
        private Guid? _start;
        private int[] _vendorIdItems;
        private string _vendorIds;

        /// <summary>
        ///     Initializes a new instance of the <see cref="PatchMetadataQueryInput" /> class.
        /// </summary>
        public PatchMetadataQueryInput()
        {
            // Defaults applied before binding, so a request that omits these gets 10 results and
            // the Throw policy.
            _count = 10;
            _errorPolicy = ErrorPolicy.Throw;
        }

        internal string[] BulletinIdItems => _bulletinIdItems;


        /// <summary>
        ///     ,-delimited list of bulletin ids to include.
        /// </summary>
        public string BulletinIds
        {
            get => _bulletinIds;
            set => _bulletinIds = value;
        }

        /// <summary>
        ///     <para>The maximum number of metadata definitions to be returned.</para>
        ///     <para>Defaults to 10, maximum value of 1000.</para>
        /// </summary>
        public int Count
        {
            get => _count;
            // Values above 1000 are silently clamped to 1000 here; zero and negatives pass through
            // unchanged and are rejected later in Validate.
            set => _count = Math.Min(value, 1000);
        }

        internal string[] CveItems => _cveItems;


        /// <summary>
        ///     ,-delimited list of CVEs to include.
        /// </summary>
        public string Cves
        {
            get => _cves;
            set => _cves = value;
        }

        /// <summary>
        ///     <para>The behavior of this operation when an error occurs.</para>
        ///     <para>Allowed Values:</para>
        ///     <para>Throw: Any error will cause the API to throw an exception.</para>
        ///     <para>
        ///         Ignore: Any error regarding invalid input or card/partner connectivity will be ignored by the API. The
        ///         operation will return the collection of patch metadata that it could read. If no patch metadata was
        ///         read, the collection will be empty (with an http error code of 200 OK).
        ///     </para>
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ErrorPolicy ErrorPolicy
        {
            get => _errorPolicy;
            set => _errorPolicy = value;
        }

        internal int[] FamilyIdItems => _familyIdItems;


        /// <summary>
        ///     ,-delimited list of family catalog ids to include.
        /// </summary>
        public string FamilyIds
        {
            get => _familyIds;
            set => _familyIds = value;
        }

        internal string[] IavaIdItems => _iavaIdItems;


        /// <summary>
        ///     ,-delimited list of iava ids to include.
        /// </summary>
        public string IavaIds
        {
            get => _iavaIds;
            set => _iavaIds = value;
        }

        internal Guid[] IdItems => _idItems;


        /// <summary>
        ///     ,-delimited list of patch ids to include.
        /// </summary>
        public string Ids
        {
            get => _ids;
            set => _ids = value;
        }

        internal string[] KBItems => _kbItems;


        /// <summary>
        ///     ,-delimited list of KBs to include.
        /// </summary>
        public string KBs
        {
            get => _kbs;
            set => _kbs = value;
        }

        /// <summary>
        ///     The property by which the returned metadata definitions are ordered.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public OrderByPatchMetadataProperty OrderBy
        {
            get => _orderBy;
            set => _orderBy = value;
        }

        internal int[] ProductVersionIdItems => _productVersionIdItems;


        /// <summary>
        ///     ,-delimited list of product version cataloge ids to include.
        /// </summary>
        public string ProductVersionIds
        {
            get => _productVersionIds;
            set => _productVersionIds = value;
        }

        /// <summary>
        ///     Specifies whether the sort order of the returned metadata definitions is ascending or descending.
        ///     Defaults to "asc".
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public SortOrder SortOrder
        {
            get => _sortOrder;
            set => _sortOrder = value;
        }

        /// <summary>
        ///     The unique id of the metadata definition to start with.
        /// </summary>
        public Guid? Start
        {
            get => _start;
            set => _start = value;
        }

        internal int[] VendorIdItems => _vendorIdItems;


        /// <summary>
        ///     ,-delimited list of vendor catalog ids to include.
        /// </summary>
        public string VendorIds
        {
            get => _vendorIds;
            set => _vendorIds = value;
        }

        /// <summary>
        /// </summary>
        /// <param name="validationContext"></param>
        /// <returns></returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Every check runs and all failures are collected, so one response reports every
            // problem rather than stopping at the first.
            List<ValidationResult> errors = new List<ValidationResult>();
            ValidationResult result;

            // Start is checked first; when it is set, this blocks on a catalog lookup, so
            // validation cost depends on the catalog call.
            result = ValidateStart();
            if (result != null)
            {
                errors.Add(result);
            }

            result = Validator.ValidatePositiveInput(_count, "Count");
            if (result != null)
            {
                errors.Add(result);
            }

            // The parsed arrays such as IdItems stay null unless their source string is non-empty
            // and validation reaches them, so callers must handle null.
            if (!string.IsNullOrEmpty(_ids))
            {
                // Parse errors are appended straight into errors by the helper, and a length check
                // then runs on whatever was parsed.
                _idItems = Validator.ValidateAndParseGuid(_ids, "Ids", errors);
                result = Validator.ValidateLength(_idItems, "Ids");
                if (result != null)
                {
                    errors.Add(result);
                }
            }

            // Runs after Ids is parsed but before the other lists; the ordering only affects the
            // order of messages, not the outcome.
            result = ValidateMutualExclusiveOptions();
            if (result != null)
            {
                errors.Add(result);
            }

            if (!string.IsNullOrEmpty(_bulletinIds))
            {
                // A plain split keeps empty and whitespace entries, for example "A,,B" gives three
                // items including an empty one, left for Validator.Validate to judge.
                _bulletinIdItems = _bulletinIds.Split(',');
                result = Validator.Validate(_bulletinIdItems, "BulletinIds");
                if (result != null)
                {
                    errors.Add(result);
                }

                result = Validator.ValidateLength(_bulletinIdItems, "BulletinIds");
                if (result != null)
                {
                    errors.Add(result);
                }
            }

            if (!string.IsNullOrEmpty(_cves))
            {
                _cveItems = _cves.Split(',');
                result = Validator.Validate(_cveItems, "Cves");
                if (result != null)
                {
                    errors.Add(result);
                }

                result = Validator.ValidateLength(_cveItems, "Cves");
                if (result != null)
                {
                    errors.Add(result);
                }
            }

            if (!string.IsNullOrEmpty(_kbs))
            {
                _kbItems = _kbs.Split(',');
                result = Validator.Validate(_kbItems, "KBs");
                if (result != null)
                {
                    errors.Add(result);
                }

                result = Validator.ValidateLength(_kbItems, "KBs");
                if (result != null)
                {
                    errors.Add(result);
                }
            }

            if (!string.IsNullOrEmpty(_vendorIds))
            {
                // Numeric id lists are only checked for parse success and positivity here, with no
                // length check, unlike the string lists.
                _vendorIdItems = Validator.ValidateAndParse(_vendorIds, "VendorIds", errors);
                result = Validator.ValidatePositiveInput(_vendorIdItems, "VendorIds");
                if (result != null)
                {
                    errors.Add(result);
                }
            }

            if (!string.IsNullOrEmpty(_familyIds))
            {
                _familyIdItems = Validator.ValidateAndParse(_familyIds, "FamilyIds", errors);
                result = Validator.ValidatePositiveInput(_familyIdItems, "FamilyIds");
                if (result != null)
                {
                    errors.Add(result);
                }
            }

            if (!string.IsNullOrEmpty(_productVersionIds))
            {
                _productVersionIdItems = Validator.ValidateAndParse(_productVersionIds, "ProductVersionIds", errors);
                result = Validator.ValidatePositiveInput(_productVersionIdItems, "ProductVersionIds");
                if (result != null)
                {
                    errors.Add(result);
                }
            }

            if (!string.IsNullOrEmpty(_iavaIds))
            {
                _iavaIdItems = _iavaIds.Split(',');
                result = Validator.Validate(_iavaIdItems, "IavaIds");
                if (result != null)
                {
                    errors.Add(result);
                }

                result = Validator.ValidateLength(_iavaIdItems, "IavaIds");
                if (result != null)
                {
                    errors.Add(result);
                }
            }

            return errors;
        }

        private ValidationResult ValidateMutualExclusiveOptions()
        {
            // Counts filters by null, not by empty, so an empty string like Cves="" still counts
            // as specified and can trigger this error even though its parsing is skipped.
            int specifiedCount = (Ids == null ? 0 : 1) + (_bulletinIds == null ? 0 : 1) + (_kbs == null ? 0 : 1) + (_cves == null ? 0 : 1) +
                (_vendorIds == null ? 0 : 1) + (_familyIds == null ? 0 : 1) + (_productVersionIds == null ? 0 : 1) + (_iavaIds == null ? 0 : 1);
            // Two or more filters is an error; zero filters is allowed and means no filter.
            if (specifiedCount > 1)
            {
                // Following the OR pattern from the WebService, we'll not dig into which combination made it > 1 and instead provide them all.
                return new ValidationResult(
                    string.Format(CultureInfo.CurrentCulture, Properties.Resources.OnlyOnePropertyMustBeSpecified_1,
                        string.Join(",", nameof(Ids), nameof(BulletinIds), nameof(KBs), nameof(Cves),
                            nameof(VendorIds), nameof(FamilyIds), nameof(ProductVersionIds), nameof(IavaIds))));
            }

            return null;
        }

        private ValidationResult ValidateStart()
        {
            // No start id means paging begins at the first definition, so there is nothing to look
            // up.
            if (_start == null)
            {
                return null;
            }

            // Calling .Result blocks the request thread until the catalog loads; any exception
            // from the lookup surfaces wrapped in an AggregateException.
            var startPatch = CatalogDataController.FindWindowsPatchCatalogAsync(null, default).Result.FindPatchInformation(_start.Value);
            if (startPatch == null)
            {
                return new ValidationResult
                (
                    string.Format(CultureInfo.CurrentCulture, Properties.Resources.PatchIdNotFound_1, _start)
                );
            }

            return null;
        }
    }
}
