using System;

namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// A policy as referenced from an activation key: its id and name only.
    /// </summary>
    public sealed class PolicyInfo
    {
        #region Fields

        private Guid _id;
        private string _name;

        #endregion Fields

        #region Properties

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

        #endregion Properties
    }
}
