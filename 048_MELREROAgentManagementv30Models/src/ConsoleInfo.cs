using System;

namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// Identity of one management console.
    /// </summary>
    public sealed class ConsoleInfo
    {
        #region Fields

        private Guid _companyId;
        private Guid _id;
        private string _name;
        private string _version;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the company id.
        /// </summary>
        /// <value>The company id.</value>
        public Guid CompanyId
        {
            // Guid properties default to Guid.Empty when unset; nothing here rejects that value.
            get { return _companyId; }

            set { _companyId = value; }
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public Guid Id
        {
            get { return _id; }

            set { _id = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _name; }

            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        public string Version
        {
            // A free-form string rather than System.Version, so it is never parsed or compared
            // here.
            get { return _version; }

            set { _version = value; }
        }

        #endregion Properties
    }
}
