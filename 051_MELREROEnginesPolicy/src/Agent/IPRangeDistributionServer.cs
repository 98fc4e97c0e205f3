using System.Net;
using MELRERO.Core;

namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Represents the configuration for a particular IP range to a distribution server mapping.
    /// </summary>
    public sealed class IPRangeDistributionServer
    {
        private readonly DistributionServer _backup; //optional
        private readonly IPAddress _lowerBound;
        private readonly DistributionServer _primary;
        private readonly IPAddress _upperBound;

        /// <summary>
        /// Initializes a new IPRange Distribution server with a given lower bound,
        /// upper bound, primary distribution server, and backup distribution server.
        /// </summary>
        /// <param name="lowerBound">The inclusive lower bound of the IP range.</param>
        /// <param name="upperBound">The inclusive upper bound of the IP range.</param>
        /// <param name="primary">The Distribution server to use if an IP range is matched.</param>
        /// <param name="backup">The backup distribution server if the first fails. Optional.</param>
        public IPRangeDistributionServer(IPAddress lowerBound, IPAddress upperBound, DistributionServer primary, DistributionServer backup)
        {
            // The backup server is the only optional value here. Nothing checks that the lower
            // bound is not above the upper bound, or that both addresses are the same family.
            Argument.NotNull(lowerBound, "lowerBound");
            Argument.NotNull(upperBound, "upperBound");
            Argument.NotNull(primary, "primary");

            _lowerBound = lowerBound;
            _upperBound = upperBound;
            _primary = primary;
            _backup = backup;
        }

        /// <summary>
        /// The optionally enabled backup distribution sever.
        /// </summary>
        public DistributionServer Backup
        {
            get { return _backup; }
        }

        /// <summary>
        /// The primary distribution server.
        /// </summary>
        public DistributionServer Primary
        {
            get { return _primary; }
        }

        /// <summary>
        /// The upper bound for the IP range.
        /// </summary>
        public IPAddress UpperBound
        {
            get { return _upperBound; }
        }

        /// <summary>
        /// The lower bound for the IP range.
        /// </summary>
        public IPAddress LowerBound
        {
            get { return _lowerBound; }
        }
    }
}
