/*
 * Looks up an Icon for a file extension at a chosen size.
 */
using System.Drawing;
using PlugInActions.Dialogs.Helpers.Icons;

namespace PlugInActions.Dialogs.Services
{
    public interface IIconManager
    {
        Icon IconFromExtension(string extension, SystemIconSize size);
    }
}
