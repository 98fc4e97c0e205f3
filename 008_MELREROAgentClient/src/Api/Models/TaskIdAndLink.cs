using System;
using System.Collections.Generic;
using MELRERO.Agent.Client.Properties;

namespace MELRERO.Agent.Client.Api.Models
{
    /// <summary>
    ///     Represents a <see cref="TaskIdAndLink">task</see> and its hypermedia link.
    /// </summary>
    public sealed class TaskIdAndLink
    {
        /// <summary>
        /// This is one entry of a task list. Its self link becomes AgentTaskIdentifier.Self.
        /// </summary>
        private Guid _id;
        private Dictionary<string, string> _links;

        /// <summary>
        ///     Gets or sets the ID of the task.
        /// </summary>
        public Guid Id
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }

        /// <summary>
        ///     Gets or sets the links to other resources.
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

        internal AgentTaskIdentifier ToAgentTaskIdentifier()
        {
            // The self link is required. A list entry without it throws, and so the whole list
            // conversion fails.
            if (_links == null || !_links.ContainsKey("self"))
            {
                throw new InvalidOperationException(Resources.SelfLinkIsMissing);
            }

            // The Uri constructor throws UriFormatException when the link is relative or
            // malformed.
            return new AgentTaskIdentifier(_id, new Uri(_links["self"]));
        }
    }
}
