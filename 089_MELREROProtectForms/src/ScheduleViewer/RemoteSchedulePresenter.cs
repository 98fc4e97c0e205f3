using System;
using System.Windows.Forms;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Console;
using MELRERO.Deployment.Protect.Scheduling;
using MELRERO.Deployment.Scheduling;
using MELRERO.Services.Interfaces.Console.Scheduler;
using Machine = MELRERO.UI.Controllers.Machines.Machine;

namespace MELRERO.Protect.Forms.ScheduleViewer
{
    /// <summary>
    /// The console's scheduler settings as the remote scheduled tasks window uses them.
    /// </summary>
    internal sealed class RemoteSchedulePresenter
    {
        private readonly ConsoleConfiguration _configuration;

        internal RemoteSchedulePresenter(ConsoleConfiguration configuration)
        {
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        /// <summary>
        /// The port the product's scheduler listens on at the targets.
        /// </summary>
        internal int DefaultSchedulerPort => _configuration.SchedulerPort;

        /// <summary>
        /// What the scheduler does after its jobs have run (stay, stop, or stop and uninstall).
        /// </summary>
        internal SchedulerDisposition SchedulerLifetime => (SchedulerDisposition)_configuration.SchedulerLifetime;

        /// <summary>
        /// Which scheduler the console prefers for its jobs.
        /// </summary>
        internal SchedulerType SchedulerPreference => _configuration.SchedulerType;

        /// <summary>
        /// True for Windows versions older than Vista/2008 (XP, 2000, 2003), which have no Task
        /// Scheduler 2.0. A known OS version decides; otherwise the machine's operating system
        /// name does.
        /// </summary>
        internal static bool IsOldSchedulerPlatform(Machine machine, string version)
        {
            if (Version.TryParse(version, out Version platformVersion))
            {
                return platformVersion.Major < 6;
            }

            string operatingSystem = machine?.OperatingSystem;
            if (string.IsNullOrEmpty(operatingSystem))
            {
                return false;
            }

            // The padded spaces match whole tokens inside the operating system name.
            return operatingSystem.Contains(" XP ") || operatingSystem.Contains(" 2000 ") || operatingSystem.Contains(" 2003 ");
        }

        /// <summary>
        /// The schedule of a job read from the product's scheduler, to copy or reschedule it.
        /// </summary>
        internal static STSchedule FromXml(TaskItem task)
        {
            if (task == null)
            {
                throw new ArgumentNullException(nameof(task));
            }

            return new STSchedule
            {
                RunType = task.ScheduleTypeValue,
                RunDateTime = task.ScheduledRuntime ?? task.NextRun?.LocalDateTime ?? DateTime.Now,
                Day = task.DayOfMonth,
                MonthlyDayOfWeek = task.DayOfWeek,
                MonthlyWeek = ToScheduleWeekOfMonth(task.WeekOfMonth),
                Interval = task.Interval,
                Duration = task.Duration,
                DaysToRun = (int)task.DaysOfWeek,
            };
        }

        /// <summary>
        /// Shows the dialog that installs, upgrades or uninstalls the scheduler on the machine.
        /// </summary>
        internal void ShowLoadSchedulerDialog(IWin32Window owner, STSchedulerClient client, SchedulerAction method)
        {
            using (var dialog = new LoadScheduler(client, method, this))
            {
                dialog.ShowDialog(owner);
            }
        }

        private static STScheduleWeekOfMonth ToScheduleWeekOfMonth(WeeksOfMonthDto week)
        {
            switch (week)
            {
                case WeeksOfMonthDto.First:
                    return STScheduleWeekOfMonth.One;
                case WeeksOfMonthDto.Second:
                    return STScheduleWeekOfMonth.Two;
                case WeeksOfMonthDto.Third:
                    return STScheduleWeekOfMonth.Three;
                case WeeksOfMonthDto.Fourth:
                    return STScheduleWeekOfMonth.Four;
                case WeeksOfMonthDto.Last:
                    return STScheduleWeekOfMonth.Five;
                default:
                    return STScheduleWeekOfMonth.None;
            }
        }
    }
}
