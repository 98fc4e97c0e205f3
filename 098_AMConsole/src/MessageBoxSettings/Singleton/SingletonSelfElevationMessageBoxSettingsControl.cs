/*
 * Hands out one shared SelfElevationMessageBoxSettingsControl through a property getter. The
 * getter builds a new control only when none exists or the previous one was disposed, so callers
 * never receive a disposed control.
 */
using AMConsole.MessageBoxSettings.Views;
using System.Windows.Forms;

namespace AMConsole.MessageBoxSettings.Singleton
{
    internal static class SingletonSelfElevationMessageBoxSettingsControl
    {
        private static SelfElevationMessageBoxSettingsControl _selfElevationView;

        public static SelfElevationMessageBoxSettingsControl GetInstance
        {
            get
            {
                if (_selfElevationView == null || _selfElevationView.IsDisposed)
                {
                    _selfElevationView = new SelfElevationMessageBoxSettingsControl();
                }

                return _selfElevationView;
            }
        }
    }
}
