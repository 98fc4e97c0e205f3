using System;
using System.IO;
using System.Xml;
using MELRERO.Engines.Policy.SafeReboot;

namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Provides the ability to write the configuration of safe reboot engine parameters for use in the agent update process.
    /// </summary>
    internal sealed class RebootSettingsWriter : PolicyDataItemWriter
    {
        private readonly AgentRebootSettings _rebootSettings;

        internal RebootSettingsWriter(AgentRebootSettings rebootSettings) : base("agentRebootSettings.xml")
        {
            _rebootSettings = rebootSettings;
        }

        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            MELRERO.Core.Argument.NotNull(output, "output");

            // Both policy XML writers here use UTF-16 with no XML declaration, so the agent gets
            // the same byte layout for each file.
            XmlWriterSettings writerSettings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true, Encoding = System.Text.Encoding.Unicode };
            // Disposing the XmlWriter flushes it into the stream, so the XML is complete only
            // after this block ends.
            using (XmlWriter xmlOutput = XmlWriter.Create(output, writerSettings))
            {
                xmlOutput.WriteStartDocument();
                xmlOutput.WriteStartElement("agentRebootSettings");
                // The server element is written before the workstation element, and each always
                // carries both an action and a command attribute, even when the command is empty.
                xmlOutput.WriteStartElement("server");
                xmlOutput.WriteAttributeString("action", FormatAction(_rebootSettings.ServerSettings.RebootAction));
                xmlOutput.WriteAttributeString("command", MakeCommandString(_rebootSettings.ServerSettings));
                xmlOutput.WriteEndElement();
                xmlOutput.WriteStartElement("workstation");
                xmlOutput.WriteAttributeString("action", FormatAction(_rebootSettings.WorkstationSettings.RebootAction));
                xmlOutput.WriteAttributeString("command", MakeCommandString(_rebootSettings.WorkstationSettings));
                xmlOutput.WriteEndElement();
                xmlOutput.WriteEndElement();
                xmlOutput.WriteEndDocument();
            }
        }

        /// <summary>
        /// Maps the enum to the exact tokens the agent parses. A new RebootAction member must be
        /// added here, or writing the policy throws.
        /// </summary>
        private static string FormatAction(RebootAction action)
        {
            switch (action)
            {
                case RebootAction.Always:
                    return "always";
                case RebootAction.WhenRequired:
                    return "whenRequired";
                case RebootAction.Never:
                    return "never";
                default:
                    throw new ArgumentOutOfRangeException("action", action, Properties.Resources.UnknownRebootActionValue);
            }
        }

        /// <summary>
        /// Returns an empty command when the action is Never. Otherwise it returns the parameters
        /// for the safe reboot engine, marked as requested by the agent updater.
        /// </summary>
        private static string MakeCommandString(SafeRebootOptions options)
        {
            // if we don't reboot then we don't need to generate a command string, so return
            // the empty string, otherwise generate the params the agent will pass to 
            // the safe reboot engine when it's time to reboot
            string commandString = string.Empty;
            if (options.RebootAction != RebootAction.Never)
                commandString = options.BuildSafeRebootParameterString(SafeRebootRequestor.AgentUpdater);
            return commandString;
        }
    }
}
