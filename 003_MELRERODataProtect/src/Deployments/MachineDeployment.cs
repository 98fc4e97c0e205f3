namespace MELRERO.Data.Protect.Deployments
{
    #region Using
    #endregion

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MELRERO.Core;
    using MELRERO.Data.Protect.Deployments.DbAccess;
    using MELRERO.Data.Services.Credentials;

    /// <summary>
    /// A deployment that occurred on a specific machine.
    /// </summary>
    /// <threadsafety instance="false" static="false"/>
    public sealed class MachineDeployment
    {
        private readonly MachineDeploymentInformationAccessor _accessor;

        /// <summary>
        /// Initializes a new instance of <see cref="MachineDeployment"/>
        /// </summary>
        /// <param name="deploymentUid">The unique identifier of the deployment</param>
        /// <param name="machineId">The identity of the machine</param>
        public MachineDeployment(Guid deploymentUid, int machineId)
        {
            // Rejects zero and negative machine ids before anything is stored.
            Argument.Positive(machineId, "machineId");

            // -1 for Id and DeploymentId marks a record not yet assigned identifiers.
            _accessor =
                new MachineDeploymentInformationAccessor
                {
                    Id = -1,
                    DeploymentId = -1,
                    MachineId = machineId,
                    DeploymentUid = deploymentUid
                };
        }

        internal MachineDeployment(MachineDeploymentInformationAccessor accessor)
        {
            _accessor = accessor;
        }

        internal MachineDeploymentInformationAccessor Accessor
        {
            get { return _accessor; }
        }

        /// <summary>
        /// The credential to be used to connect to each <see cref="MachineDeployment">machine deployment</see>.
        /// </summary>
        public EnvelopedCmsCredential AdminCredential
        {
            get 
            {
                // A null username means no credential; the password is not checked, and a new
                // credential object is built on every read.
                if (_accessor.AdminUsername != null)
                {
                    return new EnvelopedCmsCredential(_accessor.AdminUsername, _accessor.AdminPassword);
                }
                return null;
            }

            set 
            {
                // Assigning null clears both username and password, so the getter then returns
                // null.
                _accessor.AdminUsername = value?.UserName;
                // Only the encrypted form of the password is stored.
                _accessor.AdminPassword = value?.GetEncryptedPassword();
            }
        }

        /// <summary>
        /// The unique identifier of the deployment to which the <see cref="MachineDeployment"/> belongs.
        /// </summary>
        public Guid DeploymentUid
        {
            get 
            {
                return _accessor.DeploymentUid;
            }
        }

        /// <summary>
        /// The database identifier of the <see cref="MachineDeployment"/>.
        /// </summary>
        public int Id
        {
            get 
            {
                return _accessor.Id;
            }
        }

        /// <summary>
        /// The identity of the machine on which the deployment occurred.
        /// </summary>
        public int MachineId
        {
            get 
            {
                return _accessor.MachineId;
            }
        }

        /// <summary>
        /// The credential to be used for connecting to surrounding virtual infrastructure 
        /// (such as an ESXi host or vCenter server).
        /// </summary>
        public EnvelopedCmsCredential VirtualInfrastructureCredential
        {
            get 
            {
                // Same rule as the admin credential: a null username means no virtual
                // infrastructure credential.
                if (_accessor.ViUsername != null)
                {
                    return new EnvelopedCmsCredential(_accessor.ViUsername, _accessor.ViPassword);
                }
                return null;
            }

            set 
            {
                _accessor.ViUsername = value?.UserName;
                _accessor.ViPassword = value?.GetEncryptedPassword();
            }
        }

        internal static MachineDeployment[] Bind(IEnumerable<MachineDeploymentInformationAccessor> accessors)
        {
            return
                accessors
                .Select(accessor => new MachineDeployment(accessor))
                .ToArray();
        }
    }
}
