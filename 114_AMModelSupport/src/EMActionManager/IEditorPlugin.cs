using System.Collections.Generic;
using System.Windows.Forms;

namespace EMActionManager
{
    /// <summary>
    /// An editor plug-in exported through MEF: given a class's attributes and its data, it shows
    /// its own view for editing them.
    /// </summary>
    public interface IEditorPlugin
    {
        /// <summary>
        /// Returns true when the plug-in handled the class (data and description may then be
        /// rewritten), false when the caller should show its generic class editor.
        /// </summary>
        bool ShowCustomView(IWin32Window parentWindow, Dictionary<string, string> classAttributes, ref string data, ref string description);
    }
}
