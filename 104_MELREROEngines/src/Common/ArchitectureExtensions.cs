using System;

namespace MELRERO.Engines
{
    /// <summary>Reads the architecture names the catalogs and agents write.</summary>
    public static class ArchitectureExtensions
    {
        /// <summary>
        /// The <see cref="Architecture"/> a name stands for: a member name (any case) or a package
        /// architecture (x86_64, i686, aarch64, ppc64, ...); an empty or unknown name gives Unknown.
        /// </summary>
        public static Architecture Parse(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return Architecture.Unknown;

            switch (value.Trim().ToLowerInvariant())
            {
                case "x86_64":
                case "amd64":
                    return Architecture.X64;
                case "i386":
                case "i486":
                case "i586":
                case "i686":
                    return Architecture.X86;
                case "aarch64":
                    return Architecture.Arm64;
                case "arm":
                case "armhf":
                case "armv7l":
                    return Architecture.ARM;
                case "ppc":
                    return Architecture.PowerPC;
                case "ppc64":
                case "ppc64le":
                    return Architecture.PowerPc64;
                case "ia64":
                    return Architecture.Itanium;
                case "noarch":
                    return Architecture.Universal;
            }

            return Enum.TryParse(value.Trim(), true, out Architecture architecture) ? architecture : Architecture.Unknown;
        }
    }
}
