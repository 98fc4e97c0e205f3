/*
 * Maps result types to fixed Guid payload-type identifiers used in binary headers. ToResultTypeId
 * picks the Guid with a switch and throws for any value it does not handle. A caller can pass the
 * returned Guid to CreateResultHeader, and GetPayloadType reads the same value back from a header.
 */
namespace MELRERO.Engines.ResultEntities
{
    using System;

    using Properties;

    /// <summary>
    /// Provides a payload type for use in BinaryHeaders.
    /// </summary>
    public static class ResultTypeId
    {
        /// <summary>
        /// Each field is a fixed identifier written into headers. Changing one makes headers built
        /// with the old value stop comparing equal to the field.
        /// </summary>
        public static readonly Guid Asset = new Guid(0xE511FD23, 0x13FE, 0x4996, 0x92, 0xDA, 0xD2, 0xDD, 0x58, 0x4C, 0x0F, 0xAD);

        public static readonly Guid Dispatcher = new Guid(0x544E7F39, 0x2DFC, 0x4371, 0x9C, 0x18, 0x2C, 0xF2, 0xDF, 0x72, 0xFC, 0x43);

        public static readonly Guid HypervisorPatchDeploy = new Guid(0x0171EAEE, 0x910C, 0x46D0, 0x96, 0xCD, 0xAE, 0xFB, 0x47, 0xF8, 0xC4, 0xA4);

        public static readonly Guid HypervisorPatchScan = new Guid(0x488A3E7D, 0xBC74, 0x474C, 0xA9, 0xD6, 0xB6, 0x87, 0xD6, 0x31, 0x4A, 0xDD);

        public static readonly Guid Patch = new Guid(0x294C66AF, 0xEF62, 0x4E17, 0xAF, 0x2F, 0xBF, 0xEF, 0x94, 0x52, 0xC0, 0xC4);

        public static readonly Guid PowerShell = new Guid(0x6651B367, 0x10EC, 0x4799, 0xAC, 0x17, 0x8F, 0x2A, 0x80, 0xEA, 0x16, 0x90);

        public static readonly Guid PowerStatus = new Guid(0xEE5E1B97, 0xF4FB, 0x49A1, 0x90, 0x01, 0xDB, 0x3D, 0xEC, 0x5C, 0xEB, 0x74);

        public static readonly Guid ResolutionResult = new Guid(0xA79BC724, 0xEEAF, 0x42CF, 0x9A, 0x2C, 0xB5, 0xE9, 0xCD, 0x95, 0x54, 0xC1);

        /// <summary>
        /// This field and the next two are returned for the enum members that end in Result, such
        /// as MachineDeploymentStatusResult.
        /// </summary>
        public static readonly Guid MachineDeploymentStatus = new Guid(0x89DFD421, 0x4181, 0x4E39, 0xA2, 0x5C, 0xF6, 0x3D, 0xE2, 0x42, 0x10, 0xC7);

        public static readonly Guid PatchDeploymentStatus = new Guid(0x7A6D53C3, 0xBCA9, 0x4920, 0x9E, 0xD9, 0x9D, 0x13, 0xA7, 0xBF, 0x89, 0x2D);

        public static readonly Guid RescanStatus = new Guid(0xACD3408A, 0x0DE6, 0x4A79, 0x91, 0x58, 0x6E, 0x8B, 0x3A, 0x48, 0xD8, 0xE4);

        /// <summary>
        /// Gets the GUID for the provided <see cref="ResultType" />
        /// </summary>
        /// <param name="resultType">Actual type of result.</param>
        /// <returns>The GUID used as the Payload Type for the Result Engines</returns>
        [CLSCompliant(false)]
        public static Guid ToResultTypeId(this ResultType resultType)
        {
            // Twelve cases map onto eleven Guids. Every field except the shared ResolutionResult
            // one belongs to exactly one ResultType.
            switch (resultType)
            {
                case ResultType.Patch:
                    return Patch;
                case ResultType.Asset:
                    return Asset;
                case ResultType.PowerStatus:
                    return PowerStatus;
                case ResultType.PowerShell:
                    return PowerShell;
                case ResultType.Dispatcher:
                    return Dispatcher;
                case ResultType.HypervisorPatchScan:
                    return HypervisorPatchScan;
                case ResultType.HypervisorPatchDeploy:
                    return HypervisorPatchDeploy;
                // Both ResolutionResult and Console fall through to the same Guid, so a header's
                // payload type cannot tell these two apart when read back.
                case ResultType.ResolutionResult:
                case ResultType.Console:
                    return ResolutionResult;
                case ResultType.MachineDeploymentStatusResult:
                    return MachineDeploymentStatus;
                case ResultType.PatchDeploymentStatusResult:
                    return PatchDeploymentStatus;
                case ResultType.RescanStatusResult:
                    return RescanStatus;
                // Any unlisted member, including a number cast to ResultType that is not a defined
                // value, lands here. The ArgumentOutOfRangeException carries that value.
                default:
                    throw new ArgumentOutOfRangeException("resultType", resultType, Resources.UnexpectedResultType);
            }
        }
    }
}
