using MELRERO.AgentCommon.v30.Models;

namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// Pairs an agent id with one attachment; neither value is checked for null.
    /// </summary>
    public sealed class AgentAttachment
    {
        #region Fields

        private string _agentId;
        private Attachment _attachment;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the agent id.
        /// </summary>
        /// <value>The agent id.</value>
        public string AgentId
        {
            get { return _agentId; }

            set { _agentId = value; }
        }

        /// <summary>
        /// Gets or sets the attachment.
        /// </summary>
        /// <value>The attachment.</value>
        public Attachment Attachment
        {
            get { return _attachment; }

            set { _attachment = value; }
        }

        #endregion Properties
    }
}
