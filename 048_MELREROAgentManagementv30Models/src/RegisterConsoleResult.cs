using System;

namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// The service's reply to a console registration.
    /// </summary>
    public sealed class RegisterConsoleResult
    {
        #region Fields

        private Guid _companyId;
        private ServiceEndpoint[] _serviceEndpoints;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the company id.
        /// </summary>
        /// <value>The company id.</value>
        public Guid CompanyId
        {
            get { return _companyId; }

            set { _companyId = value; }
        }

        /// <summary>
        /// Gets or sets the service endpoints.
        /// </summary>
        /// <value>The service endpoints.</value>
        public ServiceEndpoint[] ServiceEndpoints
        {
            // The array may be null or empty, and the shown code does not tell those apart.
            get { return _serviceEndpoints; }

            set { _serviceEndpoints = value; }
        }

        #endregion Properties
    }
}
