/*
 * Describes a PowerShell module by name, version, size, download URL and update time, keeping
 * every value in an accessor row that persistence code reads through the internal Accessor
 * property. The public constructor validates its arguments and converts them into the row's
 * fields, while Bind wraps rows already loaded from the database. Version and DownloadUrl are
 * stored as text and parsed again on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Protect.PowerShell.DbAccess;

namespace MELRERO.Data.Protect.PowerShell
{
    public sealed class PowerShellModule
    {
        private readonly PowerShellModuleAccessor _accessor;

        /// <summary>
        /// Used only by Bind, so rows loaded from storage skip the checks the public constructor
        /// applies.
        /// </summary>
        private PowerShellModule(PowerShellModuleAccessor accessor)
        {
            _accessor = accessor;
        }

        public PowerShellModule(string name, Version version, long size, Uri downloadUrl, DateTime updated)
        {
            Argument.NotNullOrEmpty(name, nameof(name));
            Argument.NotNull(version, nameof(version));
            Argument.NotNull(downloadUrl, nameof(downloadUrl));

            _accessor = new PowerShellModuleAccessor();
            _accessor.Name        = name;
            // Stored as text: new Version(1, 2) becomes "1.2", which the Version getter parses
            // back into a new Version object on every read.
            _accessor.Version     = version.ToString();
            _accessor.Size        = size;
            // OriginalString keeps the URL exactly as it was supplied rather than in normalized
            // form.
            _accessor.DownloadUrl = downloadUrl.OriginalString;
            _accessor.Updated     = updated;
        }

        internal PowerShellModuleAccessor Accessor
        {
            get { return _accessor; }
        }

        public Uri DownloadUrl
        {
            // Each read returns a new Uri parsed from the stored text.
            get { return new Uri(_accessor.DownloadUrl); }
            set
            {
                Argument.NotNull(value, nameof(value));
                _accessor.DownloadUrl = value.OriginalString;
            }
        }

        public int Id
        {
            get { return _accessor.Id; }
        }

        public string Name
        {
            get { return _accessor.Name; }
        }

        public long Size
        {
            get { return _accessor.Size; }
            set { _accessor.Size = value; }
        }

        public DateTime Updated
        {
            get { return _accessor.Updated; }
            set { _accessor.Updated = value; }
        }

        public Version Version
        {
            get { return new Version(_accessor.Version); }
        }

        internal static PowerShellModule Bind(PowerShellModuleAccessor accessor)
        {
            // A missing row maps to null rather than throwing, and the array overload keeps such
            // nulls as entries.
            if (accessor != null)
            {
                return new PowerShellModule(accessor);
            }

            return null;
        }

        internal static PowerShellModule[] Bind(IEnumerable<PowerShellModuleAccessor> accessors)
        {
            return accessors.Select(Bind).ToArray();
        }
    }
}
