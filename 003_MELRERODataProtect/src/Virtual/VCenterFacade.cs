namespace MELRERO.Data.Protect.Virtual
{
    using System;
    using System.Collections.Generic;
    using MELRERO.Data.Services.Credentials;

    /// <summary>
    /// Represents a virtual infrastructure configuration object, a vCenter and any hypervisors managed by it.
    /// </summary>
    public sealed class VCenterFacade : IVirtualServerFacade, IVirtualServerDefinition, IEquatable<VCenterFacade>
    {
        /// <inheritdoc/>
        public IEnumerable<HypervisorFacade> ManagedHypervisors => _managedHypervisors;

        /// <inheritdoc/>
        public VCenterServer VCenter => _vCenter;

        /// <summary>
        /// The managed hypervisors are kept as given, not copied, and are enumerated again on every
        /// access.
        /// </summary>
        internal VCenterFacade(VCenterServer vCenter, IEnumerable<HypervisorFacade> managedHypervisors, UserCredential serverCredential)
        {
            _vCenter = vCenter;
            _managedHypervisors = managedHypervisors;
            _serverCredential = serverCredential;
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(Object obj) => Equals(obj as VCenterFacade);

        /// <summary>
        /// As with other instances of <see cref="Object" />, returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// The hash code for this instance.
        /// </returns>
        public override int GetHashCode() => _vCenter.GetHashCode();

        /// <summary>
        /// Determines whether this instance and another specified <see cref="VCenterFacade" /> instance are equal.
        /// </summary>
        /// <param name="other">Another <see cref="VCenterFacade" /> object to compare to.</param>
        /// <returns>
        ///   <c>True</c> if the two instances are equal; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(VCenterFacade other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other is null)
            {
                return false;
            }

            // Two facades are equal when their servers have the same name; the hypervisors and
            // credentials are not compared.
            return _vCenter.Equals(other._vCenter);
        }

        /// <inheritdoc cref="IVirtualServerFacade.GetCertificateThumbprint"/>
        public byte[] GetCertificateThumbprint() => _vCenter.GetCertificateThumbprint();

        /// <inheritdoc/>
        public string Name => _vCenter.Name;

        /// <inheritdoc/>
        public int Port => _vCenter.Port;

        /// <inheritdoc/>
        public VirtualManagementServerType ServerType => VirtualManagementServerType.VCenter;

        /// <inheritdoc/>
        public void SetCertificateThumbprint(byte[] certificateThumbprint) => _vCenter.SetCertificateThumbprint(certificateThumbprint);

        /// <inheritdoc cref="IVirtualServerFacade.ServerCredential"/>
        public UserCredential ServerCredential => _serverCredential;

        /// <summary>
        /// A null credential means that no credential was stored for this server.
        /// </summary>
        private readonly IEnumerable<HypervisorFacade> _managedHypervisors;
        private readonly UserCredential _serverCredential;
        private readonly VCenterServer _vCenter;
    }
}
