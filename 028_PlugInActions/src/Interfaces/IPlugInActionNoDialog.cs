/*
 * Plug-in action that appends to an action collection without showing a dialog.
 */
using UEM;

namespace PlugInActions.Interfaces
{
    public interface IPlugInActionNoDialog : IBasePlugInAction
    {
        ConfigurationContext ConfigurationContext { get; set; }
        void ActionAppend(ActionBaseCollection selectedAction);
    }
}
