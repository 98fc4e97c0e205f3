/*
 * Defines the serializable shape of a usage-data message. DataCollectionRequest carries a
 * timestamp and five nested parts: database, deployment, hardware, machine identification and
 * operating system. DataContractSerializer writes only members marked [DataMember]. With no Name
 * given, each property's own name is its name on the wire, so renaming a property changes the
 * contract.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Licensing.Serialization.V92
{
    /// <summary>Anonymous usage data a console sends to the data collector (version 9.2 contract).</summary>
    [DataContract]
    public sealed class DataCollectionRequest
    {
        /// <summary>
        /// A DateTime with its Kind as set by whoever fills the request; nothing here converts it.
        /// </summary>
        [DataMember] public DateTime CollectedOn { get; set; }
        [DataMember] public DatabaseDataDto DatabaseData { get; set; }
        [DataMember] public DeploymentDataDto DeploymentData { get; set; }
        [DataMember] public HardwareDataDto HardwareData { get; set; }
        [DataMember] public MachineIdentificationDto Machine { get; set; }
        [DataMember] public OSDataDto OSData { get; set; }
    }

    [DataContract]
    public sealed class DatabaseDataDto
    {
        [DataMember] public string ProductEdition { get; set; }
        [DataMember] public string Version { get; set; }
        [DataMember] public bool IsLocal { get; set; }
    }

    [DataContract]
    public sealed class DeploymentDataDto
    {
        [DataMember] public int SeatsInUse { get; set; }
    }

    [DataContract]
    public sealed class HardwareDataDto
    {
        [DataMember] public int PhysicalMemory { get; set; }
        /// <summary>
        /// Both are short, so counts or speeds above 32767 cannot be carried.
        /// </summary>
        [DataMember] public short ProcessorCount { get; set; }
        [DataMember] public short ProcessorSpeed { get; set; }
    }

    [DataContract]
    public sealed class MachineIdentificationDto
    {
        /// <summary>
        /// Both are opaque byte arrays; DataContractSerializer writes byte[] as base64 text.
        /// </summary>
        [DataMember] public byte[] Identity { get; set; }
        [DataMember] public byte[] Checksum { get; set; }
    }

    [DataContract]
    public sealed class OSDataDto
    {
        [DataMember] public string Culture { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Version { get; set; }
    }
}
