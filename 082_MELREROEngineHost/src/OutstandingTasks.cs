/*
 * Holds the host loop's fire-and-forget command tasks. When asked, it awaits only those already
 * finished, so their exceptions are observed and logged, and it rethrows critical ones and
 * SEHException. The list has no lock of its own, so calls must come from one flow at a time, as
 * the host loop makes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using MELRERO.Core;

namespace MELRERO.EngineHost
{
    internal sealed class OutstandingTasks
    {
        private readonly List<Task> _outstandingTasks = new List<Task>();

        internal void Add(Task outstandingTask)
        {
            _outstandingTasks.Add(outstandingTask);
        }

        internal async Task ObserveCompletedAsync()
        {
            // The snapshot is an array, so removing tasks inside the loop does not change the
            // sequence being enumerated.
            Task[] completedTasks = _outstandingTasks
                .Where(task => task.IsCompleted)
                .ToArray();

            foreach (var completedTask in completedTasks)
            {
                try
                {
                    await completedTask.ConfigureAwait(continueOnCapturedContext: false);
                }
                catch (Exception error)
                {
                    if (error.IsCritical() || error is SEHException)
                        throw;

                    Trace.Out().Error(error);
                }
                finally
                {
                    _outstandingTasks.Remove(completedTask);
                }
            }
        }
    }
}
