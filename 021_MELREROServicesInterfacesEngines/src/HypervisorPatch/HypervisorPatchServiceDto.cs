/*
 * Defines the request data shared by hypervisor patch operations: who is calling and from where,
 * how to reach the inventory server and an optional host proxy, and which host systems to act on.
 * It also says where machine status is posted and which hypervisors are supported. It is unsealed
 * so that operation-specific contracts such as HypervisorPatchDeployDto add their own members and
 * inherit all of these. Every property is a plain pass-through to its field, so validation is left
 * to whoever builds or consumes the object.
 */
using System;
using System.Runtime.Serialization;

using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Engines.HypervisorPatch.Data;

namespace MELRERO.Services.Interfaces.Engines.HypervisorPatch
{
    /// <summary>
    /// Derived contracts are serialized with these members ahead of their own, because the data
    /// contract serializer writes base-class members first.
    /// </summary>
    [DataContract(Namespace = "http://schemas.calvavex.com/Services/Engines/HypervisorPatch")]
    public class HypervisorPatchServiceDto
    {
        private string _callerSite;
        /// <summary>
        /// Holds the raw thumbprint bytes; this class neither checks their length nor compares them
        /// with anything.
        /// </summary>
        private byte[] _inventoryCertificateThumbprint;
        /// <summary>
        /// Both Credential members are data members, so they are serialized along with the rest of
        /// the request.
        /// </summary>
        private Credential _hostProxyCredential;
        private string _hostProxyServer;
        /// <summary>
        /// Ports default to zero when not set. No range check is made here, so a negative or
        /// out-of-range number passes through unchanged.
        /// </summary>
        private int _hostProxyServerPort;
        /// <summary>
        /// The setters store the caller's array references directly, so later changes the caller
        /// makes to those arrays are visible through the getters.
        /// </summary>
        private string[] _hostSystemNames;
        private Credential _inventoryServerCredential;
        private string _inventoryServerName;
        private int _inventoryServerPort;
        private Uri _machineStatusUri;
        private SupportedHypervisor[] _supportedHypervisors;
        private string _userName;
        /// <summary>
        /// The SID travels as a raw byte array; this class does not parse or check it.
        /// </summary>
        private byte[] _userSid;

        [DataMember]
        public string CallerSite
        {
            get
            {
                return this._callerSite;
            }
            set
            {
                this._callerSite = value;
            }
        }

        [DataMember]
        public byte[] InventoryCertificateThumbprint
        {
            get
            {
                return this._inventoryCertificateThumbprint;
            }
            set
            {
                this._inventoryCertificateThumbprint = value;
            }
        }

        [DataMember]
        public Credential HostProxyCredential
        {
            get
            {
                return this._hostProxyCredential;
            }
            set
            {
                this._hostProxyCredential = value;
            }
        }

        [DataMember]
        public string HostProxyServer
        {
            get
            {
                return this._hostProxyServer;
            }
            set
            {
                this._hostProxyServer = value;
            }
        }

        [DataMember]
        public int HostProxyServerPort
        {
            get
            {
                return this._hostProxyServerPort;
            }
            set
            {
                this._hostProxyServerPort = value;
            }
        }

        [DataMember]
        public string[] HostSystemNames
        {
            get
            {
                return this._hostSystemNames;
            }
            set
            {
                this._hostSystemNames = value;
            }
        }

        [DataMember]
        public Credential InventoryServerCredential
        {
            get
            {
                return this._inventoryServerCredential;
            }
            set
            {
                this._inventoryServerCredential = value;
            }
        }

        [DataMember]
        public string InventoryServerName
        {
            get
            {
                return this._inventoryServerName;
            }
            set
            {
                this._inventoryServerName = value;
            }
        }

        [DataMember]
        public int InventoryServerPort
        {
            get
            {
                return this._inventoryServerPort;
            }
            set
            {
                this._inventoryServerPort = value;
            }
        }

        [DataMember]
        public Uri MachineStatusUri
        {
            get
            {
                return this._machineStatusUri;
            }
            set
            {
                this._machineStatusUri = value;
            }
        }

        [DataMember]
        public SupportedHypervisor[] SupportedHypervisors
        {
            get
            {
                return this._supportedHypervisors;
            }
            set
            {
                this._supportedHypervisors = value;
            }
        }

        [DataMember]
        public string UserName
        {
            get
            {
                return this._userName;
            }
            set
            {
                this._userName = value;
            }
        }

        [DataMember]
        public byte[] UserSid
        {
            get
            {
                return this._userSid;
            }
            set
            {
                this._userSid = value;
            }
        }
    }
}
