using System.ComponentModel;
using System.Diagnostics;

namespace MELRERO.AC.EventViewer
{
    /// <summary>
    /// Design-time check for the viewer's components.
    /// </summary>
    internal static class ComponentExtensions
    {
        private static bool? _isDesignMode;

        /// <summary>
        /// True when the component is sited in a designer, or the process is the Visual Studio
        /// designer host (where DesignMode is unreliable, for example in constructors).
        /// </summary>
        internal static bool IsActuallyDesignMode(this Component component)
        {
            if (component?.Site != null && component.Site.DesignMode)
            {
                return true;
            }

            if (!_isDesignMode.HasValue)
            {
                using (Process currentProcess = Process.GetCurrentProcess())
                {
                    _isDesignMode = currentProcess.ProcessName.ToUpperInvariant().Contains("DEVENV");
                }
            }

            return _isDesignMode.Value;
        }
    }
}
