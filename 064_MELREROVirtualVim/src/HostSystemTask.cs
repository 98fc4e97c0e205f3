/*
 * Polls a host's virtual machines until none of them reports an active task, or until a time
 * budget runs out. WaitForActiveTasksAsync splits the budget into ten equal delays. It calls
 * CheckForActiveTask before each delay and once more after the last, so a host is checked at most
 * eleven times. CheckForActiveTask returns the first machine found with an active task, and that
 * machine's name goes into the ActiveTasks status message.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using MELRERO.Virtual.Vim.Properties;
using VMware.Vim;

namespace MELRERO.Virtual.Vim
{
    internal static class HostSystemTask
    {
        private const int WaitSlice = 10;

        // NB: This method will not return Cancelled as result status
        internal static async Task<ResultStatus> WaitForActiveTasksAsync(HostSystem hostSystem, int waitInMilliseconds)
        {
            // Integer division: 5000 ms gives ten 500 ms delays, and any budget under 10 ms gives
            // zero-length delays, so the checks then run back to back.
            int waitTime = waitInMilliseconds / WaitSlice;
            for (int ii = 0; ii < WaitSlice; ii++)
            {
                VirtualMachine vm = CheckForActiveTask(hostSystem);
                if (vm == null)
                {
                    return new ResultStatus(ResultStatusCode.Success);
                }

                await System.Threading.Tasks.Task.Delay(waitTime).ConfigureAwait(continueOnCapturedContext: false);
            }

            VirtualMachine virtualMachine = CheckForActiveTask(hostSystem);
            if (virtualMachine == null)
            {
                return new ResultStatus(ResultStatusCode.Success);
            }

            return new ResultStatus(
                ResultStatusCode.ActiveTasks,
                string.Format(CultureInfo.InvariantCulture, Resources.ErrorActiveTasksRunning_1, virtualMachine.Name));
        }

        private static VirtualMachine CheckForActiveTask(HostSystem hostSystem)
        {
            // The host is flushed before every scan, and the scan stops at the first machine that
            // has any active task.
            hostSystem.Flush();
            foreach (VirtualMachine vm in hostSystem.FindVirtualMachines())
            {
                var tasks = vm.GetActiveTasks();
                if (tasks.Any())
                {
                    Trace.Out().Verbose("Active task: '{0}', VM: '{1}'.", tasks.First().Info.Name, vm.Name);
                    return vm;
                }
            }

            return null;
        }
    }
}
