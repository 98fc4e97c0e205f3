/*
 * Hosts a named-pipe service for SynchronizationService and stores download and synchronization
 * schedules as scheduled tasks, then reads them back. Writing goes through SetConfiguration, which
 * clears one of two task folders and rebuilds a task for each ScheduledTaskDto. In that rebuild,
 * SetTaskDefinition picks the action and name, SetTrigger builds the triggers, and
 * ToProtectSchedule serializes the full schedule into the task's Data text. Reading reverses this:
 * FindDownloadConfiguration and FindSynchronizationConfiguration turn each task with a future run
 * into a DTO through SetScheduledTask, which prefers the serialized schedule over the triggers.
 * UpdateTasks, RemoveTasks and DownloadSynchronizeNow act on single tasks, addressed by the task
 * path that SetScheduledTask stores as the DTO Id.
 */
using MELRERO.BusinessObjects.TaskScheduler;
using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.Deployment.Protect;
using MELRERO.Host;
using MELRERO.ServiceModel;
using MELRERO.Services.Interfaces.Console.Scheduler;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Services.Deployment.Synchronization
{
	public sealed class SynchronizationComponent : IHostedComponent, IDisposable
	{
		/// <summary>
		/// Null until StartAsync opens it and again after Dispose or ShutdownAsync; both of those
		/// check it to know whether there is anything to release.
		/// </summary>
		private System.ServiceModel.ServiceHost _serviceHost;

		/// <summary>
		/// For tracking Data Core file download operations
		/// </summary>
		internal static readonly RunningOperations CoreFileOperations = new RunningOperations();

		/// <summary>
		/// For tracking Data Patch file download operations
		/// </summary>
		internal static readonly RunningOperations PatchFileOperations = new RunningOperations();

		/// <summary>
		/// Disposes the host without a timed close; ShutdownAsync is the path that closes it within
		/// a timeout. Clearing the field turns a second call, or a later ShutdownAsync, into a
		/// no-op.
		/// </summary>
		public void Dispose()
		{
			if (_serviceHost != null)
			{
				((IDisposable)_serviceHost).Dispose();
				_serviceHost = null;
			}
		}

		public async Task ShutdownAsync(TimeSpan timeout)
		{
			if (_serviceHost != null)
			{
				// The field is cleared only after the close completes, so if CloseAsync throws,
				// the host stays set and Dispose can still release it.
				await _serviceHost.CloseAsync(timeout).ConfigureAwait(false);
				_serviceHost = null;
			}
		}

		/// <summary>
		/// host is only checked for null and is not used otherwise. Each call builds a new host at
		/// a fixed local named-pipe address serving SynchronizationService; calling again without a
		/// shutdown overwrites the field, so the earlier host is no longer referenced here.
		/// </summary>
		public async Task<ComponentState> StartAsync(IHost host, CancellationToken cancellationToken)
		{
			Argument.NotNull(host, "host");
			Uri uri = new Uri("net.pipe://localhost/ST/Console/Deployment/Synchronization/");
			_serviceHost = new System.ServiceModel.ServiceHost(typeof(SynchronizationService), uri);
			await _serviceHost.OpenAsync().ConfigureAwait(false);
			return ComponentState.Running;
		}

		/// <summary>
		/// Each entry is looked up by its Id, the full task path from SetScheduledTask, starting at
		/// the folder fetched with a null path. A missing task is logged and skipped, so the rest
		/// still run. Only the handle returned by Run is disposed; nothing here waits for a run to
		/// finish.
		/// </summary>
		internal static void DownloadSynchronizeNow(IEnumerable<ScheduledTaskDto> synchronizeNowOptions)
		{
			using (TaskService service = new TaskService())
			using (TaskFolder folder = service.GetFolder(null))
			{
				foreach (ScheduledTaskDto scheduledTask in synchronizeNowOptions)
				{
					using (RegisteredTask task = folder.GetTask(scheduledTask.Id))
					{
						if (task == null)
						{
							Trace.Out()
								.Warning(
									"Task '{0}' does not exist and will not be run.",
									scheduledTask.Id);
							continue;
						}
						using (task.Run()) { }
					}
				}
			}
		}

		/// <summary>
		/// Uses the same GetOrCreateFolder path as SetConfiguration with isSync false, so it reads
		/// exactly the tasks that SetDownloadConfiguration wrote.
		/// </summary>
		internal static ScheduledTaskDto[] FindDownloadConfiguration()
		{
			List<ScheduledTaskDto> scheduledTasks;
			using (TaskService service = new TaskService())
			using (TaskFolder folder = service.GetOrCreateFolder("\\Quamenia\\Security Controls\\Downloads"))
			using (RegisteredTaskCollection tasks = folder.GetTasks(true))
			{
				DateTime now = DateTime.Now;
				scheduledTasks = new List<ScheduledTaskDto>(tasks.Count);
				foreach (RegisteredTask task in tasks)
				{
					// A task whose next run time is now or already past is left out; a task with
					// no next run time at all is still returned.
					if (task.NextRunTime.HasValue)
					{
						if (task.NextRunTime.Value <= now) continue;
					}

					ScheduledTaskDto scheduledTask = new ScheduledTaskDto();
					// The task name must be exactly a ScheduledOperationDto member name, as
					// SetTaskDefinition writes for CoreDataDownload. Any other name makes
					// Enum.Parse throw ArgumentException, which ends the whole read.
					scheduledTask.ScheduledOperation = (ScheduledOperationDto)Enum.Parse(typeof(ScheduledOperationDto), task.Name);

					// A non-empty Data string is the schedule that ToProtectSchedule serialized at
					// registration. When Data is empty, SetScheduledTask falls back to decoding
					// the first trigger instead.
					ProtectSchedule schedule = string.IsNullOrEmpty(task.Definition.Data) ? null : new ProtectSchedule(task.Definition.Data);
					SetScheduledTask(task, schedule, scheduledTask);

					scheduledTasks.Add(scheduledTask);
				}
			}
			return scheduledTasks.ToArray();
		}

		internal static ScheduledTaskDto[] FindSynchronizationConfiguration()
		{
			List<ScheduledTaskDto> scheduledTasks;
			using (TaskService service = new TaskService())
			using (TaskFolder folder = service.GetOrCreateFolder("\\Quamenia\\Security Controls\\Distribution Servers"))
			using (RegisteredTaskCollection tasks = folder.GetTasks(true))
			{
				DateTime now = DateTime.Now;
				scheduledTasks = new List<ScheduledTaskDto>(tasks.Count);
				foreach (RegisteredTask task in tasks)
				{
					if (task.NextRunTime.HasValue)
					{
						if (task.NextRunTime.Value <= now) continue;
					}

					ScheduledTaskDto scheduledTask = new ScheduledTaskDto();
					// Names in this folder follow the operation_entity form built by
					// SetTaskDefinition. For example, 'PatchSynchronization_42' gives operation
					// PatchSynchronization and EntityId '42'. A name with no underscore makes
					// nameParts[1] throw IndexOutOfRangeException.
					string[] nameParts = task.Name.Split(new char[] { '_' });
					scheduledTask.ScheduledOperation = (ScheduledOperationDto)Enum.Parse(typeof(ScheduledOperationDto), nameParts[0]);
					scheduledTask.EntityId = nameParts[1];
					MELRERO.BusinessObjects.TaskScheduler.Action action = task.Definition.Actions.First();
					ComHandlerAction comHandlerAction = action as ComHandlerAction;
					// A COM handler action yields the first of its extracted command arguments.
					// Any other first action is cast to ExecAction, and that cast throws
					// InvalidCastException if it is not one. First throws if the task has no
					// actions.
					scheduledTask.Arguments = (comHandlerAction != null) ? ProtectTaskScheduler.ExtractComHandlerCommandArguments(comHandlerAction)[0] : ((ExecAction)action).Arguments;

					ProtectSchedule schedule = string.IsNullOrEmpty(task.Definition.Data) ? null : new ProtectSchedule(task.Definition.Data);
					SetScheduledTask(task, schedule, scheduledTask);

					scheduledTasks.Add(scheduledTask);
				}
			}
			return scheduledTasks.ToArray();
		}

		/// <summary>
		/// Ids are full task paths, so deletion starts from the folder fetched with a null path. An
		/// IOException for one task is logged and the loop moves on; any other exception stops the
		/// remaining deletions.
		/// </summary>
		internal static void RemoveTasks(IEnumerable<string> taskIds)
		{
			using (TaskService service = new TaskService())
			using (TaskFolder folder = service.GetFolder(null))
			{
				foreach (string taskName in taskIds)
				{
					try
					{
						folder.DeleteTask(taskName);
					}
					catch (IOException exception)
					{
						Trace.Out()
								.Warning(
									"Failed to delete the task '{0}': {1}",
									taskName,
									exception);
					}
				}
			}
		}

		/// <summary>
		/// Replaces every task in the download folder with tasks built from the given DTOs.
		/// </summary>
		internal static void SetDownloadConfiguration(IEnumerable<ScheduledTaskDto> scheduledTasks)
		{
			SetConfiguration(scheduledTasks, false);
		}

		/// <summary>
		/// Replaces every task in the distribution-server folder with tasks built from the given
		/// DTOs, each named with its EntityId.
		/// </summary>
		internal static void SetSynchronizationConfiguration(IEnumerable<ScheduledTaskDto> scheduledTasks)
		{
			SetConfiguration(scheduledTasks, true);
		}

		/// <summary>
		/// Rewrites only the triggers and the serialized schedule of existing tasks found by Id.
		/// The action, principal and other settings keep their registered values, and
		/// re-registering at task.Path overwrites the stored task in place.
		/// </summary>
		internal static void UpdateTasks(IEnumerable<ScheduledTaskDto> scheduledTasks)
		{
			using (TaskService service = new TaskService())
			using (TaskFolder folder = service.GetFolder(null))
			{
				foreach (ScheduledTaskDto scheduledTask in scheduledTasks)
				{
					using (RegisteredTask task = folder.GetTask(scheduledTask.Id))
					{
						if (task == null)
						{
							Trace.Out()
								.Warning(
									"Task '{0}' does not exist and will not be updated.",
									scheduledTask.Id);
							continue;
						}
						// remove all triggers as we are going to re-add them
						task.Definition.Triggers.Clear();

						// this setting is permitted and could cause an expired trigger error to be thrown if it exists
						// as we remove all triggers, lets just reset this to no value.
						task.Definition.Settings.DeleteExpiredTaskAfter = null;
						SetTrigger(task.Definition, scheduledTask);

						// update the data file for the full schedule information
						task.Definition.Data = ToProtectSchedule(scheduledTask).Serialize();

						using (folder.RegisterTaskDefinition(task.Path, task.Definition)) { }
					}
				}
			}
		}

		/// <summary>
		/// Returns the date of a given weekday in a given week of the month. dayOfWeek is numbered
		/// like DayOfWeek (Sunday 0) and weekOfMonth is zero-based. When the wanted weekday comes
		/// before the month's first weekday, its first occurrence falls in the next calendar week,
		/// so one extra week is added. Example: the 1st is a Wednesday (3), weekOfMonth is 1 and
		/// the day is Monday (1). The difference is -2, so addWeek is 2 and the result is the 1st
		/// plus 12 days: the 13th, the second Monday.
		/// </summary>
		private static DateTime CalculateMonthlyDayOfWeek(DateTime firstOfMonth, int weekOfMonth, int dayOfWeek)
		{
			// determine if we count the first occurrence through or we are doing first plus
			int addWeek = (dayOfWeek - (int)firstOfMonth.DayOfWeek) >= 0 ? weekOfMonth : weekOfMonth + 1;

			// get the nth day of week of month
			DateTime result = firstOfMonth.AddDays(dayOfWeek - (int)firstOfMonth.DayOfWeek + addWeek * 7);

			// if we are trying to do the last then we need to check for moving into the next month if we pass the last day of month
			// if that has happened we just need to move the date back one week
			if (weekOfMonth == 4 && firstOfMonth.Month != result.Month)
			{
				// Example: in a 30-day month starting on Wednesday, weekOfMonth 4 with Friday (5)
				// adds 2 + 28 days and lands on the 31st. That date is the next month's 1st, so
				// stepping back a week gives the 24th, the last Friday.
				result = result.AddDays(-7);
			}

			return result;
		}

		/// <summary>
		/// Creates numberOfTriggers one-shot time triggers, one per month starting with the current
		/// month. Each fires at the computed weekday plus timeOfDay plus plusX. Occurrences before
		/// now are skipped without being counted, so every trigger added lies in the future. Base-2
		/// Math.Log turns a single-flag value into its bit index, so 8 becomes 3; a value with
		/// several flags truncates to the index of its highest bit.
		/// </summary>
		private static void CreateMonthlyDayOfWeekPlusXTriggers(TaskDefinition taskDefinition, WeeksOfMonth weeksOfMonth, DaysOfWeek daysOfWeek, TimeSpan timeOfDay, TimeSpan plusX, int numberOfTriggers)
		{
			DateTime today = DateTime.Today;
			DateTime thisMonth = new DateTime(today.Year, today.Month, 1);

			int triggerCount = 0;
			while (triggerCount < numberOfTriggers)
			{
				// calculate the actual date
				DateTime specificOptionDay = CalculateMonthlyDayOfWeek(thisMonth, (int)Math.Log((double)weeksOfMonth, 2.0), (int)Math.Log((double)daysOfWeek, 2.0));

				// add time and plus x
				specificOptionDay += timeOfDay + plusX;

				// lets only add triggers that go out from here and not back in the past
				if (specificOptionDay >= DateTime.Now)
				{
					using (TimeTrigger timeTrigger = taskDefinition.Triggers.Create<TimeTrigger>())
					{
						timeTrigger.StartBoundary = specificOptionDay;
						ProtectTaskScheduler.ApplyWindows2012Fix(timeTrigger);
					}
					++triggerCount;
				}

				// move one month fwd and calculate the next
				thisMonth = thisMonth.AddMonths(1);
			}
		}


		/// <summary>
		/// Replaces the whole contents of one folder. Every existing task is deleted before any new
		/// one is registered, so DTOs absent from the input lose their tasks, and a failure partway
		/// leaves only the tasks registered so far.
		/// </summary>
		private static void SetConfiguration(IEnumerable<ScheduledTaskDto> scheduledTasks, bool isSync)
		{
			using (TaskService service = new TaskService())
			using (TaskFolder folder = service.GetOrCreateFolder(isSync ? "\\Quamenia\\Security Controls\\Distribution Servers" : "\\Quamenia\\Security Controls\\Downloads"))
			{
				using (RegisteredTaskCollection tasks = folder.GetTasks(true))
				{
					foreach (RegisteredTask task in tasks)
					{
						// remove existing tasks
						folder.DeleteTask(task.Name);
					}
				}

				foreach (ScheduledTaskDto scheduledTask in scheduledTasks)
				{
					using (TaskDefinition taskDefinition = service.NewTask())
					{
						string taskName;
						// An unknown operation or interval type is logged and that DTO is skipped;
						// the remaining DTOs are still registered.
						if (!SetTaskDefinition(scheduledTask, taskDefinition, out taskName))
						{
							Trace.Out().Warning(
									"Cannot create task definition for '{0}'.",
									scheduledTask.Description);
							continue;
						}
						// Stores the full schedule so the Find methods can rebuild the DTO without
						// decoding triggers. This matters for MonthlyDayOfWeekPlusX, whose plain
						// time triggers carry neither the weeks, the days nor the extra offset.
						taskDefinition.Data = ToProtectSchedule(scheduledTask).Serialize();

						// Interactive processes register with the interactive token and all others
						// as a service account. The user is the current process user's SID
						// translated to an account name.
						taskDefinition.Principal.LogOnType = Environment.UserInteractive ? TaskLogOnType.TASK_LOGON_INTERACTIVE_TOKEN : TaskLogOnType.TASK_LOGON_SERVICE_ACCOUNT;
						taskDefinition.Principal.UserId = EnvironmentExtensions.GetUserSid().Translate(typeof(System.Security.Principal.NTAccount)).Value;

						ProtectTaskScheduler.SetRegistrationInfo(taskDefinition.RegistrationInfo, scheduledTask.Author);
						taskDefinition.RegistrationInfo.Description = scheduledTask.Description;
						taskDefinition.Settings.DisallowStartIfOnBatteries = false;
						taskDefinition.Settings.Enabled = scheduledTask.Enabled;
						using (folder.RegisterTaskDefinition(taskName, taskDefinition)) { }
					}
				}
			}
		}

		/// <summary>
		/// Common fields come straight from the registered task. When a serialized schedule exists,
		/// it is used as the source and the method returns early. For NoEnd and Once schedules the
		/// full StartBoundary becomes the DTO start; for the rest only its time of day is kept.
		/// IntervalType is a numeric cast from TriggerType, so the two enums must keep matching
		/// values.
		/// </summary>
		private static void SetScheduledTask(RegisteredTask registeredTask, ProtectSchedule schedule, ScheduledTaskDto scheduledTask)
		{
			scheduledTask.Id = registeredTask.Path;
			scheduledTask.Author = registeredTask.Definition.RegistrationInfo.Author;
			scheduledTask.Description = registeredTask.Definition.RegistrationInfo.Description;
			scheduledTask.Enabled = registeredTask.Definition.Settings.Enabled;
			scheduledTask.LastRuntime = registeredTask.LastRunTime;
			scheduledTask.NextRuntime = registeredTask.NextRunTime;

			if (schedule != null)
			{
				scheduledTask.DaysOfMonth = (int)schedule.DaysOfMonth;
				scheduledTask.DaysOfWeek = (DaysOfWeekDto)schedule.DaysOfWeek;
				if (schedule.Interval != TimeSpan.Zero)
				{
					scheduledTask.Interval = schedule.Interval;
				}
				if (schedule.StartBoundary != DateTime.MinValue)
				{
					if (schedule.TriggerType == TriggerType.NoEnd || schedule.TriggerType == TriggerType.Once)
					{
						scheduledTask.StartBoundary = schedule.StartBoundary;
					}
					else
					{
						scheduledTask.TimeOfDay = schedule.StartBoundary.TimeOfDay;
					}
				}
				scheduledTask.IntervalType = (IntervalTypeDto)schedule.TriggerType;
				scheduledTask.WeeksOfMonth = (WeeksOfMonthDto)schedule.WeeksOfMonth;
				return;
			}

			// reverse engineer the trigger and set it as ProtectSchedule would have set it
			Trigger trigger = registeredTask.Definition.Triggers.First();
			// Only the first trigger is examined, and First throws if there is none. Each trigger
			// type maps back to the interval type SetTrigger would have used; a trigger of any
			// other type leaves the interval fields unset.
			if (trigger is TimeTrigger)
			{
				// if it has an interval it is a daily interval
				if (trigger.Repetition.Interval != null)
				{
					// A repeating time trigger is what FromTimeOfDay creates. One without
					// repetition is read as RunOnce, which keeps the full start date and not just
					// the time.
					scheduledTask.Interval = trigger.Repetition.Interval;
					scheduledTask.IntervalType = IntervalTypeDto.FromTimeOfDay;
					scheduledTask.TimeOfDay = trigger.StartBoundary.TimeOfDay;
				}
				else
				{
					scheduledTask.IntervalType = IntervalTypeDto.RunOnce;
					scheduledTask.StartBoundary = trigger.StartBoundary;
				}
			}
			else if (trigger is WeeklyTrigger weeklyTrigger)
			{
				scheduledTask.IntervalType = IntervalTypeDto.DailyOnSpecifiedDays;
				scheduledTask.TimeOfDay = weeklyTrigger.StartBoundary.TimeOfDay;
				scheduledTask.DaysOfWeek = (DaysOfWeekDto)weeklyTrigger.DaysOfWeek;
			}
			else if (trigger is MonthlyTrigger monthlyTrigger)
			{
				scheduledTask.IntervalType = IntervalTypeDto.MonthlyOnSpecificDaysOfMonth;
				scheduledTask.TimeOfDay = monthlyTrigger.StartBoundary.TimeOfDay;
				scheduledTask.DaysOfMonth = (int)monthlyTrigger.DaysOfMonth;
			}
			else if (trigger is MonthlyDaysOfWeekTrigger monthlyDaysOfWeekTrigger)
			{
				scheduledTask.IntervalType = IntervalTypeDto.MonthlyOnRelativeDaysOfMonth;
				scheduledTask.TimeOfDay = monthlyDaysOfWeekTrigger.StartBoundary.TimeOfDay;
				scheduledTask.DaysOfWeek = (DaysOfWeekDto)monthlyDaysOfWeekTrigger.DaysOfWeek;
				scheduledTask.WeeksOfMonth = (WeeksOfMonthDto)monthlyDaysOfWeekTrigger.WeeksOfMonth;
			}
		}

		/// <summary>
		/// Adds the action for the operation and names the task. CoreDataDownload uses the bare
		/// operation name; the two synchronization operations append an underscore and the
		/// EntityId, as in 'CoreDataSynchronization_7'. Both synchronization cases use the same
		/// handler type and differ only in the boolean passed before the entity id. Returns false
		/// with a null name for any other operation, otherwise whatever SetTrigger returns.
		/// </summary>
		private static bool SetTaskDefinition(ScheduledTaskDto scheduledTask, TaskDefinition taskDefinition, out string taskName)
		{
			switch (scheduledTask.ScheduledOperation)
			{
				case ScheduledOperationDto.CoreDataDownload:
					taskName = ScheduledOperationDto.CoreDataDownload.ToString();
					using (ComHandlerAction action = taskDefinition.Actions.Create<ComHandlerAction>())
					{
						ProtectTaskScheduler.SetComHandlerCommand(action, typeof(DataFilesDownload), "RunAsync");
					}
					break;
				case ScheduledOperationDto.CoreDataSynchronization:
					taskName = string.Format(CultureInfo.InvariantCulture, "{0}_{1}", ScheduledOperationDto.CoreDataSynchronization, scheduledTask.EntityId);
					using (ComHandlerAction action = taskDefinition.Actions.Create<ComHandlerAction>())
					{
						ProtectTaskScheduler.SetComHandlerCommand(action, typeof(DataFilesSynchronization), "RunAsync", true, scheduledTask.EntityId);
					}
					break;
				case ScheduledOperationDto.PatchSynchronization:
					taskName = string.Format(CultureInfo.InvariantCulture, "{0}_{1}", ScheduledOperationDto.PatchSynchronization, scheduledTask.EntityId);
					using (ComHandlerAction action = taskDefinition.Actions.Create<ComHandlerAction>())
					{
						ProtectTaskScheduler.SetComHandlerCommand(action, typeof(DataFilesSynchronization), "RunAsync", false, scheduledTask.EntityId);
					}
					break;
				default:
					taskName = null;
					return false;
			}

			return SetTrigger(taskDefinition, scheduledTask);
		}

		/// <summary>
		/// Adds the trigger for the DTO's interval type and reads only the nullable fields that
		/// type needs. Value throws InvalidOperationException if one of those fields is null. Logs
		/// and returns false for an unlisted type.
		/// </summary>
		private static bool SetTrigger(TaskDefinition taskDefinition, ScheduledTaskDto scheduledTask)
		{
			switch (scheduledTask.IntervalType)
			{
				case IntervalTypeDto.RunOnce:
#pragma warning disable CC0022 // Should dispose object
					using (TimeTrigger timeTrigger = taskDefinition.Triggers.Create<TimeTrigger>())
#pragma warning restore CC0022 // Should dispose object
					{
						timeTrigger.StartBoundary = scheduledTask.StartBoundary.Value;
						// The trigger is only valid for the hour after its start.
						timeTrigger.EndBoundary = scheduledTask.StartBoundary.Value.AddHours(1);

						// All tasks are by default deleted after 30 days.  Hard code it to zero so that it doesn't delete them.
						taskDefinition.Settings.DeleteExpiredTaskAfter = TimeSpan.Zero;
						ProtectTaskScheduler.ApplyWindows2012Fix(timeTrigger);
					}
					return true;

				case IntervalTypeDto.Immediate:
#pragma warning disable CC0022 // Should dispose object
					using (RegistrationTrigger registrationTrigger = taskDefinition.Triggers.Create<RegistrationTrigger>())
#pragma warning restore CC0022 // Should dispose object
					{
						// A registration trigger fires when the task is registered. It expires one
						// hour from now.
						registrationTrigger.EndBoundary = DateTime.Now.AddHours(1);

						// All tasks are by default deleted after 30 days.  Hard code it to zero so that it doesn't delete them.
						taskDefinition.Settings.DeleteExpiredTaskAfter = TimeSpan.Zero;
					}
					return true;

				case IntervalTypeDto.FromTimeOfDay:
#pragma warning disable CC0022 // Should dispose object
					using (TimeTrigger timeTrigger = taskDefinition.Triggers.Create<TimeTrigger>())
#pragma warning restore CC0022 // Should dispose object
					{
						timeTrigger.StartBoundary = DateTime.Today + scheduledTask.TimeOfDay.Value;
						// Repeats every Interval from today's start time. For example, a 06:00
						// TimeOfDay with a 4-hour Interval starts at 06:00 and repeats at 10:00,
						// 14:00 and so on.
						timeTrigger.Repetition.Interval = scheduledTask.Interval;
					}
					return true;

				case IntervalTypeDto.DailyOnSpecifiedDays:
#pragma warning disable CC0022 // Should dispose object
					using (WeeklyTrigger weeklyTrigger = taskDefinition.Triggers.Create<WeeklyTrigger>())
#pragma warning restore CC0022 // Should dispose object
					{
						weeklyTrigger.StartBoundary = DateTime.Today + scheduledTask.TimeOfDay.Value;
						// Days are cast numerically, so DaysOfWeekDto and DaysOfWeek must share
						// flag values. The same holds for the DaysOfMonth and WeeksOfMonth casts
						// below.
						weeklyTrigger.DaysOfWeek = (DaysOfWeek)scheduledTask.DaysOfWeek;
						ProtectTaskScheduler.ApplyWindows2012Fix(weeklyTrigger);
					}
					return true;

				case IntervalTypeDto.MonthlyOnSpecificDaysOfMonth:
					using (MonthlyTrigger monthlyTrigger = taskDefinition.Triggers.Create<MonthlyTrigger>())
					{
						monthlyTrigger.StartBoundary = DateTime.Today + scheduledTask.TimeOfDay.Value;
						monthlyTrigger.DaysOfMonth = (DaysOfMonth)scheduledTask.DaysOfMonth;
					}
					return true;

				case IntervalTypeDto.MonthlyOnRelativeDaysOfMonth:
					using (MonthlyDaysOfWeekTrigger monthlyDaysOfWeekTrigger = taskDefinition.Triggers.Create<MonthlyDaysOfWeekTrigger>())
					{
						monthlyDaysOfWeekTrigger.StartBoundary = DateTime.Today + scheduledTask.TimeOfDay.Value;
						monthlyDaysOfWeekTrigger.DaysOfWeek = (DaysOfWeek)scheduledTask.DaysOfWeek;
						monthlyDaysOfWeekTrigger.MonthsOfYear = MonthsOfYear.All;
						monthlyDaysOfWeekTrigger.WeeksOfMonth = (WeeksOfMonth)scheduledTask.WeeksOfMonth;
					}
					return true;

				case IntervalTypeDto.MonthlyDayOfWeekPlusX:
					// Instead of one recurring trigger, this creates twelve dated one-shot
					// triggers for the next twelve future occurrences. Once the last has fired,
					// the definition holds no further trigger until UpdateTasks or
					// SetConfiguration rebuilds it.
					CreateMonthlyDayOfWeekPlusXTriggers(taskDefinition, (WeeksOfMonth)scheduledTask.WeeksOfMonth, (DaysOfWeek)scheduledTask.DaysOfWeek, scheduledTask.TimeOfDay.Value, scheduledTask.Interval.Value, 12);
					return true;

				default:
					Trace.Out().Warning(
							"Task '{0}' has unexpected interval type '{1}'.",
							scheduledTask.Description,
							scheduledTask.IntervalType);
					return false;
			}
		}

		/// <summary>
		/// Builds the schedule object stored in the task's Data, the counterpart of the schedule
		/// branch in SetScheduledTask. Immediate gets a schedule built with no arguments, and an
		/// unlisted interval type throws ArgumentException, which aborts the calling loop.
		/// </summary>
		private static ProtectSchedule ToProtectSchedule(ScheduledTaskDto task)
		{
			switch (task.IntervalType)
			{
				case IntervalTypeDto.Immediate:
					return new ProtectSchedule();
				case IntervalTypeDto.RunOnce:
					return new ProtectSchedule(task.StartBoundary.Value);
				case IntervalTypeDto.FromTimeOfDay:
					return new ProtectSchedule(task.TimeOfDay.Value, task.Interval.Value);
				case IntervalTypeDto.DailyOnSpecifiedDays:
					return new ProtectSchedule((DaysOfWeek)task.DaysOfWeek, task.TimeOfDay.Value);
				case IntervalTypeDto.MonthlyOnSpecificDaysOfMonth:
					return new ProtectSchedule((DaysOfMonth)task.DaysOfMonth, task.TimeOfDay.Value);
				case IntervalTypeDto.MonthlyOnRelativeDaysOfMonth:
					return new ProtectSchedule((WeeksOfMonth)task.WeeksOfMonth, (DaysOfWeek)task.DaysOfWeek, task.TimeOfDay.Value);
				case IntervalTypeDto.MonthlyDayOfWeekPlusX:
					return new ProtectSchedule((WeeksOfMonth)task.WeeksOfMonth, (DaysOfWeek)task.DaysOfWeek, task.TimeOfDay.Value, task.Interval.Value);
				default:
					throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Unknown task interval '{0}'", task.IntervalType), nameof(task));
			}
		}
	}
}
