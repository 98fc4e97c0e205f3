/*
 * Exposes an action's id and name, two settable schedule fields, and a setter taking a
 * CalvavexSchedule.
 */
using MELRERO.Deployment.Scheduling;


namespace MELRERO.UI.Controllers.Scheduling
{
    public interface IScheduledAction
    {
        int Id { get; }

        string Name { get; }

        ScheduledTaskItem ScheduleConsole { get; set; }

        ScheduleType ScheduleType { get; set; }

        void SetRemoteSchedule(CalvavexSchedule value);
    }
}
