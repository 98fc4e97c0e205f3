/*
 * Hands out one shared CommonMessageBoxSettingsControl, creating a new one only when none exists
 * or the last one was disposed.
 */
using AMConsole.MessageBoxSettings.Views;
using System.Windows.Forms;

namespace AMConsole.MessageBoxSettings.Singleton
{
    internal static class SingletonCommonMessageBoxSettingsControl
    {
        private static CommonMessageBoxSettingsControl _commonView;

        public static CommonMessageBoxSettingsControl GetInstance(string title)
        {
            if (_commonView == null || _commonView.IsDisposed)
            {
                _commonView = new CommonMessageBoxSettingsControl();
            }
            
            // The title is overwritten on every call, including reuse, so the most recent caller's
            // title is shown.
            _commonView.Title = title;
            return _commonView;
        }
    }
}
