using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using MELRERO.Core;

namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Provides the ability to write the agent configuration.
    /// </summary>
    public sealed class AgentConfiguration : PolicyDataItemWriter
    {
        private const string AgentPackage64Id = "AGENT64";
        private const string AgentPackageId = "AGENT";

        private readonly AgentDiagnostics _diagnosticsConfiguration;
        private readonly MqttSettings _mqttSettings;
        private readonly AgentNetwork _networkConfiguration;
        private readonly AgentRebootSettings _rebootSettings;
        private readonly InstallPackageIdentifier[] _supportedPlatforms;

        /// <summary>
        /// Provides the ability to write the agent configuration with the default list
        /// of tags that are considered supported by the agent.
        /// </summary>
        /// <param name="rebootSettings">The settings used to drive the chained safe-reboot process. Behavior flags may be overridden when requesting a safe reboot, but package paths and reboot behavior flags are defined here</param>
        public AgentConfiguration(AgentNetwork networkConfiguration, AgentDiagnostics diagnostics, AgentRebootSettings rebootSettings) : this(networkConfiguration, diagnostics, rebootSettings, GetDefaultAgentPlatformPackageTags())
        { }

        /// <summary>
        /// Provides the ability to write the agent configuration with a specified list
        /// of tags that are considered supported by the agent.
        /// </summary>
        /// <param name="rebootSettings">Settings used to drive the chained safe-reboot process. Behavior flags may be overridden when requesting a safe reboot, but package paths and reboot behavior flags are defined here</param>
        public AgentConfiguration(AgentNetwork networkConfiguration, AgentDiagnostics diagnostics,
            AgentRebootSettings rebootSettings, IEnumerable<InstallPackageIdentifier> supportedPlatforms) :
            this(networkConfiguration, diagnostics, rebootSettings, null, supportedPlatforms)
        { }

        /// <summary>
        /// Provides the ability to write the agent configuration with a specified list
        /// of tags that are considered supported by the agent.
        /// </summary>
        /// <param name="rebootSettings">Settings used to drive the chained safe-reboot process.</param>
        /// <param name="mqttSettings">The MQTT setting used for the channel. If null, it will not be serialized.</param>
        public AgentConfiguration(AgentNetwork networkConfiguration, AgentDiagnostics diagnostics, 
            AgentRebootSettings rebootSettings, MqttSettings mqttSettings, 
            IEnumerable<InstallPackageIdentifier> supportedPlatforms) : base("agentSettings.xml")
        {
            // The MQTT settings are the only optional input. At least one supported platform is
            // required.
            Argument.NotNull(networkConfiguration, "networkConfiguration");
            Argument.NotNull(diagnostics, "diagnostics");
            Argument.NotNull(rebootSettings, "rebootSettings");
            Argument.NotNullOrEmpty(supportedPlatforms, "supportedPlatforms");

            _networkConfiguration = networkConfiguration;
            _diagnosticsConfiguration = diagnostics;
            _rebootSettings = rebootSettings;
            _mqttSettings = mqttSettings;
            // The platform list is copied into an array here, so later changes to the caller's
            // sequence do not reach this object.
            _supportedPlatforms = supportedPlatforms.ToArray();
        }

        /// <summary>
        /// Gets the diagnostics portion of the of the agent configuration.
        /// </summary>
        public AgentDiagnostics DiagnosticsConfiguration
        {
            get { return _diagnosticsConfiguration; }
        }

        /// <summary>
        /// The mqtt settings for the device.
        /// </summary>
        public MqttSettings MqttSettings
        {
            get { return _mqttSettings; }
        }

        /// <summary>
        /// Gets the network portion of the of the agent configuration.
        /// </summary>
        public AgentNetwork NetworkConfiguration
        {
            get { return _networkConfiguration; }
        }

        /// <summary>
        /// Gets the agent reboot configuration.
        /// </summary>
        public AgentRebootSettings RebootSettings 
        { 
            get { return _rebootSettings; } 
        }

        /// <summary>
        /// Gets a list of install package identifiers indicating packages which are supported
        /// by this agent. The client might operate on other platform types, but will only
        /// consider these platforms for package updates. Package manifests will only include
        /// packages which target platforms included in this list.
        /// </summary>
        public IReadOnlyList<InstallPackageIdentifier> SupportedPlatforms
        {
            get { return _supportedPlatforms; }
        }

        /// <summary>
        /// Writes the agent configuration to the specified output stream.
        /// </summary>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            Argument.NotNull(output, "output");

            // Only diagnostics, network and MQTT are written here. The reboot settings go into
            // their own file through RebootSettingsWriter.
            XmlWriterSettings writerSettings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true, Encoding = System.Text.Encoding.Unicode };
            using (XmlWriter xmlOutput = XmlWriter.Create(output, writerSettings))
            {
                xmlOutput.WriteStartDocument();
                xmlOutput.WriteStartElement("agentSettings");
                // Diagnostics are written first because they add attributes to the root element,
                // and attributes must come before any child element.
                _diagnosticsConfiguration.Serialize(xmlOutput);
                _networkConfiguration.Serialize(xmlOutput);
                // When MQTT settings are null, nothing is written for them.
                _mqttSettings?.Serialize(xmlOutput);
                xmlOutput.WriteEndElement();
                xmlOutput.WriteEndDocument();
            }
        }

        /// <summary>
        /// The defaults are the 32-bit and 64-bit Win32 agent packages, each with its own package
        /// id.
        /// </summary>
        internal static IReadOnlyList<InstallPackageIdentifier> GetDefaultAgentPlatformPackageTags()
        {
            return new[]
            {
                new InstallPackageIdentifier(
                    new PlatformDescription(OSType.Win32, Architecture.i386),
                    AgentPackageId),
                new InstallPackageIdentifier(
                    new PlatformDescription(OSType.Win32, Architecture.x64),
                    AgentPackage64Id)
            };
        }
    }
}
