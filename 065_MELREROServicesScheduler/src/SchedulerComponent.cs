/*
 * On start, stops tasks already running in a fixed list of Task Scheduler folders, registers
 * TaskHandler as a multiple-use local COM server so the scheduler can create it, opens a WCF host
 * for SchedulerService, and initializes schedule maintenance. Shutdown works in the opposite
 * order. Maintenance stops first and the service host closes next. Then, only if COM registration
 * succeeded, new task starts are blocked, running tasks are stopped and awaited, and the
 * registration is revoked. Start and shutdown share the registration cookie, the
 * RegistrationServices instance and the service host, and Dispose releases only the host.
 */
using System;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.TaskScheduler;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Host;
using MELRERO.ServiceModel;

namespace MELRERO.Services.Scheduler
{
	public sealed class SchedulerComponent : IHostedComponent, IDisposable
	{
		public void Dispose()
		{
			// Dispose drops the host without the graceful close that ShutdownAsync does. After a
			// completed shutdown the field is already null, so nothing happens here.
			if (_serviceHost is not null)
			{
				((IDisposable)_serviceHost).Dispose();
				_serviceHost = null;
			}
		}

		public async Task ShutdownAsync(TimeSpan timeout)
		{
#pragma warning disable CA1515 // Consider making public types internal
			ScheduleMaintenance.Shutdown();
#pragma warning restore CA1515 // Consider making public types internal

			if (_serviceHost is not null)
			{
				await _serviceHost.CloseAsync(timeout).ConfigureAwait(false);
				_serviceHost = null;
			}

			// A zero cookie means COM registration never took place, as on the
			// NotImplementedException path in StartAsync, so task shutdown and unregistering are
			// skipped.
			if (_regCookie != 0)
			{
				// Setting the flag before stopping makes any later TaskHandler.Start throw, so no
				// new run begins while existing ones are stopped and awaited.
				TaskHandler.MarkForShutdown();

				StopRunningTasks();

				// A false result is only logged. The COM registration is still revoked even when
				// tasks remain.
				if (!TaskHandler.WaitForRunningTasks(timeout))
				{
					Trace.Out().Warning("Some tasks are still running after waiting for '{0}' to complete.", timeout);
				}

				_regServices!.UnregisterTypeForComClients(_regCookie);
				_regCookie = 0;
				_regServices = null;
			}
		}

		public async Task<ComponentState> StartAsync(IHost host, CancellationToken cancellationToken)
		{
			Argument.NotNull(host, nameof(host));

			// Tasks already running in the listed folders are stopped before this process
			// registers itself as their handler.
			StopRunningTasks();

			_regServices = new RegistrationServices();
			try
			{
				_regCookie = _regServices.RegisterTypeForComClients(typeof(TaskHandler), RegistrationClassContext.LocalServer, RegistrationConnectionType.MultipleUse);
			}
			catch (NotImplementedException)
			{
				// Mono has no COM class registration: the task scheduler finds TaskHandler by its class id.
				Trace.Out().Information("TaskHandler is not registered for COM clients on this runtime.");
			}

			_serviceHost = new System.ServiceModel.ServiceHost(new SchedulerService(), STEnvironment.SchedulerServiceUri);
			await _serviceHost.OpenAsync().ConfigureAwait(false);

#pragma warning disable CA1515 // Consider making public types internal
			ScheduleMaintenance.Initialize();
#pragma warning restore CA1515 // Consider making public types internal

			return ComponentState.Running;
		}

		/// <summary>
		/// Non-critical failures are logged with the task path and swallowed, so one task that
		/// refuses to stop does not end the walk over the others.
		/// </summary>
		private static void SafeStopTask(RegisteredTask task)
		{
			try
			{
				task.Stop();
			}
			catch (Exception x) when (!x.IsCritical())
			{
				Trace.Out().Warning("Failed to stop the task '{0}': {1}", task.Path, x.Message);
			}
		}

		/// <summary>
		/// Opens each listed folder, creating it if it does not exist, and asks each task that
		/// GetTasks(true) returns to stop.
		/// </summary>
		private static void StopRunningTasks()
		{
			var folders = new[] {
			@"\Quamenia\Security Controls\Distribution Servers",
			@"\Quamenia\Security Controls\Downloads",
			@"\Quamenia\Security Controls\Infrastructure",
			@"\Quamenia\Security Controls\Maintenance",
			@"\Quamenia\Security Controls\Reports",
			@"\Quamenia\Security Controls\Scans",
			@"\Quamenia\Security Controls\Virtual Deployments",
			};

			using (var service = new TaskService())
			{
				foreach (string folderPath in folders)
				{
					using (var folder = service.GetOrCreateFolder(folderPath))
					using (RegisteredTaskCollection taskCollection = folder.GetTasks(true))
					{
						foreach (RegisteredTask task in taskCollection)
						{
							SafeStopTask(task);
						}
					}
				}
			}
		}

		/// <summary>
		/// Cookie returned by RegisterTypeForComClients. Zero means nothing is registered.
		/// </summary>
		private int _regCookie;
		private RegistrationServices? _regServices;
		private System.ServiceModel.ServiceHost? _serviceHost;
	}
}
