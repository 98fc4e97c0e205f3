using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    ///   Supports serialization of sharing options.
    /// </summary>

    public sealed class CredentialSharingOptions // ---------------- begin class
    {
        private bool _propagateUsages;
        private bool _shareWithService;
        private PropagateUsagePolicy _usagePolicy;
        private String[] _userNames;


        /// <summary>
        ///   Gets or sets the policy for propagating usage to shared users.
        /// </summary>

        [JsonConverter(typeof(StringEnumConverter))]
        public PropagateUsagePolicy PropagateUsagePolicy
        {
            get => _usagePolicy;
            set => _usagePolicy = value;
        }


        /// <summary>
        ///   Gets or sets a value indicating whether to propagate
        ///   usage to shared users.
        /// </summary>

        public bool PropagateUsages
        {
            get => _propagateUsages;
            set => _propagateUsages = value;
        }


        /// <summary>
        ///   Gets or sets a value indicating whether share credential with
        ///   the assessment service.
        /// </summary>

        public Boolean ShareWithService
        {
            get => _shareWithService;
            set => _shareWithService = value;
        }


        /// <summary>
        ///   Gets or sets the user names to share with.
        /// </summary>

        public String[] UserNames
        {
            // Never returns null: an unset list reads as an empty array.
            get => _userNames ?? Array.Empty<String>();
            // A null assignment is stored as an empty array, and each name is trimmed, so " alice
            // " is kept as "alice"; a null element inside the array would throw here.
            set => _userNames = value == null ? Array.Empty<String>() : value.Select(x => x.Trim()).ToArray();
        }
    } //-------------------------------------------------------- end class
}
