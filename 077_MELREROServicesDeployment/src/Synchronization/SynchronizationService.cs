/*
 * Exposes synchronization and download scheduling as a WCF service, forwarding each call to the
 * static SynchronizationComponent. Every method does its work synchronously and returns an already
 * completed task, so a failure is thrown from the method itself rather than carried by the
 * returned task. Errors, including failed argument checks, are traced and rethrown with their
 * original stack.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Services.Interfaces.Console.Deployment.Synchronization;
using MELRERO.Services.Interfaces.Console.Scheduler;


namespace MELRERO.Services.Deployment.Synchronization
{
    /// <summary>
    /// Multiple concurrency allows calls to overlap on one instance; the class holds no fields, so
    /// overlapping calls touch no state of its own.
    /// </summary>
    [ServiceBehavior(Namespace = "http://schemas.calvavex.com/Services/Protect/Deployment/Synchronization", ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class SynchronizationService : ISynchronization
    {
        public Task DownloadSynchronizeNowAsync(IEnumerable<ScheduledTaskDto> synchronizeNowOptions)
        {
            try
            {
                // The check sits inside the try, so a rejected argument is traced before it
                // propagates.
                Argument.NotNullOrEmpty(synchronizeNowOptions, "synchronizeNowOptions");

                // Completes before the method returns, so the task handed back is already
                // finished.
                SynchronizationComponent.DownloadSynchronizeNow(synchronizeNowOptions);

                return Task.CompletedTask;
            }
            catch (System.Exception ex)
            {
                Trace.Out().Error(ex);
                // A bare throw rethrows without resetting the stack trace.
                throw;
            }
        }

        public Task<ScheduledTaskDto[]> FindDownloadConfigurationAsync()
        {
            try
            {
                // Task.FromResult wraps a result computed synchronously on the calling thread.
                return Task.FromResult(SynchronizationComponent.FindDownloadConfiguration());
            }
            catch (System.Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        public Task<ScheduledTaskDto[]> FindSynchronizationConfigurationAsync()
        {
            try
            {
                return Task.FromResult(SynchronizationComponent.FindSynchronizationConfiguration());
            }
            catch (System.Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        public Task RemoveTasksAsync(IEnumerable<string> taskIds)
        {
            try
            {
                Argument.NotNullOrEmpty(taskIds, "taskIds");

                // The component receives the task ids only after they pass the same check used by
                // the other methods.
                SynchronizationComponent.RemoveTasks(taskIds);

                return Task.CompletedTask;
            }
            catch (System.Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        public Task SetDownloadConfigurationAsync(IEnumerable<ScheduledTaskDto> scheduledTasks)
        {
            try
            {
                Argument.NotNullOrEmpty(scheduledTasks, "scheduledTasks");

                SynchronizationComponent.SetDownloadConfiguration(scheduledTasks);

                return Task.CompletedTask;
            }
            catch (System.Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        public Task SetSynchronizationConfigurationAsync(IEnumerable<ScheduledTaskDto> scheduledTasks)
        {
            try
            {
                Argument.NotNullOrEmpty(scheduledTasks, "scheduledTasks");

                SynchronizationComponent.SetSynchronizationConfiguration(scheduledTasks);

                return Task.CompletedTask;
            }
            catch (System.Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        public Task UpdateTasksAsync(IEnumerable<ScheduledTaskDto> scheduledTasks)
        {
            try
            {
                Argument.NotNullOrEmpty(scheduledTasks, "scheduledTasks");

                SynchronizationComponent.UpdateTasks(scheduledTasks);
                // The update finishes before this already completed task is returned, so awaiting
                // it adds no wait.
                return Task.CompletedTask;
            }
            catch (System.Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }
    }
}
