/*
 * Describes which kinds of patches a scan covers, using a severity mask for security patches, one
 * for nonsecurity patches, and two flags; the masks serialize by enum name through
 * StringEnumConverter. A filter is built either empty, with both masks None, or from a
 * PatchScanTemplate. From a template, the severity collections become masks and PatchTypeMask bits
 * set the flags. AnySelected then tells whether the filter selects anything at all.
 */
namespace MELRERO.Services.Api.Protect.Models
{
    using System.ComponentModel.DataAnnotations;
    using Data.Protect.Scans;
    using MELRERO.Engines.Policy.Capabilities.Patch;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// </summary>
    public sealed class PatchPropertyFilter
    {
        private bool _customActions;
        private PatchSeverities _nonSecurityPatchSeverities;
        private PatchSeverities _securityPatchSeverities;
        private bool _securityTools;

        /// <summary>
        ///     Initializes a new instance of the <see cref="PatchPropertyFilter" /> class.
        /// </summary>
        public PatchPropertyFilter()
        {
            _nonSecurityPatchSeverities = PatchSeverities.None;
            _securityPatchSeverities = PatchSeverities.None;
        }

        /// <summary>
        /// Each flag is set only when its own bit is present in PatchTypeMask. A mask of 0x24 sets
        /// both SecurityTools and CustomActions, 0x20 sets only CustomActions, and other bits are
        /// ignored here.
        /// </summary>
        internal PatchPropertyFilter(MELRERO.Data.Protect.Scans.PatchScanTemplate template)
        {
            _nonSecurityPatchSeverities = (PatchSeverities) template.NonSecurityPatches.CollectionToMask();
            _securityTools = (template.PatchTypeMask & 0x04) == 0x04;
            _customActions = (template.PatchTypeMask & 0x20) == 0x20;
            _securityPatchSeverities = (PatchSeverities) template.SecurityPatches.CollectionToMask();
        }

        /// <summary>
        /// </summary>
        public bool CustomActions
        {
            get => _customActions;
            set => _customActions = value;
        }

        /// <summary>
        ///     Severities of nonsecurity patches to include.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public PatchSeverities NonSecurityPatchSeverities
        {
            get => _nonSecurityPatchSeverities;
            set => _nonSecurityPatchSeverities = value;
        }

        /// <summary>
        ///     Severities of security patches to include.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public PatchSeverities SecurityPatchSeverities
        {
            get => _securityPatchSeverities;
            set => _securityPatchSeverities = value;
        }

        /// <summary>
        /// </summary>
        public bool SecurityTools
        {
            get => _securityTools;
            set => _securityTools = value;
        }

        /// <summary>
        /// Returns true when either severity mask is nonzero or either flag is set. A filter whose
        /// masks are both 0 and whose flags are both false returns false.
        /// </summary>
        internal bool AnySelected() => SecurityPatchSeverities != 0 || NonSecurityPatchSeverities != 0 || SecurityTools || CustomActions;
    }
}
