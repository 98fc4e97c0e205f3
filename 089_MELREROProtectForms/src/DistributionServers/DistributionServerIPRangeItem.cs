/*
 * Wraps an IP range as a keyed display row, turning its primary and optional secondary server ids
 * into server names once, at construction. The text columns are then fixed strings, and the row
 * key is the range's own id.
 */
namespace MELRERO.Protect.Forms.DistributionServers
{
    using System.Collections.Generic;
    using System.Linq;

    using MELRERO.Core;
    using MELRERO.Data.Protect.DistributionServers;

    internal sealed class DistributionServerIPRangeItem : IKeyedType<int>
    {
        private readonly IPRange _ipRange;
        private readonly string _primary;
        private readonly string _range;
        private readonly string _secondary;

        internal DistributionServerIPRangeItem(IPRange ipRange, IReadOnlyCollection<DistributionServer> servers)
        {
            _ipRange = ipRange;
            _range = _ipRange.ToString();
            // First throws if no server in the collection has the primary id, so callers must pass
            // every server the range refers to.
            _primary = servers.First(x => x.Id == _ipRange.PrimaryServerId).Name;
            // A range with no secondary server shows FormResources.NoItem in place of a name.
            _secondary = _ipRange.SecondaryServerId.HasValue
                             ? servers.First(x => x.Id == _ipRange.SecondaryServerId).Name
                             : FormResources.NoItem;
        }

        public string Primary => _primary;

        public string Range => _range;

        public string Secondary => _secondary;

        public int UniqueId => _ipRange.Id;
    }
}
