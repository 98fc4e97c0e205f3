/*
 * Wraps a ConsoleConfigurationAccessor so callers read and change one console's settings through
 * typed properties, while repository code in this assembly reaches the raw accessor through
 * Accessor. Every property and key method forwards straight to the accessor, so a change made here
 * stays in that accessor until DbConsoleConfigurationRepository.UpdateAsync writes it. Instances
 * come only from the Bind overloads, because the constructor is private.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Data.Protect.Console.DbAccess;

namespace MELRERO.Data.Protect.Console
{
    public sealed class ConsoleConfiguration
    {
        private readonly ConsoleConfigurationAccessor _accessor;

        private ConsoleConfiguration(ConsoleConfigurationAccessor accessor)
        {
            _accessor = accessor;
        }

        internal ConsoleConfigurationAccessor Accessor
        {
            get { return _accessor; }
        }

        /// <summary>
        /// A new Version is built from the accessor's stored text on every read, so a null or badly
        /// formed value throws here rather than when the row was loaded; the other Version
        /// properties work the same way.
        /// </summary>
        public Version CentOSXmlVersion
        {
            get { return new Version(_accessor.CentOSXmlVersion); }
        }

        public bool CreateAdminShare
        {
            get { return _accessor.CreateAdminShare; }
            set { _accessor.CreateAdminShare = value; }
        }

        public Version DatabaseVersion
        {
            get { return new Version(_accessor.DbVersion); }
        }

        public Guid Id
        {
            get { return _accessor.Id; }
        }

        public Version RedHatPatchXmlVersion
        {
            get { return new Version(_accessor.RedHatXmlVersion); }
        }

        public byte SchedulerLifetime
        {
            get { return _accessor.SchedulerLifetime; }
            set { _accessor.SchedulerLifetime = value; }
        }

        public int SchedulerPort
        {
            get { return _accessor.SchedulerPort; }
            set { _accessor.SchedulerPort = value; }
        }

        /// <summary>
        /// The stored byte is cast to the enum with no check that it names a defined member, and
        /// the setter narrows the enum back to a byte.
        /// </summary>
        public SchedulerType SchedulerType
        {
            get { return (SchedulerType)_accessor.SchedulerType; }
            set { _accessor.SchedulerType = (byte)value; }
        }

        public Version WindowsPatchXmlVersion
        {
            get { return new Version(_accessor.XmlVersion); }
        }

        /// <summary>
        /// The accessor's array is handed back as is; this method makes no copy of it.
        /// </summary>
        public byte[] GetDeploymentValidationKey()
        {
            return _accessor.DeploymentValidationKey;
        }

        public byte[] GetLicenseThumbprint()
        {
            return _accessor.LicenseThumbprint;
        }

        public void SetDeploymentValidationKey(byte[] key)
        {
            _accessor.DeploymentValidationKey = key;
        }

        public void SetLicenseThumbprint(byte[] thumbprint)
        {
            _accessor.LicenseThumbprint = thumbprint;
        }

        /// <summary>
        /// A null accessor yields null, so a lookup that found no row reaches the caller as null.
        /// </summary>
        internal static ConsoleConfiguration Bind(ConsoleConfigurationAccessor accessor)
        {
            return accessor == null ? null : new ConsoleConfiguration(accessor);
        }

        /// <summary>
        /// Each element is wrapped as it comes, with no null check, and an empty sequence gives an
        /// empty array.
        /// </summary>
        internal static ConsoleConfiguration[] Bind(IEnumerable<ConsoleConfigurationAccessor> accessors)
        {
            return accessors.Select(acc => new ConsoleConfiguration(acc)).ToArray();
        }
    }
}
