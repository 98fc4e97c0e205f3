/*
 * Bundles a cancellation token, a power option and a MaintenanceModeResult, all fixed at
 * construction, so they can be passed as one argument. The result is held by reference, so
 * statuses or machines added to it through this object show up in the caller's instance.
 */
using System.Threading;

namespace MELRERO.Virtual.Vim
{
    internal sealed class MonitorArgs
    {
        private readonly MaintenanceModeResult _maintenanceModeResult;
        private readonly VmPowerOption _powerOption;
        private readonly CancellationToken _token;

        internal MonitorArgs(CancellationToken token, VmPowerOption powerOption, MaintenanceModeResult maintenanceModeResult)
        {
            _token = token;
            _powerOption = powerOption;
            _maintenanceModeResult = maintenanceModeResult;
        }

        internal CancellationToken Token
        {
            get { return _token; }
        }

        internal VmPowerOption PowerOption
        {
            get { return _powerOption; }
        }

        internal MaintenanceModeResult MaintenanceModeResult
        {
            get { return _maintenanceModeResult; }
        }
    }
}
