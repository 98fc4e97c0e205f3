/*
 * Wraps one AMMainViewController behind IAppCtrlPanel so a host can embed its view and drive it
 * through the interface. The constructor starts the controller, and almost every member then
 * forwards to that single controller, whose dirty notifications are passed on through this panel's
 * own event. Help and telemetry handlers supplied by the host go into static helpers, so binding
 * them affects every panel. PanelFactory is the public way to get a panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AM.Utilities;
using AMConsole.Controllers;
using AMConsole.Help;

namespace AMConsole.Panel
{
    /// <summary>
    /// A hidden panel implementation of IAppCtrlPanel.
    /// Provides methods for Package Manager to behave like EMSConsole.
    /// </summary>
    internal sealed class AppCtrlPanel : IAppCtrlPanel
    {
        private readonly AMMainViewController _controller;

        public AppCtrlPanel()
        {
            // Run is called before StartedUp, and the DirtyChanged relay is attached only after
            // both, so dirty changes raised during start-up are not passed on.
            _controller = new AMMainViewController();
            _controller.Run();

            _controller.StartedUp();

            // The lambda reads DirtyChanged when it fires, so handlers added later still get
            // notified; with no handlers the ?. skips the call.
            _controller.DirtyChanged += () => DirtyChanged?.Invoke();
        }

        public Control View => _controller.MainView;

        public bool IsDirty => _controller.IsDirty;

        /// <summary>
        /// Parses the current navigation controller's Topic as an invariant-culture integer; a
        /// Topic that is not a whole number makes Convert throw FormatException to the caller.
        /// </summary>
        public int ActiveViewHelpId =>
            Convert.ToInt32(((IHelpTopicSource)AMNavBarController.Current).Topic, System.Globalization.CultureInfo.InvariantCulture);

        public event Action DirtyChanged;

        public void Close(object sender, FormClosingEventArgs e)
        {
            _controller.OnMainViewFormClosing(sender, e);
        }

        public byte[] SaveConfiguration()
        {
            return _controller.SaveConfigurationToArray();
        }

        public void NewConfiguration()
        {
            _controller.NewConfiguration();
        }

        public void LoadConfiguration(byte[] configurationData)
        {
            // Null data is ignored and the current configuration stays loaded.
            if (configurationData != null)
                _controller.LoadConfiguration(configurationData);
        }

        public bool IsCollectEventTaskEnabled()
        {
            return _controller.IsCollectEventTaskEnabled();
        }

        public void SetConfigurationSavedOK()
        {
            _controller.SetConfigurationSavedOK();
        }

        public bool PreSaveChecks()
        {
            return _controller.PreSaveChecks();
        }

        public void LaunchSearchConfigurationDialog()
        {
            _controller.LaunchSearchConfigurationDialog();
        }

        public bool ImportUWMConfiguration(byte[] configurationData)
        {
            // Null data returns false without calling the controller.
            return configurationData != null && _controller.ImportUWMConfiguration(configurationData);
        }

        public void BindHelp(Action<int> showHelp) => HelpController.SetHelpHandler(showHelp);

        public void BindTelemetry(Action<string> sendTelemetryMessage)
        {
            ACTelemetryHelper.SetTelemetryHandler(sendTelemetryMessage);
        }

        public IReadOnlyList<(string, IDictionary<string, string>)> GetTelemetry(int configId) => 
            _controller.GetTelemetry(configId);
    }

    public static class PanelFactory
    {
        public static IAppCtrlPanel Create() => new AppCtrlPanel();
    }
}
