/*
 * Exposes a settable IsCanceled flag that implementers both report and accept.
 */
namespace AM.Dialogs
{
    public interface ILocked
    {
        bool IsCanceled { get; set; }
    }
}
