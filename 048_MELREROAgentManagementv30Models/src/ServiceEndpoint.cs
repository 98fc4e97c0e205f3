using System;

namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// A service id paired with its address.
    /// </summary>
    public sealed class ServiceEndpoint
    {
        #region Fields

        private Guid _id;
        private Uri _uri;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public Guid Id
        {
            get { return _id; }

            set { _id = value; }
        }

        /// <summary>
        /// Gets the URI.
        /// </summary>
        /// <value>The URI.</value>
        public Uri Uri
        {
            // Uri is held as an object; nothing here checks that it is absolute.
            get { return _uri; }

            set { _uri = value; }
        }

        #endregion Properties
    }
}
