using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AMConsole.Panel
{
    /// <summary>
    /// The application-control configuration editor as a host (the console's configuration
    /// editor) sees it: a view to dock, the configuration as bytes in and out, and the hooks for
    /// help and telemetry. PanelFactory.Create hands one out.
    /// </summary>
    public interface IAppCtrlPanel
    {
        /// <summary>The editor's view, for the host to dock.</summary>
        Control View { get; }

        bool IsDirty { get; }

        /// <summary>The help id of the view shown now.</summary>
        int ActiveViewHelpId { get; }

        /// <summary>Raised when IsDirty changes.</summary>
        event Action DirtyChanged;

        void Close(object sender, FormClosingEventArgs e);

        byte[] SaveConfiguration();

        void NewConfiguration();

        void LoadConfiguration(byte[] configurationData);

        bool IsCollectEventTaskEnabled();

        void SetConfigurationSavedOK();

        bool PreSaveChecks();

        void LaunchSearchConfigurationDialog();

        bool ImportUWMConfiguration(byte[] configurationData);

        void BindHelp(Action<int> showHelp);

        void BindTelemetry(Action<string> sendTelemetryMessage);

        IReadOnlyList<(string, IDictionary<string, string>)> GetTelemetry(int configId);
    }
}
