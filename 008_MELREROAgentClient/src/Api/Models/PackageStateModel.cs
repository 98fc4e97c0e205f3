using System;
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.Agent.Client.Api.Models
{
    /// <summary>
    ///     Represents the response for a package state.
    /// </summary>
    public sealed class PackageStateModel
    {
        /// <summary>
        /// This is filled by Json.NET from the package status response.
        /// </summary>
        private Dictionary<string, string> _additionalProperties;
        private EngineIdentifierModel[] _engines;
        private string _packageId;
        private string _packageVersion;
        private DateTime _timestamp;

        /// <summary>
        ///     Gets or sets the additional properties.
        /// </summary>
        public Dictionary<string, string> AdditionalProperties
        {
            get
            {
                return _additionalProperties;
            }

            set
            {
                _additionalProperties = value;
            }
        }

        /// <summary>
        ///     Gets or sets the engines within the package.
        /// </summary>
        public EngineIdentifierModel[] Engines
        {
            get
            {
                return _engines;
            }

            set
            {
                _engines = value;
            }
        }

        /// <summary>
        ///     Gets or sets the ID of the package.
        /// </summary>
        public string PackageId
        {
            get
            {
                return _packageId;
            }

            set
            {
                _packageId = value;
            }
        }

        /// <summary>
        ///     Gets or sets the version of the package.
        /// </summary>
        public string PackageVersion
        {
            get
            {
                return _packageVersion;
            }

            set
            {
                _packageVersion = value;
            }
        }

        /// <summary>
        ///     Gets or sets the timestamp of this resource.
        /// </summary>
        public DateTime Timestamp
        {
            get
            {
                return _timestamp;
            }

            set
            {
                _timestamp = value;
            }
        }

        internal PackageState ToEntity()
        {
            // Missing engines or properties become empty collections, so the entity never exposes
            // null for them.
            var engines = _engines?.Select(m => new EngineIdentifier(m.Id, m.Description)).ToArray() ?? Array.Empty<EngineIdentifier>();
            return new PackageState(_packageId, _packageVersion, engines, _additionalProperties ?? new Dictionary<string, string>(), _timestamp);
        }
    }
}
