using System.Collections.Generic;

namespace MELRERO.Agent.Client.Api.Models
{
    /// <summary>
    ///     Represents an identification of a package on the agent.
    /// </summary>
    public sealed class PackageIdModel
    {
        /// <summary>
        /// Links are deserialized but not used; AgentStateModel reads only PackageId.
        /// </summary>
        private Dictionary<string, string> _links;
        private string _packageId;

        /// <summary>
        ///     Gets or sets the resource links.
        /// </summary>
        public Dictionary<string, string> Links
        {
            get
            {
                return _links;
            }

            set
            {
                _links = value;
            }
        }

        /// <summary>
        ///     Gets or sets the package ID.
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
    }
}
