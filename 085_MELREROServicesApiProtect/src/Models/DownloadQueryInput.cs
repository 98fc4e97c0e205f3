using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Threading;
using Newtonsoft.Json;
using MELRERO.CatalogData;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Services.Api.Protect.Properties;
using MELRERO.Services.Export;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Represents the input for a bulk download operation, containing the list of patches to be downloaded and a set of download instructions.
    /// </summary>
    public sealed class DownloadQueryInput: IValidatableObject
    {
        private Int32       _count;
        private String      _culture;
        private ErrorPolicy _errorPolicy;
        private Guid[]      _idItems;
        private String      _ids;
        private Guid?       _start;

        /// <summary>
        /// Constructs a new instance of <see cref="DownloadQueryInput"/> class.
        /// </summary>
        public DownloadQueryInput()
        {
            // Default page size 10 and failing on the first error, when the client sends neither
            // value.
            _count = 10;
            _errorPolicy = ErrorPolicy.Throw;
        }
        /// <summary>
        /// Gets or sets a <see cref="System.Int32"/> value that represents the maximum number of items to return (result set size) (defaults to 10). 
        /// It shouldn’t be greater than 1000.
        /// </summary>
        public Int32 Count { get => _count; set => _count = Math.Min(value, 1000); }
        /// <summary>
        /// Gets or sets a <see cref="System.String"/> value that specifies the culture whose files are to be downloaded. If <see cref="Culture"/> 
        /// is <c>null</c>, all specified patches will be downloaded for all cultures.
        /// </summary>
        public String Culture { get => _culture; set => _culture = value; }
        /// <summary>
        /// Gets or sets a <see cref="ErrorPolicy"/> enumeration value that determines the error handling policy of the request.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ErrorPolicy ErrorPolicy { get => _errorPolicy; set => _errorPolicy = value; }
        /// <summary>
        /// Gets an array of <see cref="System.Guid"/> with the unique identifiers of patches.
        /// </summary>
        internal Guid[] IdItems { get => _idItems; }
        /// <summary>
        /// Gets or sets a <see cref="System.String"/> containing the list of comma-separated identifiers of patches that are to be downloaded.
        /// </summary>
        public String Ids { get => _ids; set => _ids = value; }
        /// <summary>
        /// Gets or sets a <see cref="System.Guid"/> value that represents the patch identifier from which to start fetching data.
        /// </summary>
        public Guid? Start { get => _start; set => _start = value; }
        /// <summary>
        /// Performs validation of this instance.
        /// </summary>
        /// <param name="validationContext">The validation context.</param>
        /// <returns>The results of validation.</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var results = new List<ValidationResult>();

            ValidationResult result = ValidateStart();
            if (result != null) results.Add(result);

            // Catches zero and negative counts, which the setter leaves as they are.
            result = Validator.ValidatePositiveInput(_count, nameof(Count));
            if (result != null) results.Add(result);

            // IdItems stays null when Ids is null or empty; parse errors go straight into results.
            if (!String.IsNullOrEmpty(_ids))
            {
                _idItems = Validator.ValidateAndParseGuid(_ids, nameof(Ids), results);
                result = Validator.ValidateLength(_idItems, nameof(Ids));
                if (result != null) results.Add(result);
            }

            return results;
        }

        private ValidationResult ValidateStart()
        {
            // No start means paging from the beginning, so there is nothing to look up.
            if (!_start.HasValue) return null;

            // Blocks on the catalog lookup with .Result, because validation runs synchronously;
            // this ties a request thread up during the load.
            WindowsPatchCatalog catalog = CatalogDataController.FindWindowsPatchCatalogAsync(null, CancellationToken.None).Result;
            PatchInformation patchInformation = catalog.FindPatchInformation(_start.Value);
            // An unknown start ID is rejected now instead of returning an empty or wrong page
            // later.
            if (patchInformation == null)
            {
                return new ValidationResult(String.Format(CultureInfo.CurrentCulture, Resources.PatchIdNotFound_1, _start));
            }

            return null;
        }
    }
}
