/*
 * Names the kind of a result as a serializable enum; Unknown (0) is the default, and values run
 * without gaps from 0 to 22.
 */
namespace MELRERO.Engines.ResultEntities 
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites")]
    public enum ResultType
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        Patch = 1,
        /// <summary>
        /// Obsolete members keep their EnumMember and value, so older data still deserializes,
        /// while code that names them gets a compiler warning.
        /// </summary>
        [EnumMember]
        [Obsolete("Deprecated in 9.3.")]
        Threat = 2,
        [EnumMember]
        Asset = 3,
        [EnumMember]
        PowerStatus = 4,
        [EnumMember]
        [Obsolete("Deprecated in 9.3.")]
        ActiveProtection = 5,
        [EnumMember]
        PowerShell = 6,
        [EnumMember]
        [Obsolete("Deprecated in 9.3.")]
        Quarantine = 7,
        [EnumMember]
        [Obsolete("Deprecated in 9.3.")]
        ThreatUpdate = 8,
        [EnumMember]
        Dispatcher = 9,
        [EnumMember]
        [Obsolete("Deprecated in 9.2.")]
        VirtualInventory = 10,
        [EnumMember]
        HypervisorPatchScan = 11,
        [EnumMember]
        HypervisorPatchDeploy = 12,
        [EnumMember]
        ResolutionResult= 13,
        [EnumMember]
        MachineDeploymentStatusResult = 14,
        [EnumMember]
        PatchDeploymentStatusResult = 15,
        /// <summary>
        /// The serializer writes member names exactly as spelled, so names such as
        /// RescanStatusResult cannot be renamed to match the others without breaking existing data.
        /// </summary>
        [EnumMember]
        RescanStatusResult = 16,
        /// <summary>Resolution results the console itself sends to the result engine.</summary>
        [EnumMember]
        Console = 17,
        // The result kinds the engines and the result import name.
        [EnumMember]
        ActiveResolutionErrors = 18,
        [EnumMember]
        Deployment = 19,
        [EnumMember]
        PatchDeployment = 20,
        [EnumMember]
        ScanError = 21,
        [EnumMember]
        ContainerResolutionError = 22,
    }
}
