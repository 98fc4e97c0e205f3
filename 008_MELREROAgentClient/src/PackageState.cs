using System;
using System.Collections.Generic;

namespace MELRERO.Agent.Client
{
    /// <summary>
    ///     Represents the state information of a RaltaVia package.
    /// </summary>
    public sealed class PackageState
    {
        /// <summary>
        /// Mapped from a model, these collections are never null, because ToEntity puts empty ones
        /// in place of missing ones.
        /// </summary>
        private readonly Dictionary<string, string> _additionalProperties;
        private readonly EngineIdentifier[] _engines;
        private readonly string _packageId;
        private readonly string _packageVersion;
        private readonly DateTime _timestamp;

        internal PackageState(string packageId, string version, EngineIdentifier[] engines, Dictionary<string, string> additionalProperties, DateTime timestamp)
        {
            _packageId = packageId;
            _packageVersion = version;
            _engines = engines;
            _additionalProperties = additionalProperties;
            _timestamp = timestamp;
        }

        /// <summary>
        ///     Gets a <see cref="IReadOnlyDictionary{TKey,TValue}">dictionary</see> of additional key-value pairs.
        /// </summary>
        public IReadOnlyDictionary<string, string> AdditionalProperties => _additionalProperties;

        /// <summary>
        ///     Gets the <see cref="EngineIdentifier">engines</see> within the package.
        /// </summary>
        public IReadOnlyCollection<EngineIdentifier> Engines => _engines;

        /// <summary>
        ///     Gets the agent-unique identifier of the package.
        /// </summary>
        public string PackageId => _packageId;

        /// <summary>
        ///     Gets the version of the package.
        /// </summary>
        public string PackageVersion => _packageVersion;

        /// <summary>
        ///     Gets the time this status was reported on.
        /// </summary>
        public DateTime Timestamp => _timestamp;
    }
}
