namespace MELRERO.Data.Protect.Virtual
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MELRERO.Core;
    using MELRERO.Data.Protect.Virtual.DbAccess;

    /// <summary>
    /// Represents a virtual infrastructure manager with management capabilities comparable to a vCenter.
    /// </summary>
    public sealed class VCenterServer : IVirtualServerDefinition, IEquatable<VCenterServer>
    {
        /// <summary>
        /// The length of the certificate thumbprint.
        /// </summary>
        /// <remarks>
        /// Even with unknown hash algorithms, hashes are relatively likely to be fixed length.
        /// </remarks>
        public const int CertificateThumbprintLength = 20;

        /// <summary>
        /// Exposes the row for persistence code in this assembly; changes made through it bypass
        /// the argument checks.
        /// </summary>
        internal VCenterServerAccessor Accessor => _accessor;

        /// <summary>
        /// Gets the database ID of the vCenter server.
        /// </summary>
        /// <value>
        /// The database ID of the vCenter server.
        /// </value>
        public int Id => _accessor.Id;

        /// <summary>
        /// Determines whether the specified <see cref="Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        /// <exclude />
        public override bool Equals(Object obj) => Equals(obj as VCenterServer);

        /// <summary>
        /// As with other instances of <see cref="Object" />, returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// The hash code for this instance.
        /// </returns>
        /// <exclude />
        public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.Name);

        /// <summary>
        /// Determines whether this instance and another specified <see cref="VCenterServer" /> instance are equal.
        /// </summary>
        /// <param name="other">Another <see cref="VCenterServer" /> object to compare to.</param>
        /// <returns>
        ///   <c>True</c> if the two instances are equal; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(VCenterServer other)
        {
            // Identity is the server name compared ordinally without case; the database ID and
            // port are ignored, so an unsaved instance with Id -1 equals a stored one with the
            // same name.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other is null)
            {
                return false;
            }

            return String.Equals(_accessor.Name, other._accessor.Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gets the certificate thumbprint of the virtual server.
        /// </summary>
        /// <returns>
        /// The certificate thumbprint of the virtual server.
        /// </returns>
        public byte[] GetCertificateThumbprint()
        {
            // This returns the stored array itself, so a caller that modifies it changes the
            // model.
            return _accessor.CertificateThumbprint;
        }

        /// <inheritdoc cref="IVirtualServerDefinition.Name"/>
        public string Name => _accessor.Name;

        /// <inheritdoc cref="IVirtualServerDefinition.Port"/>
        public int Port
        {
            get { return _accessor.Port; }
            set { _accessor.Port = value; }
        }

        /// <inheritdoc cref="IVirtualServerDefinition.ServerType"/>
        public VirtualManagementServerType ServerType => VirtualManagementServerType.VCenter;

        /// <summary>
        /// Sets the certificate thumbprint.
        /// </summary>
        /// <param name="certificateThumbprint">
        /// The certificate thumbprint to set.
        /// </param>
        public void SetCertificateThumbprint(byte[] certificateThumbprint)
        {
            // A null or empty thumbprint is rejected here, but the constructor accepts either. The
            // length is not checked against CertificateThumbprintLength.
            Argument.NotNullOrEmpty(certificateThumbprint, nameof(certificateThumbprint));

            _accessor.CertificateThumbprint = certificateThumbprint;
        }

        internal static VCenterServer[] Bind(IEnumerable<VCenterServerAccessor> accessors)
        {
            return accessors.Select(a => new VCenterServer(a)).ToArray();
        }

        /// <summary>
        /// Creates a new data model instance before it is persisted.
        /// </summary>
        /// <param name="name">
        /// The name of the virtual server. Either a fully qualified domain name or a hostname.
        /// </param>
        /// <param name="port">
        /// The server port the virtual server should be contacted on.
        /// </param>
        /// <param name="certificateThumbprint">
        /// The certificate thumbprint of the server.
        /// </param>
        public VCenterServer(string name, int port, byte[] certificateThumbprint = null)
        {
            Argument.NotNullOrEmpty(name, nameof(name));

            // Id -1 marks a server that has not been saved yet. The port is not range-checked.
            _accessor = new VCenterServerAccessor { Id = -1, Name = name, Port = port, CertificateThumbprint = certificateThumbprint };
        }

        internal VCenterServer(VCenterServerAccessor accessor)
        {
            _accessor = accessor;
        }

        private readonly VCenterServerAccessor _accessor;
    }
}
