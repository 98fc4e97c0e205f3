namespace MELRERO.Data.Protect.Virtual
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MELRERO.Data.Services.Credentials;

    /// <summary>
    /// Represents a configuration object for a hypervisor and the virtual images hosted on it.
    /// </summary>
    public sealed class HypervisorFacade : IVirtualServerFacade, IVirtualServerDefinition, IEquatable<HypervisorFacade>
    {
        /// <inheritdoc/>
        public IList<VirtualImage> HostedImages => _hostedImages;

        /// <inheritdoc/>
        public Hypervisor Hypervisor => _hypervisor;

        internal HypervisorFacade(Hypervisor hypervisor, UserCredential serverCredential, IReadOnlyList<VirtualImage> virtualImages)
        {
            _hypervisor = hypervisor;
            _serverCredential = serverCredential;
            // The images are copied, so later changes to the caller's list do not affect this
            // facade.
            _hostedImages = virtualImages.ToList();
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(Object obj) => Equals(obj as HypervisorFacade);

        /// <summary>
        /// As with other instances of <see cref="Object" />, returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// The hash code for this instance.
        /// </returns>
        public override int GetHashCode() => _hypervisor.GetHashCode();

        /// <summary>
        /// Determines whether this instance and another specified <see cref="HypervisorFacade" /> instance are equal.
        /// </summary>
        /// <param name="other">Another <see cref="HypervisorFacade" /> object to compare to.</param>
        /// <returns>
        ///   <c>True</c> if the two instances are equal; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(HypervisorFacade other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other is null)
            {
                return false;
            }

            // Equality rests entirely on Hypervisor.Equals; the hosted images and credential are
            // not compared.
            return _hypervisor.Equals(other._hypervisor);
        }

        /// <inheritdoc cref="IVirtualServerFacade.GetCertificateThumbprint"/>
        public byte[] GetCertificateThumbprint() => _hypervisor.GetCertificateThumbprint();

        /// <inheritdoc/>
        public string Name => _hypervisor.Name;

        /// <inheritdoc/>
        public int Port => _hypervisor.Port;

        /// <inheritdoc/>
        public VirtualManagementServerType ServerType => VirtualManagementServerType.Esx;

        /// <inheritdoc/>
        public void SetCertificateThumbprint(byte[] certificateThumbprint) => _hypervisor.SetCertificateThumbprint(certificateThumbprint);

        /// <inheritdoc cref="IVirtualServerFacade.ServerCredential"/>
        public UserCredential ServerCredential => _serverCredential;

        /// <summary>
        /// This list is returned as is by HostedImages, so callers can add or remove images from
        /// this facade.
        /// </summary>
        private readonly IList<VirtualImage> _hostedImages;

        private readonly Hypervisor _hypervisor;
        /// <summary>
        /// This is null when the infrastructure has no credential entry for the hypervisor's ID.
        /// </summary>
        private readonly UserCredential _serverCredential;
    }
}
