/*
 * Converts a PlatformInfo property bag into a Platform record. OS type and version are copied
 * directly, while architecture and distribution come from optional named properties.
 */
using MELRERO.Agent.Common;
using MELRERO.Data.Services.Machines;
using MELRERO.Engines;
using System;

namespace MELRERO.Services.Agent.Protect
{
    using Platform = MELRERO.Data.Services.Machines.Platform;
    internal static class PlatformAdapter
    {
        private const string Architecture = "architecture";
        private const string Distribution = "distribution";

        internal static Platform ToPlatform(PlatformInfo platformInfo)
        {
            return new Platform(platformInfo.OSType, ToArchitecture(platformInfo), ToDistribution(platformInfo), platformInfo.Version);
        }

        /// <summary>
        /// Maps the architecture codes "1" through "6" to named values; an absent property, "0" or
        /// any other text gives Unknown. Matching is exact, so " 1" also gives Unknown.
        /// </summary>
        private static Architecture ToArchitecture(PlatformInfo platformInfo)
        {
            if (!platformInfo.Contains(Architecture))
            {
                return MELRERO.Engines.Architecture.Unknown;
            }

            switch (platformInfo.AsString(Architecture))
            {
                case "0":
                    return MELRERO.Engines.Architecture.Unknown;
                case "1":
                    return MELRERO.Engines.Architecture.x64;
                case "2":
                    return MELRERO.Engines.Architecture.PowerPc32;
                case "3":
                    return MELRERO.Engines.Architecture.PowerPc64;
                case "4":
                    return MELRERO.Engines.Architecture.SPARC;
                case "5":
                    return MELRERO.Engines.Architecture.Itanium;
                case "6":
                    return MELRERO.Engines.Architecture.ARM;
                default:
                    return MELRERO.Engines.Architecture.Unknown;
            }
        }

        private static string ToDistribution(PlatformInfo platformInfo)
        {
            // Null when there is no distribution property.
            return platformInfo.Contains(Distribution) ? platformInfo.AsString(Distribution) : null;
        }
    }
}
