/*
 * Names the two integer queries a callback can answer.
 */
namespace MELRERO.Engines.PowerShell.Interfaces
{
    public enum InformationRequestType
    {
        SeatCount,
        IsPrivilegedRun
    }
}
