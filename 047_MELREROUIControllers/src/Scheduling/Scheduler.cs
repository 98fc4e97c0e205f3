namespace MELRERO.UI.Controllers.Scheduling
{
    /// <summary>
    /// The name under which the main form's presenter imports the console's scheduling; it calls
    /// nothing through it: scheduled console tasks go through <see cref="SchedulerController"/>.
    /// </summary>
    public static class Scheduler
    {
    }
}
