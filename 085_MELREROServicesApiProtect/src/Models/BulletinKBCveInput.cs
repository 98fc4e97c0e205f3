using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using Newtonsoft.Json;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Represents the input for a query with bulletin identifier, Microsoft Knowledge Base identifier and Common Vulnerabilities and Exposures identifier options.
    /// </summary>
    public sealed class BulletinKBCveInput: QueryInput
    {
        private String[]    _bulletinIdItems;
        private String      _bulletinIds;
        private String[]    _cveItems;
        private String      _cves;
        private ErrorPolicy _errorPolicy;
        private String[]    _kbItems;
        private String      _kbs;

        /// <summary>
        /// Constructs a new instance of <see cref="BulletinKBCveInput"/> class.
        /// </summary>
        public BulletinKBCveInput() => ErrorPolicy = ErrorPolicy.Throw;
        /// <summary>
        /// Gets an array of <see cref="System.String"/> with the unique identifiers of bulletins (remediations).
        /// </summary>
        internal String[] BulletinIdItems => _bulletinIdItems;
        /// <summary>
        /// Gets or sets a <see cref="System.String"/> containing the list of comma-separated identifiers of the bulletins (remediations) whose patches 
        /// are to be downloaded. The first bulletin is considered to be the most recent one, and if <see cref="ErrorPolicy.FirstAvailable"/> 
        /// is set, it is preferred over the older one specified later. This value is mutually exclusive with 
        /// <see cref="KBs"/> and <see cref="Cves"/>.
        /// </summary>
        public String BulletinIds { get => _bulletinIds; set => _bulletinIds = value; }
        /// <summary>
        /// Gets an array of <see cref="System.String"/> with the unique identifiers of Microsoft CVEs.
        /// </summary>
        internal String[] CveItems => _cveItems;
        /// <summary>
        /// Gets or sets a <see cref="System.String"/> containing the list of comma-separated CVEs whose patches are to be downloaded. This value is mutually 
        /// exclusive with <see cref="BulletinIds"/> and <see cref="KBs"/>.
        /// </summary>
        public String Cves { get => _cves; set => _cves = value; }
        /// <summary>
        /// Gets or sets a <see cref="ErrorPolicy"/> enumeration value that determines the error handling policy of the request.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ErrorPolicy ErrorPolicy { get => _errorPolicy; set => _errorPolicy = value; }
        /// <summary>
        /// Gets an array of <see cref="System.String"/> with the unique identifiers of Microsoft Knowledge Bases.
        /// </summary>
        internal String[] KBItems => _kbItems;
        /// <summary>
        /// Gets or sets a <see cref="System.String"/> containing the list of comma-separated knowledge base identifiers 
        /// of the patches that are to be downloaded (the first one is preferred over the one specified later). This value 
        /// is mutually exclusive with <see cref="BulletinIds"/> and <see cref="Cves"/>.
        /// </summary>
        public String KBs { get => _kbs; set => _kbs = value; }
        /// <summary>
        /// Performs validation of this instance.
        /// </summary>
        /// <param name="validationContext">The validation context.</param>
        /// <returns>The results of validation.</returns>
        public override IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // The cast requires QueryInput.Validate to return a List; any other collection type
            // throws InvalidCastException here.
            var results = (List<ValidationResult>)base.Validate(validationContext);

            ValidationResult result = ValidateMutualExclusiveOptions();
            if (result != null) results.Add(result);

            // Split keeps empty and untrimmed parts, so "a,,b" gives three items with an empty
            // middle one; Validator decides whether that fails.
            if (!String.IsNullOrEmpty(_bulletinIds)) _bulletinIdItems = _bulletinIds.Split(',');
            result = Validator.Validate(_bulletinIdItems, nameof(BulletinIds));
            if (result != null) results.Add(result);
            result = Validator.ValidateLength(_bulletinIdItems, nameof(BulletinIds));
            if (result != null) results.Add(result);

            if (!String.IsNullOrEmpty(_cves)) _cveItems = _cves.Split(',');
            result = Validator.Validate(_cveItems, nameof(Cves));
            if (result != null) results.Add(result);
            result = Validator.ValidateLength(_cveItems, nameof(Cves));
            if (result != null) results.Add(result);

            // The item arrays are filled only as a side effect of validation, so the internal
            // *Items properties stay null until Validate runs.
            if (!String.IsNullOrEmpty(_kbs)) _kbItems = _kbs.Split(',');
            result = Validator.Validate(_kbItems, nameof(KBs));
            if (result != null) results.Add(result);
            result = Validator.ValidateLength(_kbItems, nameof(KBs));
            if (result != null) results.Add(result);

            return results;
        }

        private ValidationResult ValidateMutualExclusiveOptions()
        {
            // Only null means "not given": an empty string still counts toward the limit, so ""
            // for KBs and a value for Cves is rejected.
            var count = (_bulletinIds != null ? 1 : 0) + (_kbs != null ? 1 : 0) + (_cves != null ? 1 : 0);
            if (count > 1)
            {
                // The message lists all three option names, whichever pair conflicted.
                return new ValidationResult(String.Format(CultureInfo.CurrentCulture, Resources.OnlyOnePropertyMustBeSpecified_1, 
                                                          String.Join(",", nameof(BulletinIds), nameof(KBs), nameof(Cves))));
            }

            return null;
        }
    }
}
