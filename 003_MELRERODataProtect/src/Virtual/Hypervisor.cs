/*
 * Represents an ESX host, either standalone or under a VCenterServer, and keeps its stored fields
 * in a HypervisorAccessor row. Properties write through to the row. IPAddress and Version are also
 * kept as parsed objects: they become bytes or text when set and are rebuilt from the row on load.
 * Bind builds loaded hosts and attaches each parent vCenter by id, while the public constructors
 * build new hosts. Two hosts are equal when their parent vCenters match and their names match
 * ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MELRERO.Core;
using MELRERO.Data.Protect.Virtual.DbAccess;

namespace MELRERO.Data.Protect.Virtual
{
    public sealed class Hypervisor : IVirtualServerDefinition, IEquatable<Hypervisor>
    {
        #region Constants and Fields

        public const int CertificateThumbprintLength = 20;

        private readonly HypervisorAccessor _accessor;
        private readonly VCenterServer _vCenterServer;
        private Version _hypervisorVersion;
        private IPAddress _ipAddress;

        #endregion

        #region Internal Properties

        internal HypervisorAccessor Accessor => _accessor;

        #endregion

        #region Public Properties

        public int? CpuCount { get => _accessor.CpuCount; set => _accessor.CpuCount = value; }

        public string HostSystemName { get => _accessor.HostSystemName; set => _accessor.HostSystemName = value; }

        public int Id => _accessor.Id;

        public IPAddress IPAddress
        {
            get => _ipAddress;
            set
            {
                _ipAddress = value;
                // The row holds only the raw bytes, and a null address clears them; the accessor
                // constructor turns the bytes back into an IPAddress.
                _accessor.IpAddress = value?.GetAddressBytes();
            }
        }

        public bool IsInMaintenanceMode { get => _accessor.IsInMaintenanceMode; set => _accessor.IsInMaintenanceMode = value; }

        /// <summary>
        /// A host counts as managed only when its row has a parent vCenter id; the standalone
        /// constructor sets none.
        /// </summary>
        public bool IsManaged => _accessor.VCenterServerId.HasValue;

        public int? MemoryInMegabytes { get => _accessor.MemoryMB; set => _accessor.MemoryMB = value; }

        public int? ProcessorSpeed { get => _accessor.ProcessorSpeed; set => _accessor.ProcessorSpeed = value; }

        public long? TotalDiskSpace { get => _accessor.TotalDiskSpace; set => _accessor.TotalDiskSpace = value; }

        public VCenterServer VCenterServer => _vCenterServer;

        public int? VCenterServerId => _accessor.VCenterServerId;

        /// <summary>
        /// Stored as the Version's text, which the accessor constructor parses back; null or empty
        /// text leaves Version null.
        /// </summary>
        public Version Version { get => _hypervisorVersion; set { _hypervisorVersion = value; _accessor.HypervisorVersion = value?.ToString(); } }

        #endregion

        #region Public Overrides

        public override bool Equals(object obj) => Equals(obj as Hypervisor);

        /// <summary>
        /// Combines the parent vCenter hash (0 when standalone) with the case-insensitive name
        /// hash, the same two parts Equals compares.
        /// </summary>
        public override int GetHashCode() => (_vCenterServer?.GetHashCode() ?? 0) ^ StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.Name);

        #endregion Public Overrides

        #region IEquatable Members

        public bool Equals(Hypervisor other)
        {
            if (ReferenceEquals(this, other)) return true;
            if (other == null) return false;

            return DoParentVCentersMatch(other) && string.Equals(_accessor.Name, other._accessor.Name, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region Public Methods

        public byte[] GetCertificateThumbprint()
        {
            return _accessor.CertificateThumbprint;
        }

        #endregion

        #region IVirtualServerDefinition Members

        public string Name => _accessor.Name;

        public int Port { get => _accessor.Port; set => _accessor.Port = value; }

        public VirtualManagementServerType ServerType => VirtualManagementServerType.Esx;

        public void SetCertificateThumbprint(byte[] certificateThumbprint)
        {
            Argument.NotNullOrEmpty(certificateThumbprint, "certificateThumbprint");

            _accessor.CertificateThumbprint = certificateThumbprint;
        }

        #endregion

        #region Internal Methods

        internal static Hypervisor[] Bind(IList<HypervisorAccessor> hypervisorAccessors, IList<VCenterServer> vCenterServers)
        {
            // ToDictionary throws if two vCenters share an Id, and the lookup below throws
            // KeyNotFoundException when a row names a vCenter id missing from the list.
            Dictionary<int, VCenterServer> vCenterServerLookup = vCenterServers.ToDictionary(dict => dict.Id);

            return hypervisorAccessors
                .Select(accessor =>
                {
                    if (!accessor.VCenterServerId.HasValue)
                        return new Hypervisor(accessor);
                    else
                        return new Hypervisor(accessor, vCenterServerLookup[accessor.VCenterServerId.Value]);
                })
                .ToArray();
        }

        #endregion

        #region Private Methods

        private bool DoParentVCentersMatch(Hypervisor other)
        {
            // Two standalone hosts match, a standalone host never matches a managed one, and two
            // managed hosts match through VCenterServer.Equals.
            return _vCenterServer?.Equals(other._vCenterServer) ?? other._vCenterServer == null;
        }

        #endregion

        #region Constructors

        public Hypervisor(string name, string hostSystemName, VCenterServer virtualCenterServer)
            : this(name, hostSystemName, (byte[])null)
        {
            Argument.NotNull(virtualCenterServer, "virtualCenterServer");

            _accessor.VCenterServerId = virtualCenterServer.Id;
            _vCenterServer = virtualCenterServer;
            _accessor.CertificateThumbprint = virtualCenterServer.GetCertificateThumbprint();
        }

        public Hypervisor(string name, string hostSystemName, byte[] certificateThumbprint = null)
        {
            Argument.NotNullOrEmpty(name, "name");
            Argument.NotNullOrEmpty(hostSystemName, "hostSystemName");

            // New hosts start with Id and Port of -1 and maintenance mode off; the thumbprint may
            // be null.
            _accessor = new HypervisorAccessor
            {
                Id = -1,
                Port = -1,
                Name = name,
                HostSystemName = hostSystemName,
                IsInMaintenanceMode = false,
                CertificateThumbprint = certificateThumbprint
            };
        }

        internal Hypervisor(HypervisorAccessor accessor)
        {
            _accessor = accessor;
            if (_accessor.IpAddress != null)
            {
                // IPAddress accepts 4-byte or 16-byte arrays and throws on any other length.
                _ipAddress = new IPAddress(_accessor.IpAddress);
            }
            if (!string.IsNullOrEmpty(_accessor.HypervisorVersion))
            {
                // The Version constructor throws on text that is not a valid version string, so a
                // malformed stored value fails the load.
                _hypervisorVersion = new Version(_accessor.HypervisorVersion);
            }
        }

        private Hypervisor(HypervisorAccessor accessor, VCenterServer vCenterServer)
            : this(accessor)
        {
            _vCenterServer = vCenterServer;
        }

        #endregion
    }
}
