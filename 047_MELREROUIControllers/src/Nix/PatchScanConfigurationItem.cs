/*
 * Wraps a PatchScanConfiguration for user-entity lists and passes most properties straight through
 * to it, but keeps its own Name. The name is converted with ToScanTemplateName using the
 * configuration's Uid, both at construction and on every set. The stored Name can therefore differ
 * from the wrapped configuration's Name, and setting it leaves the wrapped object unchanged.
 */
#nullable enable

using System;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Nix;

namespace MELRERO.UI.Controllers.Nix
{
    /// <summary>A patch scan configuration item.</summary>
    public sealed class PatchScanConfigurationItem : UniqueObject, IUserEntity
    {
        private readonly PatchScanConfiguration _scanConfiguration;
        private string _name;

        public PatchScanConfigurationItem(PatchScanConfiguration scanConfiguration)
        {
            Argument.NotNull(scanConfiguration, "scanConfiguration");
            _scanConfiguration = scanConfiguration;
            // The field must already be assigned here, because SetNameInternal reads
            // _scanConfiguration.Uid.
            SetNameInternal(_scanConfiguration.Name);
        }

        public string Description => _scanConfiguration.Description;

        public int Id => _scanConfiguration.Id;

        public bool IsSystem => _scanConfiguration.IsSystem;

        public string Path => _scanConfiguration.Path;

        public PatchScanConfiguration Summary => _scanConfiguration;

        public Guid Uid => _scanConfiguration.Uid;

        public string Name
        {
            get => _name;
            set => SetNameInternal(value);
        }

        public string Creator => _scanConfiguration.Creator;

        private void SetNameInternal(string value) => _name = value.ToScanTemplateName(_scanConfiguration.Uid);
    }
}
