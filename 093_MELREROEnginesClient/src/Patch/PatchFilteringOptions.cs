/*
 * Holds the filters for a patch scan: product include and exclude descriptors, a history setting,
 * included and excluded KB lists, vendor severities and whether replacement patches are used. The
 * constructor copies each list into an array. The readonly [DataMember] fields are returned as
 * they are by the getters, so an instance does not change after construction.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using MELRERO.Core;

namespace MELRERO.Engines.Client.Patch
{
    [DataContract]
    public sealed class PatchFilteringOptions
    {
        /// <summary>
        /// Only excludedKBs and vendorSeverities must be non-null. includes and excludes are stored
        /// unchecked and may be null, and includedKBs is optional.
        /// </summary>
        public PatchFilteringOptions(ProductFilterDescriptor excludes, HistoryType history, ProductFilterDescriptor includes, IEnumerable<string> includedKBs, IEnumerable<string> excludedKBs, bool useReplacementPatches, IEnumerable<ScanForVendorSeverity> vendorSeverities)
        {
            Argument.NotNull(excludedKBs, "excludedKBs");
            Argument.NotNull(vendorSeverities, "vendorSeverities");
            this._excludes = excludes;
            this._history = history;
            this._includes = includes;
            this._useReplacementPatches = useReplacementPatches;
            // A null includedKBs stays null rather than becoming an empty array. IncludedKBs then
            // returns null, so readers must tell "no list given" apart from an empty list.
            this._includedKBs = includedKBs != null ? includedKBs.ToArray<string>() : null;
            this._excludedKBs = excludedKBs.ToArray<string>();
            this._vendorSeverities = vendorSeverities.ToArray<ScanForVendorSeverity>();
        }

        public ProductFilterDescriptor Excludes
        {
            get
            {
                return this._excludes;
            }
        }

        public HistoryType History
        {
            get
            {
                return this._history;
            }
        }

        public ProductFilterDescriptor Includes
        {
            get
            {
                return this._includes;
            }
        }

        public IReadOnlyList<string> IncludedKBs
        {
            get
            {
                return this._includedKBs;
            }
        }

        public IReadOnlyList<string> ExcludedKBs
        {
            get
            {
                return this._excludedKBs;
            }
        }

        public bool UseReplacementPatches
        {
            get
            {
                return this._useReplacementPatches;
            }
        }

        public IReadOnlyList<ScanForVendorSeverity> VendorSeverities
        {
            get
            {
                return this._vendorSeverities;
            }
        }

        [DataMember]
        private readonly ProductFilterDescriptor _excludes;

        [DataMember]
        private readonly HistoryType _history;

        [DataMember]
        private readonly ProductFilterDescriptor _includes;

        [DataMember]
        private readonly string[] _includedKBs;

        [DataMember]
        private readonly string[] _excludedKBs;

        [DataMember]
        private readonly bool _useReplacementPatches;

        [DataMember]
        private readonly ScanForVendorSeverity[] _vendorSeverities;
    }
}
