/*
 * Describes one virtual management server, either an ESXi hypervisor or a vCenter server, through
 * its name, type, port, optional credential, certificate thumbprint, related cached machines and
 * managed hypervisors. The public constructor reads an inventory resolver and leaves the hosts
 * list empty. The internal constructors go through a private constructor that copies the shared
 * fields from a server definition, then set the hosts. The server type decides how
 * IsCurrentlyHosted and IsHostManaged match names: an ESXi server compares against its own name,
 * any other type against its hosts list.
 */
namespace MELRERO.UI.Controllers.Machines
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MELRERO.Core;
    using MELRERO.Data.Protect.Virtual;
    using MELRERO.Data.Services.Credentials;
    using MELRERO.UI.Controllers.Properties;
    using MELRERO.Virtual.Vim;

    public sealed class VirtualServer : IKeyedType<string>,
        IVirtualServerDefinition
    {
        readonly string _name;
        readonly int _port;
        readonly IReadOnlyList<CachedVirtualMachine> _relatedImages;
        readonly VirtualServerType _type;
        readonly UserCredential _userCredential;

        byte[] _certificateThumbprint;

        /// <summary>
        /// The empty default is kept by the public constructor, so for a non-ESXi server built that
        /// way, every name match against hosts returns false.
        /// </summary>
        readonly IReadOnlyList<Hypervisor> _hosts = Array.Empty<Hypervisor>();

        /// <summary>
        ///     Initializes a new instance of the <see cref="VirtualServer" /> class.
        /// </summary>
        /// <param name="serverModel">The server model.</param>
        /// <param name="relatedImages">The related images.</param>
        public VirtualServer(VirtualInventoryResolver serverModel, IReadOnlyList<CachedVirtualMachine> relatedImages)
        {
            Argument.NotNull(serverModel, nameof(serverModel));
            Argument.NotNull(relatedImages, nameof(relatedImages));

            _name = serverModel.Name;
            _type = serverModel.VirtualServerType;
            _relatedImages = relatedImages;
            // A null credential stays null, so HasCredentials is false and UserCredentialText
            // shows the "No" resource.
            _userCredential = serverModel.UserCredential == null ? null : new UserCredential(serverModel.UserCredential);
            _port = serverModel.WebServicePort;
            _certificateThumbprint = serverModel.GetCertificateThumbprint();
        }

        internal VirtualServer(IVirtualServerDefinition server, UserCredential serverCredential,
            IReadOnlyList<CachedVirtualMachine> relatedImages, IReadOnlyList<Hypervisor> hosts)
            : this(server, serverCredential, relatedImages)
        {
            // The private constructor has already validated the server by this point; this check
            // covers only the hosts list.
            Argument.NotNull(hosts, nameof(hosts));

            _hosts = hosts;
        }

        internal VirtualServer(Hypervisor server, UserCredential serverCredential,
            IReadOnlyList<CachedVirtualMachine> relatedImages)
            : this((IVirtualServerDefinition)server, serverCredential, relatedImages)
        {
            // A standalone hypervisor counts as the only host it manages.
            _hosts = new[] { server };
        }

        VirtualServer(IVirtualServerDefinition server, UserCredential serverCredential,
            IReadOnlyList<CachedVirtualMachine> relatedImages)
        {
            Argument.NotNull(server, nameof(server));

            _name = server.Name;
            _type = server.ServerType.ToVirtualServerType();
            _port = server.Port;
            _relatedImages = relatedImages;
            _userCredential = serverCredential;
            _certificateThumbprint = server.GetCertificateThumbprint();
        }

        public string Category
        {
            get
            {
                // Maps the type to a localized display label, and any unlisted type shows the
                // Unknown resource.
                switch (_type)
                {
                    case VirtualServerType.VMwareEsx:
                        return Resources.EsxiHypervisor;
                    case VirtualServerType.VMwareVirtualCenter:
                        return Resources.VCenterServer;
                    default:
                        return Resources.Unknown;
                }
            }
        }

        public VirtualServerType CategoryValue => _type;

        internal bool HasCredentials => _userCredential != null;

        public IReadOnlyList<CachedVirtualMachine> RelatedImages => _relatedImages;

        public UserCredential UserCredential => _userCredential;

        public string UserCredentialText => _userCredential == null ? Resources.No : _userCredential.Name;

        /// <summary>
        /// The key is the server name, so two servers with the same name share one key.
        /// </summary>
        public string UniqueId => _name;

        public byte[] GetCertificateThumbprint() => _certificateThumbprint;

        public string Name => _name;

        public int Port => _port;

        public VirtualManagementServerType ServerType
        {
            get
            {
                // Translates the internal type back to the management enum; unlisted values map to
                // Unknown.
                switch (_type)
                {
                    case VirtualServerType.VMwareEsx:
                        return VirtualManagementServerType.Esx;
                    case VirtualServerType.VMwareVirtualCenter:
                        return VirtualManagementServerType.VCenter;
                    default:
                        return VirtualManagementServerType.Unknown;
                }
            }
        }

        public void SetCertificateThumbprint(byte[] certificateThumbprint)
        {
            // Rejects null or empty input, then stores the given array reference as is.
            Argument.NotNullOrEmpty(certificateThumbprint, nameof(certificateThumbprint));
            _certificateThumbprint = certificateThumbprint;
        }

        internal bool IsCurrentlyHosted(CachedVirtualMachine image)
        {
            // For ESXi, an image is hosted here if its host name or ESX server name equals this
            // server's name, ignoring case, or if it is in the related images list.
            if (_type == VirtualServerType.VMwareEsx)
            {
                return string.Equals(image.HostName, _name, StringComparison.OrdinalIgnoreCase) ||
                       string.Equals(image.EsxServerName, _name, StringComparison.OrdinalIgnoreCase) ||
                       _relatedImages.Contains(image);
            }

            // For vCenter or unknown types, the image's ESX server name must match one of the
            // managed hypervisors; an empty hosts list gives false.
            return _hosts.Any(system => string.Equals(system.Name, image.EsxServerName, StringComparison.OrdinalIgnoreCase));
        }

        internal bool IsHostManaged(HostSystemItem item)
        {
            // Uses the same split as IsCurrentlyHosted: ESXi compares the item's host name with
            // its own name, other types search the hosts list by the item's host system name.
            return _type == VirtualServerType.VMwareEsx ? 
                string.Equals(item.EsxHostName, _name, StringComparison.OrdinalIgnoreCase) : 
                _hosts.Any(system => string.Equals(system.Name, item.HostSystemName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
