/*
 * Round-trips hosted-virtual deployment settings through a single base64 string. Serialize writes
 * the object with DataContractSerializer as binary XML and then base64-encodes the bytes.
 * Deserialize undoes these two steps in reverse order.
 */
namespace MELRERO.Engines.Workflow.Deployment
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml;
    using MELRERO.Core;
    using MELRERO.Engines.Client.Deployment;

    /// <summary>
    /// Combines state parameters for Hosted Virtual into a single serializable object.
    /// </summary>
    [Serializable]
    public sealed class VirtualDeployState
    {
        /// <summary>
        /// For this [Serializable] type without a data contract, the serializer writes these
        /// private fields rather than the properties, so renaming a field changes the serialized
        /// form.
        /// </summary>
        private readonly long[] _deployItems;
        private readonly Guid _deploymentUid;
        private readonly bool _install;
        private readonly Dictionary<int, MachineDeploymentOptions> _machineOverrides;
        private readonly VirtualOptions _virtualOptions;

        public VirtualDeployState(
            IReadOnlyCollection<long> deployItems,
            Guid deploymentUid,
            bool install,
            Dictionary<int, MachineDeploymentOptions> machineOverrides,
            VirtualOptions virtualOptions)
        {
            // These checks run only here: DataContractSerializer does not call constructors, so a
            // deserialized object is not validated again.
            Argument.NotNullOrEmpty(deployItems, nameof(deployItems));
            Argument.NotNull(machineOverrides, nameof(machineOverrides));
            Argument.NotNull(virtualOptions, nameof(virtualOptions));
            // The items are copied into a new array. The overrides dictionary and the options are
            // kept by reference, so later changes the caller makes to them show through.
            _deployItems = deployItems.ToArray();
            _deploymentUid = deploymentUid;
            _install = install;
            _machineOverrides = machineOverrides;
            _virtualOptions = virtualOptions;
        }

        public IReadOnlyList<Int64> DeployItems => _deployItems;

        public Guid DeploymentUid => _deploymentUid;

        public Boolean Install => _install;

        public Dictionary<Int32, MachineDeploymentOptions> MachineOverrides => _machineOverrides;

        public VirtualOptions VirtualOptions => _virtualOptions;

        public static VirtualDeployState Deserialize(String serializedVirtualDeployState)
        {
            var dataContractSerializer = new DataContractSerializer(typeof(VirtualDeployState));
            // Invalid base64 throws FormatException before any XML is read. The
            // default-constructed quotas limit what the binary reader accepts, so the serialized
            // data must stay within them.
            using (var ms = new MemoryStream(Convert.FromBase64String(serializedVirtualDeployState), false))
            using (var reader = XmlDictionaryReader.CreateBinaryReader(ms, new XmlDictionaryReaderQuotas()))
            {
                return (VirtualDeployState)dataContractSerializer.ReadObject(reader);
            }
        }

        public String Serialize()
        {
            using (var ms = new MemoryStream())
            {
                var dataContractSerializer = new DataContractSerializer(typeof(VirtualDeployState));
                // Disposing the writer before ToArray flushes its buffered output into the stream.
                using (XmlDictionaryWriter writer = XmlDictionaryWriter.CreateBinaryWriter(ms))
                    dataContractSerializer.WriteObject(writer, this);

                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }
}
