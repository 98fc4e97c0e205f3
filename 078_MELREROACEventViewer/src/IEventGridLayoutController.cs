/*
 * Contract for restoring the event grid layout from a byte array and saving it back.
 */
namespace MELRERO.AC.EventViewer
{
    internal interface IEventGridLayoutController
    {
        void EventGridLayoutLoad(byte[] data);

        byte[] EventGridLayoutSave();
    }
}
