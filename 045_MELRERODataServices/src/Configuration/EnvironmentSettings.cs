/*
 * Maps a flat bag of named console settings onto five grouped settings objects and back again. The
 * PropertyBag constructor reads every key with a fallback value. ToPropertyBag writes a key only
 * when its value differs from that same fallback, so a save followed by a load reproduces the
 * settings while storing only the non-default ones. TimeSpans travel as tick counts and the
 * connection method as a byte, and both directions must use the same representation. The group
 * objects are created once and handed out by reference, so callers change settings through them
 * and then call ToPropertyBag to persist the result.
 */
using System;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Data.Services.Configuration
{
    /// <summary>
    /// Represents console environment settings. This class cannot be inherited.
    /// </summary>
    public sealed class EnvironmentSettings
    {
        #region Names

        /// <summary>
        /// These strings are the persisted key names, used by both the constructor and
        /// ToPropertyBag. Changing one makes values already stored under the old name unreachable.
        /// </summary>
        private const string AgentCheckInServiceExpiration = "Agent.CheckInServiceExpiration";
        private const string AgentPassphraseEnabled = "Agent.PassphraseEnabled";
        private const string AgentPassphraseHash = "Agent.PassphraseHash";
        private const string ConsoleAutoDownloadData = "Console.AutoDownloadData";
        private const string ConsoleAutoDownloadPatches = "Console.AutoDownloadPatches";
        private const string ConsoleConnectionMethod = "Console.ConnectionMethod";
        private const string ConsoleMaxEngineOperationCount = "Console.MaxEngineOperationCount";
        private const string ConsoleRolesEnabled = "Console.RolesEnabled";
        private const string ConsoleUsesProxy = "Console.UsesProxy";
        private const string DataRollupEnabled = "DataRollup.Enabled";
        private const string DataRollupHostName = "DataRollup.HostName";
        private const string DataRollupInterval = "DataRollup.Interval";
        private const string DataRollupKeepImportedFiles = "DataRollup.KeepImportedFiles";
        private const string DataRollupMaxResultAge = "DataRollup.MaxResultAge";
        private const string DataRollupPort = "DataRollup.Port";
        private const string DataRollupReceiveEnabled = "DataRollup.ReceiveEnabled";
        private const string DistributionServerDownloadSize = "DistributionServer.MaxDownloadSize";
        private const string DistributionServerLastPatchSyncUpdatedOn = "DistributionServer.LastPatchSyncUpdatedOn";
        private const string DistributionServerPatchSyncAssessmentInterval = "DistributionServer.PatchSyncAssessmentInterval";
        private const string PowerShellApiTimeout = "PowerShell.ApiTimeout";
        private const string PowerShellPort = "PowerShell.Port";
        private const string PowerShellUseSsl = "PowerShell.UseSsl";

        #endregion

        #region Fields

        /// <summary>
        /// Each group is created here, so the parameterless constructor leaves every setting at its
        /// group's own initial values.
        /// </summary>
        private readonly AgentSupportSettings _agentSupportSettings = new AgentSupportSettings();
        private readonly ConsoleSettings _consoleSettings = new ConsoleSettings();
        private readonly DataRollupSettings _dataRollupSettings = new DataRollupSettings();
        private readonly DistributionServerSettings _distributionServerSettings = new DistributionServerSettings();
        private readonly CalmeRioSettings _powerShellSettings = new CalmeRioSettings();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentSettings"/> class.
        /// </summary>
        public EnvironmentSettings()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentSettings"/> class
        /// from the specified <see cref="PropertyBag"/> object.
        /// </summary>
        /// <param name="properties">The settings to read.</param>
        public EnvironmentSettings(PropertyBag properties)
        {
            // A null bag throws before any field is touched.
            Argument.NotNull(properties, "properties");

            // The second argument of each SelectValue is the value used for a missing key. It must
            // match the comparison ToPropertyBag makes for the same key, otherwise an omitted
            // default would load back as a different value.
            _agentSupportSettings.PassphraseEnabled = properties.SelectValue(AgentPassphraseEnabled, false);
            // An empty array stands for "no hash"; ToPropertyBag omits the key whenever the hash
            // has length zero, so the two sides agree.
            _agentSupportSettings.PassphraseHash = properties.SelectValue(AgentPassphraseHash, new byte[0]);
            _agentSupportSettings.CheckInServiceExpiration = properties.SelectValue(AgentCheckInServiceExpiration, AgentSupportSettings.DefaultCheckInServiceExpiration);

            _consoleSettings.AutoDownloadData = properties.SelectValue(ConsoleAutoDownloadData, true);
            _consoleSettings.AutoDownloadPatches = properties.SelectValue(ConsoleAutoDownloadPatches, true);
            _consoleSettings.RolesEnabled = properties.SelectValue(ConsoleRolesEnabled, false);
            _consoleSettings.MaxEngineOperationCount = properties.SelectValue(ConsoleMaxEngineOperationCount, ConsoleSettings.DefaultMaxEngineOperationCount);
            // The enum is stored as a byte and cast back here, with IPAddress as the value when
            // the key is absent.
            _consoleSettings.ConnectionMethod = (ConnectionMethod) properties.SelectValue(ConsoleConnectionMethod, (byte) ConnectionMethod.IPAddress);
            _consoleSettings.UsesProxy = properties.SelectValue(ConsoleUsesProxy, false);

            _dataRollupSettings.Enabled = properties.SelectValue(DataRollupEnabled, false);
            // Only null counts as the default here; an empty host name is written by ToPropertyBag
            // and read back as empty.
            _dataRollupSettings.HostName = properties.SelectValue(DataRollupHostName, default(String));
            // Intervals are stored as ticks and rebuilt with new TimeSpan(ticks). For example,
            // 6,000,000,000 ticks is 10 minutes. This one is assigned through SetIntervalInternal
            // rather than a property.
            _dataRollupSettings.SetIntervalInternal(new TimeSpan(properties.SelectValue(DataRollupInterval, DataRollupSettings.DefaultInterval.Ticks)));
            _dataRollupSettings.KeepImportedFiles = properties.SelectValue(DataRollupKeepImportedFiles, false);
            // Like the interval, the maximum result age is stored as a tick count.
            _dataRollupSettings.MaxResultAge = new TimeSpan(properties.SelectValue(DataRollupMaxResultAge, DataRollupSettings.DefaultMaxResultAge.Ticks));
            _dataRollupSettings.Port = properties.SelectValue(DataRollupPort, DataRollupSettings.DefaultPort);
            _dataRollupSettings.ReceiveEnabled = properties.SelectValue(DataRollupReceiveEnabled, false);

            _distributionServerSettings.LastPatchSyncUpdatedOn = properties.SelectValue(DistributionServerLastPatchSyncUpdatedOn, DistributionServerSettings.DefaultLastPatchSyncUpdatedOn);
            _distributionServerSettings.MaxDownloadSize = properties.SelectValue(DistributionServerDownloadSize, DistributionServerSettings.DefaultDownloadSize);
            // The assessment interval is stored as a tick count, while LastPatchSyncUpdatedOn two
            // lines up is read in its own type.
            _distributionServerSettings.PatchSyncAssessmentInterval = new TimeSpan(properties.SelectValue(DistributionServerPatchSyncAssessmentInterval, DistributionServerSettings.DefaultPatchSyncAssessmentInterval.Ticks));

            // The ApiTimeout setter rejects negative values, so a stored negative tick count makes
            // this constructor throw. The fallback of 10 minutes is 6,000,000,000 ticks.
            _powerShellSettings.ApiTimeout = new TimeSpan(properties.SelectValue(PowerShellApiTimeout, CalmeRioSettings.DefaultApiTimeout.Ticks));
            _powerShellSettings.UseSsl = properties.SelectValue(PowerShellUseSsl, CalmeRioSettings.DefaultUseSsl);
            // The port fallback depends on UseSsl, which is set on the line above, so the two
            // lines must stay in this order. With UseSsl true and no port key the port becomes
            // 5986; otherwise it becomes 5985.
            _powerShellSettings.Port = properties.SelectValue(PowerShellPort, CalmeRioSettings.GetDefaultPort(PowerShellSettings.UseSsl));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the settings regarding support related to managing agents.
        /// </summary>
        public AgentSupportSettings AgentSupportSettings => _agentSupportSettings;

        /// <summary>
        /// Gets the settings regarding the behavior of the console.
        /// </summary>
        public ConsoleSettings ConsoleSettings => _consoleSettings;

        /// <summary>
        /// Gets the settings regarding the behavior of patch sharing.
        /// </summary>
        public DataRollupSettings DataRollupSettings => _dataRollupSettings;

        /// <summary>
        /// Gets the settings related to using the distribution server.
        /// </summary>
        public DistributionServerSettings DistributionServerSettings => _distributionServerSettings;

        /// <summary>
        /// Gets the settings related to using PowerShell to perform import and remediation activities.
        /// </summary>
        public CalmeRioSettings PowerShellSettings => _powerShellSettings;

        #endregion

        #region Methods

        /// <summary>
        /// Returns a <see cref="PropertyBag"/> to be serialized. Settings that retain
        /// their default values will be omitted from the collection.
        /// </summary>
        /// <returns>The <see cref="PropertyBag"/> containing the settings that are not
        /// persisted.</returns>
        public PropertyBag ToPropertyBag()
        {
            // A fresh bag is built on every call, so keys from earlier calls never carry over.
            PropertyBag properties = new PropertyBag();

            // Flags whose default is false are written only when true. The two AutoDownload flags
            // below default to true and are written only when false.
            if (_agentSupportSettings.PassphraseEnabled)
                properties.AddOrUpdate(AgentPassphraseEnabled, _agentSupportSettings.PassphraseEnabled);
            if (_agentSupportSettings.PassphraseHash.Length != 0)
                properties.AddOrUpdate(AgentPassphraseHash, _agentSupportSettings.PassphraseHash);
            // The expiration is written in its own type, not as ticks, mirroring how the
            // constructor reads it.
            if (_agentSupportSettings.CheckInServiceExpiration != AgentSupportSettings.DefaultCheckInServiceExpiration)
                properties.AddOrUpdate(AgentCheckInServiceExpiration, _agentSupportSettings.CheckInServiceExpiration);

            if (!_consoleSettings.AutoDownloadData)
                properties.AddOrUpdate(ConsoleAutoDownloadData, _consoleSettings.AutoDownloadData);
            if (!_consoleSettings.AutoDownloadPatches)
                properties.AddOrUpdate(ConsoleAutoDownloadPatches, _consoleSettings.AutoDownloadPatches);
            if (_consoleSettings.RolesEnabled)
                properties.AddOrUpdate(ConsoleRolesEnabled, _consoleSettings.RolesEnabled);
            if (_consoleSettings.MaxEngineOperationCount != ConsoleSettings.DefaultMaxEngineOperationCount)
                properties.AddOrUpdate(ConsoleMaxEngineOperationCount, _consoleSettings.MaxEngineOperationCount);
            // The byte cast mirrors the cast in the constructor, so the stored value decodes to
            // the same enum member.
            if (_consoleSettings.ConnectionMethod != ConnectionMethod.IPAddress)
                properties.AddOrUpdate(ConsoleConnectionMethod, (byte) _consoleSettings.ConnectionMethod);
            if (_consoleSettings.UsesProxy)
                properties.AddOrUpdate(ConsoleUsesProxy, _consoleSettings.UsesProxy);

            if (_dataRollupSettings.Enabled)
                properties.AddOrUpdate(DataRollupEnabled, _dataRollupSettings.Enabled);
            // A reference comparison with null, so an empty string counts as a real value and is
            // saved.
            if (_dataRollupSettings.HostName != default(String))
                properties.AddOrUpdate(DataRollupHostName, _dataRollupSettings.HostName);
            // Ticks are written here to match the new TimeSpan(ticks) conversion on read.
            if (_dataRollupSettings.Interval != DataRollupSettings.DefaultInterval)
                properties.AddOrUpdate(DataRollupInterval, _dataRollupSettings.Interval.Ticks);
            if (_dataRollupSettings.KeepImportedFiles)
                properties.AddOrUpdate(DataRollupKeepImportedFiles, _dataRollupSettings.KeepImportedFiles);
            if (_dataRollupSettings.MaxResultAge != DataRollupSettings.DefaultMaxResultAge)
                properties.AddOrUpdate(DataRollupMaxResultAge, _dataRollupSettings.MaxResultAge.Ticks);
            if (_dataRollupSettings.Port != DataRollupSettings.DefaultPort)
                properties.AddOrUpdate(DataRollupPort, _dataRollupSettings.Port);
            if (_dataRollupSettings.ReceiveEnabled)
                properties.AddOrUpdate(DataRollupReceiveEnabled, _dataRollupSettings.ReceiveEnabled);

            if (_distributionServerSettings.LastPatchSyncUpdatedOn != DistributionServerSettings.DefaultLastPatchSyncUpdatedOn)
                properties.AddOrUpdate(DistributionServerLastPatchSyncUpdatedOn, _distributionServerSettings.LastPatchSyncUpdatedOn);
            // The download size is compared with the same constant the constructor uses as its
            // fallback.
            if (_distributionServerSettings.MaxDownloadSize != DistributionServerSettings.DefaultDownloadSize)
                properties.AddOrUpdate(DistributionServerDownloadSize, _distributionServerSettings.MaxDownloadSize);
            if (_distributionServerSettings.PatchSyncAssessmentInterval != DistributionServerSettings.DefaultPatchSyncAssessmentInterval)
                properties.AddOrUpdate(DistributionServerPatchSyncAssessmentInterval, _distributionServerSettings.PatchSyncAssessmentInterval.Ticks);

            // The timeout is saved as ticks only when it differs from 10 minutes.
            if (_powerShellSettings.ApiTimeout != CalmeRioSettings.DefaultApiTimeout)
                properties.AddOrUpdate(PowerShellApiTimeout, _powerShellSettings.ApiTimeout.Ticks);
            // UseSsl is written only when true. The port check below still depends on it, because
            // the default port changes with UseSsl.
            if (_powerShellSettings.UseSsl)
                properties.AddOrUpdate(PowerShellUseSsl, _powerShellSettings.UseSsl);
            // IsDefaultPort compares the port with the default for the current UseSsl value. With
            // UseSsl true and port 5985 the port is not default, so 5985 is saved and loads back
            // unchanged. With UseSsl false and port 5985 it is omitted and reloads as 5985.
            if (!_powerShellSettings.IsDefaultPort)
                properties.AddOrUpdate(PowerShellPort, _powerShellSettings.Port);

            // When every setting holds its default the bag is empty, and passing it to the
            // constructor rebuilds the same defaults.
            return properties;
        }

        #endregion
    }
}
