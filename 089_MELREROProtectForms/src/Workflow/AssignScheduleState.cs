using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Console.Client.Scheduler;
using MELRERO.Deployment.Protect;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Workflow
{
    /// <summary>
    /// What the schedule dialog edits and what it answered: the scheduled task, the dialog title,
    /// whether hourly schedules are offered, and the dialog result (Cancel until the user saves).
    /// </summary>
    internal sealed class AssignScheduleState
    {
        private readonly ScheduledTaskItem _item;
        private readonly string _title;

        internal AssignScheduleState(ScheduledTaskItem item, string title)
            : this(item, title, false)
        {
        }

        private AssignScheduleState(ScheduledTaskItem item, string title, bool isNew)
        {
            _item = item;
            _title = title;
            IsNew = isNew;
            Result = DialogResult.Cancel;
        }

        /// <summary>
        /// Whether hourly schedules are offered.
        /// </summary>
        internal bool AllowHourlyScheduling { get; set; }

        /// <summary>
        /// The execution schedule chosen for a staged deployment.
        /// </summary>
        internal ExecutionSpecification ExecutionSpecification { get; set; }

        /// <summary>
        /// True for a task made by <see cref="CreateAsync"/> that has no schedule yet.
        /// </summary>
        internal bool IsNew { get; }

        /// <summary>
        /// The scheduled task whose schedule is edited.
        /// </summary>
        internal ScheduledTaskItem Item => _item;

        /// <summary>
        /// How the dialog was closed; OK once the schedule was saved into <see cref="Item"/>.
        /// </summary>
        internal DialogResult Result { get; set; }

        /// <summary>
        /// The stage schedule chosen for a staged deployment.
        /// </summary>
        internal StageSpecification StageSpecification { get; set; }

        internal string Title => _title;

        /// <summary>
        /// A state for a new, enabled task authored by the current user; the caller sets its
        /// operation and description once the dialog has been saved.
        /// </summary>
        internal static async Task<AssignScheduleState> CreateAsync(string title, CancellationToken cancellationToken = default)
        {
            var task = new ScheduledTaskDto
            {
                Author = SchedulingUser.FindDefaultUserName(false),
                Description = title,
                Enabled = true,
                DaysOfWeek = DaysOfWeekDto.Sunday,
            };

            ScheduledTaskItem item = await ScheduledTaskItem.CreateAsync(task, StateEventAggregator.Default, cancellationToken).ConfigureAwait(true);
            return new AssignScheduleState(item, title, true);
        }
    }
}
