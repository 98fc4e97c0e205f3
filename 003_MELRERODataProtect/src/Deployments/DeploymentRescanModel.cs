namespace MELRERO.Data.Protect.Deployments
{
    #region Using
    #endregion

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MELRERO.Data.Protect.Machines;
    using MELRERO.Data.Protect.Virtual;
    using MELRERO.Data.Services.Credentials;

    /// <summary>
    /// Model for rescanning machines
    /// </summary>
    /// <threadsafety instance="false" static="false" />
    public sealed class DeploymentRescanModel
    {
        #region Data

        private readonly EnvelopedCmsCredential _adminCredential;
        private readonly DeploymentTarget _deploymentTarget;
        private readonly DeploymentTrackingInfo[] _deploymentTrackingInfo;
        private readonly VirtualInfrastructure _virtualInfrastructure;
        private readonly EnvelopedCmsCredential _virtualInfrastructureCredential;

        #endregion

        #region Construction

        internal DeploymentRescanModel(
            DeploymentTarget deploymentTarget,
            IEnumerable<DeploymentTrackingInfo> deploymentTrackingInfo,
            MachineDeployment machineDeployment,
            VirtualInfrastructure virtualInfrastructure)
        {
            // Copied into an array once so the list exposed by DeploymentTrackingInfoList cannot
            // change if the source enumerable is lazy or later modified.
            _deploymentTrackingInfo = deploymentTrackingInfo.ToArray();
            _deploymentTarget = deploymentTarget;
            // Credentials are taken from the machine deployment at construction; each getter there
            // builds a new instance, so this model holds one fixed snapshot.
            _adminCredential = machineDeployment.AdminCredential;
            _virtualInfrastructureCredential = machineDeployment.VirtualInfrastructureCredential;
            _virtualInfrastructure = virtualInfrastructure;
        }

        #endregion

        #region Properties

        /// <summary>
        /// A credential to use for the admin credential as specified on the deployment
        /// </summary>
        public EnvelopedCmsCredential AdminCredential
        {
            get { return _adminCredential; }
        }

        /// <summary>
        /// Target which is being rescanned (created when a deployment completes)
        /// </summary>
        public DeploymentTarget DeploymentTarget
        {
            get { return _deploymentTarget; }
        }

        /// <summary>
        /// The latest tracking informaton being used for the machine
        /// </summary>
        public IReadOnlyList<DeploymentTrackingInfo> DeploymentTrackingInfoList
        {
            get { return _deploymentTrackingInfo; }
        }

        /// <summary>
        /// A credential to use for the virtual infrastructure server as specified on the deployment
        /// </summary>
        public EnvelopedCmsCredential VirtualInfrastructureCredential
        {
            get { return _virtualInfrastructureCredential; }
        }

        #endregion

        /// <summary>
        /// Look-up the certificate thumbprint of a virtual server by name
        /// </summary>
        /// <param name="name">Name of the virtual server to lookup the certificate by</param>
        /// <returns>Thumbprint of the virtual server's certificate</returns>
        public byte[] FindVirtualServerCertificateThumbprint(string name)
        {
            // Returns null when no virtual infrastructure was supplied or no server matches the
            // name, rather than throwing.
            return _virtualInfrastructure?.FindVirtualServer(name)?.GetCertificateThumbprint();
        }

        /// <summary>
        /// Builds one rescan model per machine deployment, pairing it with the target for its
        /// machine and the tracking rows for its machine and deployment.
        /// </summary>
        internal static IReadOnlyList<DeploymentRescanModel> Bind(
            DeploymentTarget[] deploymentTargets,
            IEnumerable<DeploymentTrackingInfo> deploymentTrackingInfo,
            IEnumerable<MachineDeployment> machineDeployments,
            VirtualInfrastructure virtualInfrastructure)
        {
            // With no targets no model can be built, so a shared empty array is returned without
            // reading the other inputs.
            if (deploymentTargets.Length == 0)
            {
                return Array.Empty<DeploymentRescanModel>();
            }

            // Keyed by the (machine id, deployment id) pair; Tuple compares by value, so rows from
            // the same pair group together. A missing pair yields an empty group, not an error.
            var trackingInfoByMachineDeployId = deploymentTrackingInfo.ToLookup(info => Tuple.Create(info.MachineId, info.DeploymentId));
            // ToDictionary throws if two targets share a ScanMachineId, so each scanned machine
            // must appear at most once.
            var targetsByMachineId = deploymentTargets.ToDictionary(target => target.ScanMachineId);

            return
                machineDeployments
                    .Select(md => new { Key = Tuple.Create(md.MachineId, md.Accessor.DeploymentId), MachineDeployment = md })
                    .Select(keyValue => 
                        new DeploymentRescanModel(targetsByMachineId[keyValue.MachineDeployment.MachineId],
                                                  trackingInfoByMachineDeployId[keyValue.Key], 
                                                  keyValue.MachineDeployment,
                                                  virtualInfrastructure))
                    .ToArray();
        }
    }
}
