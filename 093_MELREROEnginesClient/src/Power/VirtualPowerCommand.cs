/*
 * Describes a power action on virtual machines reached through an inventory server, identified by
 * its name, port, credential and certificate thumbprint. It also carries one
 * VirtualPowerSpecification per target machine, a command name and a receiver URI. It is
 * [Serializable]. The constructor checks part of the input, copies the specifications into an
 * array and stores the rest as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Core.Security;

namespace MELRERO.Engines.Client.Power
{
    [Serializable]
    public sealed class VirtualPowerCommand
    {
        /// <summary>
        /// name and inventoryServerName must be non-empty, serverCredential must be non-null, and
        /// specifications must be non-null with at least one entry. receiverUri and
        /// certificateThumbprint are stored without checks and so may come back null, and port is
        /// not range-checked.
        /// </summary>
        public VirtualPowerCommand(string name, Uri receiverUri, PowerStateAction action, string inventoryServerName, Credential serverCredential, int port, byte[] certificateThumbprint, IEnumerable<VirtualPowerSpecification> specifications)
        {
            Argument.NotNullOrEmpty(name, "name");
            Argument.NotNullOrEmpty(inventoryServerName, "inventoryServerName");
            Argument.NotNull(serverCredential, "serverCredential");
            Argument.NotNullOrEmpty<IEnumerable<VirtualPowerSpecification>>(specifications, "specifications");
            this._name = name;
            this._receiverUri = receiverUri;
            this._action = action;
            this._inventoryServerName = inventoryServerName;
            this._serverCredential = serverCredential;
            this._port = port;
            this._certificateThumbprint = certificateThumbprint;
            this._specifications = specifications.ToArray<VirtualPowerSpecification>();
        }

        public PowerStateAction Action
        {
            get
            {
                return this._action;
            }
        }

        public string InventoryServerName
        {
            get
            {
                return this._inventoryServerName;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
        }

        public int Port
        {
            get
            {
                return this._port;
            }
        }

        public Uri ReceiverUri
        {
            get
            {
                return this._receiverUri;
            }
        }

        public Credential ServerCredential
        {
            get
            {
                return this._serverCredential;
            }
        }

        /// <summary>
        /// Returns the stored array itself, the one built by ToArray in the constructor.
        /// </summary>
        public VirtualPowerSpecification[] VirtualPowerSpecifications
        {
            get
            {
                return this._specifications;
            }
        }

        /// <summary>
        /// Returns the byte array that was passed to the constructor, as it was stored.
        /// </summary>
        public byte[] GetCertificateThumbprint()
        {
            return this._certificateThumbprint;
        }

        private readonly PowerStateAction _action;

        private readonly byte[] _certificateThumbprint;

        private readonly string _inventoryServerName;

        private readonly string _name;

        private readonly int _port;

        private readonly Uri _receiverUri;

        private readonly Credential _serverCredential;

        private readonly VirtualPowerSpecification[] _specifications;
    }
}
