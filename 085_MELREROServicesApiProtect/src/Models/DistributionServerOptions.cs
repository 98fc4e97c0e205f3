using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Data.Protect.Deployments;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Encapsulates the options supplied for custom distribution servers during patch deployment.
    /// </summary>
    public sealed class DistributionServerOptions : IValidatableObject
    {
        /// <summary>
        /// The default maximum count for input similar to device Ids.
        /// </summary>
        internal const int DefaultMaxCount = 300;

        /// <summary>
        /// The default minimum count for input similar to device Ids.
        /// </summary>
        internal const int DefaultMinCount = 1;

        private bool _byIpRange; // Whether the custom set of distribution servers are defined by an ip range.
        private int? _defaultId; // The id of the default distribution server.
        private RelayErrorRetry _errorRetry; // The action to take when a distribution server fails to run.
        private bool _fallbackToVendorSite; // Should the built-in vendor distribution server be used fallback.
        private int? _staggerStartTime; // The number of minutes to wait before beginning to distribute patches to each relay.

        internal DistributionServerOptions()
        {
            // By Default, ATP distribution servers should fallback to vendor site as a last-resort option
            _errorRetry = RelayErrorRetry.AltRelayVendorsite;
        }

        /// <summary>
        /// Builds the options from a saved template; flags that are off leave the matching nullable
        /// value null rather than copying the stored number.
        /// </summary>
        private DistributionServerOptions(MELRERO.Data.Protect.Deployments.PatchDeployTemplate template)
        {
            _byIpRange = template.UseDistributionServerByIPRange;
            // DefaultRelayId is only carried over when a specific server is chosen, so a stale id
            // on the template never reaches the model.
            _defaultId = template.UseSpecificDistributionServer ? template.DefaultRelayId : default;
            _fallbackToVendorSite = template.UseVendorSite;
            // Likewise the stagger minutes are kept only while staggering is enabled; otherwise
            // StaggerStartTime stays null and skips its range check.
            _staggerStartTime = template.RSStaggerStarts ? template.StaggerStartupMinutes : default;
            _errorRetry = template.RelayErrorRetry;
        }

        /// <summary>
        /// Gets or sets whether the custom set of distribution servers are defined by an ip range.
        /// </summary>
        public bool ByIpRange
        {
            get => _byIpRange;
            set => _byIpRange = value;
        }

        /// <summary>
        /// Gets or sets id of the default distribution server.
        /// </summary>
        public int? DefaultId
        {
            get => _defaultId;
            set => _defaultId = value;
        }

        /// <summary>
        /// Gets or sets the action to take when a distribution server fails to run.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public RelayErrorRetry ErrorRetry
        {
            get => _errorRetry;
            set => _errorRetry = value;
        }

        /// <summary>
        /// Gets or sets whether the built-in vendor distribution server should be used fallback.
        /// </summary>
        public bool FallbackToVendorSite
        {
            get => _fallbackToVendorSite;
            set => _fallbackToVendorSite = value;
        }

        /// <summary>
        /// Gets or sets the number of minutes to wait before beginning to distribute patches to each relay.
        /// </summary>
        public int? StaggerStartTime
        {
            get => _staggerStartTime;
            set => _staggerStartTime = value;
        }

        /// <summary>
        /// Validate the attributes in the model.
        /// </summary>
        /// <param name="validationContext">The validation context.</param>
        /// <returns>The collection of <see cref="ValidationResult"/>.</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var results = new List<ValidationResult>();

            // At least one source of servers must be named: an IP range, a default id, or the
            // vendor site fallback. All three off is rejected with one result listing every field.
            if (!_byIpRange && !_defaultId.HasValue && !_fallbackToVendorSite)
            {
                results.Add(
                    new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.MustBeSpecified_1, string.Join(",", nameof(ByIpRange), nameof(DefaultId), nameof(FallbackToVendorSite))), new[] { nameof(ByIpRange), nameof(DefaultId), nameof(FallbackToVendorSite) }));
            }

            // Run even after the rule above fails, so every problem is reported in one pass rather
            // than one per request.
            ValidationResult validationResult = Validator.ValidatePositiveInput(_defaultId, nameof(DefaultId));

            if (validationResult != null)
            {
                results.Add(validationResult);
            }

            // A stagger value must fall between DefaultMinCount and DefaultMaxCount, so 1 to 300
            // minutes.
            validationResult = Validator.ValidateInput(_staggerStartTime, nameof(StaggerStartTime), DefaultMinCount, DefaultMaxCount);

            if (validationResult != null)
            {
                results.Add(validationResult);
            }

            return results;
        }

        /// <summary>
        /// Returns null when the template does not use distribution servers, so callers must handle
        /// a missing options object.
        /// </summary>
        internal static DistributionServerOptions CreateDistributionServerOptions(MELRERO.Data.Protect.Deployments.PatchDeployTemplate template)
        {
            return template.UseDistributionServers ? new DistributionServerOptions(template) : null;
        }
    }
}
