using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Results;

namespace MELRERO.Data.Protect.PowerStatus
{
    /// <summary>
    /// Creates an DetectedMachinePowerStatus scan result batch
    /// </summary>
    public sealed class MachinePowerStatusResultBatch : ScanResultBatch
    {
        /// <summary>
        /// Adds detected power status for an individual machine.
        /// </summary>
        /// <param name="powerStatus">The power status.</param>
        /// <param name="scanMachine">The scan machine.</param>
        /// <exception cref="InvalidOperationException">scanMachine not in batch</exception>
        public void AddDetectedPowerStatus(PowerState powerStatus, ScanMachine scanMachine)
        {
            // Null is rejected before the membership check so the message always has a machine
            // name.
            Argument.NotNull(scanMachine, "scanMachine");
            
            // Only machines already added to this batch can take a power state; other machines
            // throw instead of being dropped silently.
            if (!ContainsScanMachine(scanMachine))
            {
                throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, Data.Protect.Properties.Resources.ScanMachineNotInResultBatch_1, scanMachine.Name));
            }
            // The state is kept on the scan machine itself, so it is saved with the machine rows
            // of the batch and not as separate results.
            scanMachine.PowerStatus = powerStatus;
        }

        /// <summary>
        /// Filters results from a results collection.
        /// </summary>
        /// <param name="unwantedScanMachines">The unwanted scan machines.</param>
        protected override void FilterResults(IReadOnlyCollection<ScanMachine> unwantedScanMachines)
        {
        }

        /// <summary>
        /// Saves the leaf entity results asynchronously.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns></returns>
        protected override Task SaveLeafEntityResultsAsync(Connection connection, CancellationToken cancellationToken)
        {
            // This batch has no leaf entity rows to write.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Saves the results asynchronously.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns></returns>
        protected override Task SaveResultsAsync(Connection connection, CancellationToken cancellationToken)
        {
            // This batch has no result rows of its own to write, since the power state is held on
            // each scan machine.
            return Task.CompletedTask;
        }
    }
}
