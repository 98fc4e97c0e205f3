/*
 * Top-level policy that holds its id, version, console name, display name, agent configuration,
 * capabilities, user interface and platform installer signer. The constructor copies the caller's
 * capabilities and appends a StandardCapabilities built from the same agent configuration.
 * WriteMetaInformation emits a single XML element describing the policy's identity to a stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using MELRERO.Engines.Policy.Agent;

namespace MELRERO.Engines.Policy
{
    public sealed class Policy
    {
        private readonly AgentConfiguration _agentConfiguration;

        private readonly List<Capability> _capabilities;

        private readonly string _consoleName;

        private readonly Guid _id;

        private readonly string _name;

        private readonly SignerInfo _platformInstallerSigner;

        private readonly AgentUserInterface _userInterface;

        private readonly uint _version;

        [CLSCompliant(false)]
        public Policy(Guid id, uint version, string consoleName, string name, AgentConfiguration agentConfiguration, IEnumerable<Capability> capabilities, AgentUserInterface userInterface, SignerInfo platformInstallerSigner)
        {
            // consoleName must be non-empty; name and userInterface are not checked.
            MELRERO.Core.Argument.NotNullOrEmpty(consoleName, "consoleName");
            MELRERO.Core.Argument.NotNull(agentConfiguration, "agentConfiguration");
            MELRERO.Core.Argument.NotNull(capabilities, "capabilities");
            MELRERO.Core.Argument.NotNull(platformInstallerSigner, "platformInstallerSigner");
            this._id = id;
            this._version = version;
            this._consoleName = consoleName;
            this._name = name;
            this._agentConfiguration = agentConfiguration;
            // The caller's capabilities keep their given order and StandardCapabilities is added
            // last, so Capabilities has one more entry than the input.
            this._capabilities = new List<Capability>(capabilities);
            this._capabilities.Add(new StandardCapabilities(agentConfiguration));
            this._userInterface = userInterface;
            this._platformInstallerSigner = platformInstallerSigner;
        }

        public AgentConfiguration AgentConfiguration => _agentConfiguration;

        public IReadOnlyList<Capability> Capabilities => _capabilities;

        public string ConsoleName => _consoleName;

        public Guid Id => _id;

        public string Name => _name;

        public SignerInfo PlatformInstallerSigner => _platformInstallerSigner;

        public AgentUserInterface UserInterface => _userInterface;

        [CLSCompliant(false)]
        public uint Version => _version;

        /// <summary>
        /// Writes one policy element with name, id, version (as a Guid), ver (as a number) and
        /// console attributes, encoded as indented UTF-16 with no XML declaration.
        /// </summary>
        internal void WriteMetaInformation(Stream outputStream)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.Indent = true;
            settings.Encoding = System.Text.Encoding.Unicode;
            // Disposing the writer flushes it. CloseOutput is left at its default of false, so
            // outputStream itself stays open.
            using (XmlWriter writer = XmlWriter.Create(outputStream, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("policy");
                writer.WriteAttributeString("name", _name);
                writer.WriteAttributeString("id", XmlConvert.ToString(_id));
                // The version is widened to 8 bytes and reversed, then placed in the last 8 bytes
                // of a Guid whose other fields are zero. Example on a little-endian machine:
                // version 5 gives bytes 00…05, so the Guid reads
                // 00000000-0000-0000-0000-000000000005.
                byte[] versionBytes = BitConverter.GetBytes((ulong)_version);
                Array.Reverse(versionBytes, 0, versionBytes.Length);
                Guid versionGuid = new Guid(0, 0, 0, versionBytes);
                writer.WriteAttributeString("version", XmlConvert.ToString(versionGuid));
                // The plain decimal version is written as well, so both forms appear.
                writer.WriteAttributeString("ver", XmlConvert.ToString(_version));
                writer.WriteAttributeString("console", _consoleName);
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }
    }
}
