/*
 * Holds the unchanging inputs of one agent deploy request: the deployment configuration, whether
 * the resolvable name is unique, and that name. The constructor rejects a null configuration and a
 * null or empty name, so every instance carries both.
 */
using System;

using MELRERO.Core;
using MELRERO.Services.Interfaces.Console.Deployment;

namespace MELRERO.Deployment.Protect.Agent
{
    /// <summary>
    /// Contains information for an agent deploy request from the client.
    /// </summary>
    public sealed class AgentDeployRequest
    {
        #region Constructors

        public AgentDeployRequest(AgentDeploymentData configuration, bool isUnique, String resolvableName)
        {
            Argument.NotNull(configuration, "configuration");
            Argument.NotNullOrEmpty(resolvableName, "resolvableName");
            _configuration = configuration;
            _isUniqueName = isUnique;
            _resolvableName = resolvableName;
        }

        #endregion

        #region Properties

        public AgentDeploymentData Configuration
        {
            get { return _configuration; }
        }

        /// <summary>
        /// Reads through to the configuration, so the install package id is the configuration's
        /// InstallActivationKey and not a separately stored value.
        /// </summary>
        public Guid InstallPackageId
        {
            get { return _configuration.InstallActivationKey; }
        }

        public Boolean IsUnique
        {
            get { return _isUniqueName; }
        }

        public String ResolvableName
        {
            get { return _resolvableName; }
        }

        #endregion

        #region Fields

        private readonly AgentDeploymentData _configuration;
        private readonly Boolean _isUniqueName;
        private readonly String _resolvableName;

        #endregion
    }
}
