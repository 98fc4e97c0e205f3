/*
 * Wraps a loaded EnvironmentSettings object so the configuration UI can read and edit agent,
 * console, PowerShell and data rollup options as flat properties, then persist the whole object
 * with SaveAsync. Edits only change the in-memory settings until SaveAsync is called. The rollup
 * setters also set AdministrationServiceController.RequiresStartConfigurationChanged, but only
 * when the new value differs from the stored one. The static helpers work apart from any instance:
 * each loads settings from STEnvironment afresh, so they never see unsaved edits made through a
 * controller.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Agent.Client.Protect;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Data.Services.Configuration;
using MELRERO.Data.Services.Machines;
using Resources = MELRERO.UI.Controllers.Properties.Resources;

namespace MELRERO.UI.Controllers.Configuration
{
    public sealed class EnvironmentSettingsController
    {
        /// <summary>
        /// SetAgentPassphrase treats a phrase equal to this value, ignoring case, as no change and
        /// keeps the stored hash.
        /// </summary>
        public static readonly string DummyPassphrase = Resources.DummyPassphrase;
        /// <summary>
        /// Shared, mutable settings graph: every property reads and writes its sub-objects
        /// directly, and SaveAsync persists this same instance.
        /// </summary>
        readonly EnvironmentSettings _settings;

        public EnvironmentSettingsController(EnvironmentSettings settings)
        {
            // Rejects null up front, because every property dereferences _settings without further
            // checks.
            Argument.NotNull(settings, "settings");
            _settings = settings;
        }

        public bool AgentPassphraseEnabled
        {
            get { return _settings.AgentSupportSettings.PassphraseEnabled; }
            set { _settings.AgentSupportSettings.PassphraseEnabled = value; }
        }

        public byte[] AgentPassphraseHash
        {
            get { return _settings.AgentSupportSettings.PassphraseHash; }
            // The hash is only replaced through SetAgentPassphrase, which hashes the plaintext
            // before storing it.
            private set { _settings.AgentSupportSettings.PassphraseHash = value; }
        }

        public bool AutoDownloadDataEnabled
        {
            get { return _settings.ConsoleSettings.AutoDownloadData; }
            set { _settings.ConsoleSettings.AutoDownloadData = value; }
        }

        public bool AutoDownloadPatchesEnabled
        {
            get { return _settings.ConsoleSettings.AutoDownloadPatches; }
            set { _settings.ConsoleSettings.AutoDownloadPatches = value; }
        }

        public bool ConsoleProxyEnabled
        {
            get { return _settings.ConsoleSettings.UsesProxy; }
            set { _settings.ConsoleSettings.UsesProxy = value; }
        }

        public int ConsoleThreadPoolCount
        {
            get { return _settings.ConsoleSettings.MaxEngineOperationCount; }
            set { _settings.ConsoleSettings.MaxEngineOperationCount = value; }
        }

        public bool KeepImportedFiles
        {
            get { return _settings.DataRollupSettings.KeepImportedFiles; }
            set { _settings.DataRollupSettings.KeepImportedFiles = value; }
        }

        public int PowerShellPort
        {
            get { return _settings.PowerShellSettings.Port; }
            set { _settings.PowerShellSettings.Port = value; }
        }

        public bool PowerShellUseSsl
        {
            get { return _settings.PowerShellSettings.UseSsl; }
            set { _settings.PowerShellSettings.UseSsl = value; }
        }

        public bool ReceiveRollupEnabled
        {
            get { return _settings.DataRollupSettings.ReceiveEnabled; }
            set
            {
                // The early return leaves the restart flag untouched when the same value is
                // assigned again, for example true over true.
                if (_settings.DataRollupSettings.ReceiveEnabled == value) { return; }
                _settings.DataRollupSettings.ReceiveEnabled = value;
                // This class only ever sets the flag to true, never back to false.
                AdministrationServiceController.RequiresStartConfigurationChanged = true;
            }
        }

        public TimeSpan RollupInterval
        {
            get { return RollupSettings.Interval; }
            set
            {
                if (RollupSettings.Interval == value) { return; }
                RollupSettings.Interval = value;
                AdministrationServiceController.RequiresStartConfigurationChanged = true;
            }
        }

        public string RollupServerName
        {
            get { return RollupSettings.HostName; }
            set
            {
                // The comparison ignores case, so changing "Host1" to "HOST1" counts as no change:
                // neither the stored name nor the restart flag is updated.
                if (string.Equals(RollupSettings.HostName, value, StringComparison.OrdinalIgnoreCase)) { return; }
                // An empty string is stored as null, so a cleared host name never stays in the
                // settings as an empty string.
                RollupSettings.HostName = string.IsNullOrEmpty(value) ? null : value;
                AdministrationServiceController.RequiresStartConfigurationChanged = true;
            }
        }

        public int RollupServerPort
        {
            get { return RollupSettings.Port; }
            set
            {
                if (RollupSettings.Port == value) { return; }
                RollupSettings.Port = value;
                AdministrationServiceController.RequiresStartConfigurationChanged = true;
            }
        }

        /// <summary>
        /// Private shortcut used by the rollup properties; it reads through _settings on each
        /// access rather than caching.
        /// </summary>
        DataRollupSettings RollupSettings { get { return _settings.DataRollupSettings; } }

        public ConnectionMethod ConnectionMethod
        {
            get { return _settings.ConsoleSettings.ConnectionMethod; }
            set { _settings.ConsoleSettings.ConnectionMethod = value; }
        }

        public bool UseRollupServer
        {
            get { return RollupSettings.Enabled; }
            set
            {
                if (RollupSettings.Enabled == value) { return; }
                RollupSettings.Enabled = value;
                AdministrationServiceController.RequiresStartConfigurationChanged = true;
            }
        }

        public static Task<EnvironmentSettingsController> CreateAsync(CancellationToken cancellationToken = default)
        {
            // Loading runs inside RunOnDefaultAsync, and the caller's token is passed through to
            // the settings load.
            return ThreadingExtensions.RunOnDefaultAsync(() => CreateInternalAsync(cancellationToken));
        }

        public static Task<bool> IsAutoDownloadDataEnabledAsync(CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => IsAutoDownloadDataEnabledInternalAsync(cancellationToken));
        }

        /// <summary>
        /// Specifically 'enrolled' because we have no provisioning state with which to check for 'configured'.
        /// </summary>
        public static Task<bool> IsRemoteSyncConfiguredAsync()
        {
            return IsRemoteSyncEnrolledAsync();
        }

        public static Task<bool> IsRemoteSyncEnrolledAsync()
        {
            return ThreadingExtensions.RunOnDefaultAsync(IsRemoteSyncEnrolledInternalAsync);
        }

        public Task SaveAsync()
        {
            // Persists the whole settings object, including sections that were not edited;
            // CancellationToken.None is passed, so the save cannot be cancelled.
            return ThreadingExtensions.RunOnDefaultAsync(() => STEnvironment.SaveEnvironmentSettingsAsync(_settings, CancellationToken.None));
        }

        public void SetAgentPassphrase(string plaintextPhrase)
        {
            // A phrase matching DummyPassphrase, ignoring case, returns without touching the hash.
            if (string.Equals(plaintextPhrase, DummyPassphrase, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // The hash is only recomputed when the plaintext does not match the stored hash, so
            // re-entering the current passphrase leaves AgentPassphraseHash as it is.
            if (!AgentPassphraseValidation.IsValid(AgentPassphraseHash, plaintextPhrase))
            {
                AgentPassphraseHash = AgentPassphraseValidation.ComputeHash(plaintextPhrase);
            }
        }

        /// <summary>
        /// Unlike the instance setters, this loads a fresh copy, changes one flag and saves at
        /// once. It skips the save when the stored value already equals value.
        /// </summary>
        public static async Task SetAutoDownloadDataEnabledAsync(bool value, CancellationToken cancellationToken)
        {
            var settings = await STEnvironment.LoadEnvironmentSettingsAsync(cancellationToken).ConfigureAwait(false);
            if (settings.ConsoleSettings.AutoDownloadData == value) { return; }
            settings.ConsoleSettings.AutoDownloadData = value;
            await STEnvironment.SaveEnvironmentSettingsAsync(settings, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Overload with no token; the load inside uses CancellationToken.None.
        /// </summary>
        internal static Task<bool> IsAutoDownloadDataEnabledAsync()
        {
            return ThreadingExtensions.RunOnDefaultAsync(IsAutoDownloadDataEnabledInternalAsync);
        }

        static async Task<EnvironmentSettingsController> CreateInternalAsync(CancellationToken cancellationToken)
        {
            var settings = await STEnvironment.LoadEnvironmentSettingsAsync(cancellationToken).ConfigureAwait(false);
            return new EnvironmentSettingsController(settings);
        }

        static async Task<bool> IsAutoDownloadDataEnabledInternalAsync()
        {
            var settings = await STEnvironment.LoadEnvironmentSettingsAsync(CancellationToken.None).ConfigureAwait(false);
            return settings.ConsoleSettings.AutoDownloadData;
        }

        static async Task<bool> IsAutoDownloadDataEnabledInternalAsync(CancellationToken cancellationToken)
        {
            var settings = await STEnvironment.LoadEnvironmentSettingsAsync(cancellationToken).ConfigureAwait(false);
            return settings.ConsoleSettings.AutoDownloadData;
        }

        /// <summary>
        /// Reads the cloud support settings, which are loaded separately from the environment
        /// settings used elsewhere in this class.
        /// </summary>
        static async Task<bool> IsRemoteSyncEnrolledInternalAsync()
        {
            var settings = await STEnvironment.LoadCloudSupportSettingsAsync(CancellationToken.None).ConfigureAwait(false);
            return settings.RemoteSyncEnrolled;
        }
    }
}
