/*
 * A plain settable bag of two flags and two VmPowerOption values, with no checks or defaults
 * beyond the type defaults.
 */
using MELRERO.Core;
using VMware.Vim;

namespace MELRERO.Virtual.Vim
{
    public sealed class MaintenanceModeOptions
    {
        public bool UseDrs { get; set; }

        public bool MigrateAll { get; set; }

        public VmPowerOption DrsFaultPowerAction { get; set; }

        public VmPowerOption NonMigratePowerAction { get; set; }
    }
}
