/*
 * Outcomes numbered from 0 (Undefined); Cancelled and Success alias Canceled and Completed.
 */
namespace MELRERO.UI.Controllers.Tasks
{
    public enum ActionResult
    {
        Undefined,
        Failed,
        Canceled,
        Completed,
        NotLicensed,
        Error,
        Cancelled = Canceled,
        Success = Completed
    }
}
