using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;

namespace MELRERO.Engines.Policy.Capabilities.Patch
{
    /// <summary>
    /// Represents service pack deployment options.
    /// </summary>
    public sealed class ServicePackDeploymentOptions
    {
        private readonly bool _deployAllLatest;
        private readonly bool _deploymentEnabled;
        private readonly TimeSpan _downloadWindow;
        private readonly int _maxDeploymentsPerDay;
        private readonly ProductServicePack[] _servicePacks;

        /// <summary>
        /// Initializes a new instance of the ServicePackDeploymentOptions class without specific service packs.
        /// </summary>
        /// <param name="enabled">Whether service pack deployment is enabled.</param>
        /// <param name="deployAllLatest">Whether to deploy the latest service pack of every product.</param>
        /// <param name="maxDeploymentsPerDay">Maximum number of service pack deployments per day.</param>
        /// <param name="downloadWindow">The service pack download window.</param>
        public ServicePackDeploymentOptions(bool enabled, bool deployAllLatest, int maxDeploymentsPerDay, TimeSpan downloadWindow)
        {
            Argument.Nonnegative(maxDeploymentsPerDay, nameof(maxDeploymentsPerDay));

            _deployAllLatest = deployAllLatest;
            _deploymentEnabled = enabled;
            _maxDeploymentsPerDay = maxDeploymentsPerDay;
            // With no specific packs, deployment counts as enabled only when deployAllLatest is
            // true.
            _servicePacks = Array.Empty<ProductServicePack>();
            _downloadWindow = downloadWindow;
        }

        /// <summary>
        /// Initializes a new instance of the ServicePackDeploymentOptions class with the specified service packs.
        /// </summary>
        /// <param name="enabled">Whether service pack deployment is enabled.</param>
        /// <param name="maxDeploymentsPerDay">Maximum number of service pack deployments per day.</param>
        /// <param name="servicePacks">The service packs to deploy.</param>
        /// <param name="downloadWindow">The service pack download window.</param>
        public ServicePackDeploymentOptions(bool enabled, int maxDeploymentsPerDay, IEnumerable<ProductServicePack> servicePacks, TimeSpan downloadWindow)
        {
            Argument.Nonnegative(maxDeploymentsPerDay, nameof(maxDeploymentsPerDay));
            // A list that is null or empty is rejected, so this form always has packs to deploy.
            Argument.NotNullOrEmpty(servicePacks, nameof(servicePacks));

            // deployAllLatest stays false, so only the listed packs are deployed.
            _deploymentEnabled = enabled;
            _maxDeploymentsPerDay = maxDeploymentsPerDay;
            _servicePacks = servicePacks.ToArray();
            _downloadWindow = downloadWindow;
        }

        /// <summary>
        /// Gets whether the latest service pack of every product is deployed.
        /// </summary>
        public bool DeployAllLatest => _deployAllLatest;

        /// <summary>
        /// Gets whether service pack deployment is enabled and there is something to deploy.
        /// </summary>
        public bool DeploymentEnabled
        {
            get
            {
                // Deployment enabled with nothing to deploy reports false, so no approvedSPs
                // element is written.
                var nothingToDeploy = !_deployAllLatest && _servicePacks.Length == 0;
                return _deploymentEnabled && !nothingToDeploy;
            }
        }

        /// <summary>
        /// Gets the service pack download window.
        /// </summary>
        public TimeSpan DownloadWindow => _downloadWindow;

        /// <summary>
        /// Gets the maximum number of service pack deployments per day.
        /// </summary>
        public int MaxDeploymentsPerDay => _maxDeploymentsPerDay;

        /// <summary>
        /// Gets the service packs to deploy.
        /// </summary>
        public IReadOnlyList<ProductServicePack> ServicePacks => _servicePacks;
    }
}
