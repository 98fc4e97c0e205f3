using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Management.Automation;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using MELRERO.Core;

namespace MELRERO.Engines.PowerShell
{
	/// <summary>
	/// Represents a parameter that can be passed to a <see cref="Script"/>.
	/// </summary>
	[Serializable]
	public sealed class ScriptParameter : IXmlSerializable
	{
        #region Private members

        private string _defaultValue;
        private string _description;
        private string _name;
        private string _value;

        #endregion Private members

        /// <summary>
        /// Constructs a new <see cref="ScriptParameter"/>.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="description">A description of the use of the parameter.</param>
        /// <param name="defaultValue">The default value of the parameter.</param>
        public ScriptParameter(string name, string description, string defaultValue)
        {
            _name = name;
            _description = description;
            _defaultValue = defaultValue;
        }

        /// <summary>
        /// Constructs a new <see cref="ScriptParameter"/>.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="description">A description of the use of the parameter.</param>
        /// <param name="defaultValue">The default value of the parameter.</param>
        /// <param name="value">The value of the parameter.</param>
        public ScriptParameter(string name, string description, string defaultValue, string value)
            : this(name, description, defaultValue)
        {
            _value = value;
        }

        /// <summary>
        /// Constructs a new <see cref="ScriptParameter"/> for use in deserialization.
        /// </summary>
        public ScriptParameter()
        {
        }

        /// <summary>
        /// The default value of the parameter.
        /// </summary>
        public string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        /// <summary>
        /// A description of the use of the parameter.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// The name of the parameter.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// The value of the parameter.
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Validates a parameter value.
        /// </summary>
        /// <param name="parameterName">The name of the parameter to validate.</param>
        /// <param name="parameterValue">The value of the named parameter to validate.</param>
        /// <returns>Null if the parameter name/value pair is valid, otherwise the appropriate
        /// error message.</returns>
        public static string ValidateValue(string parameterName, string parameterValue)
        {
            string script = string.Format(CultureInfo.InvariantCulture, "${0} = {1}", parameterName, parameterValue);

            // The assignment is only parsed, not run, so a command or subexpression in the value
            // is not executed here.
            Collection<PSParseError> errors;
            PSParser.Tokenize(script, out errors);

            if (errors.Count == 0)
            {
                return null;
            }

            return errors[0].Message;
        }

        #region IXmlSerializable implementation

        /// <summary>
        /// Always returns a null reference.
        /// </summary>
        /// <returns>A null reference.</returns>
        public XmlSchema GetSchema()
		{
			return null;
		}

        /// <summary>
        /// Reads the parameter from an XML stream.
        /// </summary>
        /// <param name="reader">An <see cref="XmlReader"/> to read the parameter from.</param>
        /// <remarks>
        /// Any existing data for the <see cref="ScriptParameter"/> may be overwritten as a result of this call.
        /// </remarks>
        public void ReadXml(XmlReader reader)
        {
            Argument.NotNull(reader, nameof(reader));

            if (!reader.ReadToDescendant("name"))
            {
                throw new XmlException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.ElementMissing, "name"));
            }

            _name = reader.ReadElementString("name");
            _description = reader.ReadElementString("description");
            _defaultValue = reader.ReadElementString("default");

            if (reader.IsStartElement("value"))
            {
                _value = reader.ReadElementString("value");
            }

            // Left on the parameter's end tag, from where the callers' ReadToNextSibling finds the
            // next parameter whether or not the XML is indented.
            reader.MoveToContent();
        }

        /// <summary>
        /// Writes the parameter to an XML stream.
        /// </summary>
        /// <param name="writer">An <see cref="XmlWriter"/> to write the parameter to.</param>
        public void WriteXml(XmlWriter writer)
        {
            Argument.NotNull(writer, nameof(writer));

            writer.WriteStartElement("parameter");
            writer.WriteElementString("name", Name);
            writer.WriteElementString("description", Description);
            writer.WriteElementString("default", DefaultValue);

            if (!string.IsNullOrEmpty(Value))
            {
                writer.WriteElementString("value", Value);
            }

            writer.WriteEndElement();
        }

        #endregion IXmlSerializable implementation
    }
}
