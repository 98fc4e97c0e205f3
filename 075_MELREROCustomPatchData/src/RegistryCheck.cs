using System;
using System.Xml;

using MELRERO.Core;
using MELRERO.Core.Xml;

namespace MELRERO.CustomPatch.Data
{
    /// <summary>
    /// Registry information
    /// </summary>
    public sealed class RegistryCheck : ChangeNotifyItem
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>The data.</value>
        public string Data
        {
            get { return _data; }
            set
            {
                _data = value;
                OnItemChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the type of the data.
        /// </summary>
        /// <value>The type of the data.</value>
        public RegistryDataType DataType
        {
            get { return _dataType; }
            set
            {
                _dataType = value;
                OnItemChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>The key.</value>
        public string Key
        {
            get { return _key; }
            set
            {
                _key = value;
                OnItemChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the location id.
        /// </summary>
        /// <value>The location id.</value>
        public int LocationId
        {
            get { return _locationId; }
            set { _locationId = value; }
        }

        /// <summary>
        /// Gets or sets the operator.
        /// </summary>
        /// <value>The operator.</value>
        public ComparisonOperator Operator
        {
            get { return _operator; }
            set
            {
                _operator = value;
                OnItemChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the test id. Only used if this is an exists testing condition.
        /// </summary>
        /// <value>The test id.</value>
        public int RegTestId
        {
            get { return _regTestId; }
            set { _regTestId = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use 64-bit registry view
        /// when checking existance.
        /// </summary>
        public bool Use64
        {
            get { return _use64; }
            set 
            { 
                _use64 = value;
                OnItemChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                OnItemChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Deserializes the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void Deserialize(XmlReader reader)
        {
            Argument.NotNull(reader, nameof(reader));
            _key = reader.GetAttributeAsString("Key");
            _value = reader.GetAttributeAsString("Value");
            // Optional attributes may be absent, so Data may become null here.
            _data = reader.GetOptionalAttributeAsString("DataToCompare");
            var val = reader.GetOptionalAttributeAsString("Use64");
            if (val != null)
            {
                // Use64 keeps its current value when the attribute is absent. Any text other than
                // "1" means false.
                _use64 = val == "1";
            }
            // A missing or unknown operator reads as EqualTo.
            _operator = XFormString2Operator(reader.GetOptionalAttributeAsString("Operator"));
            // Type may be a name or a number, case-insensitive, and round-trips the numeric "d"
            // form written by Serialize. Enum.Parse throws when it is absent or invalid.
            _dataType = (RegistryDataType)Enum.Parse(typeof(RegistryDataType), reader.GetOptionalAttributeAsString("Type"), true);
        }

        /// <summary>
        /// Serializes to XML.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void Serialize(XmlWriter writer)
        {
            Argument.NotNull(writer, nameof(writer));
            writer.WriteStartElement("RegCheck", CustomPatchFile.Namespace);
            writer.WriteAttributeString("Key", Key);
            writer.WriteAttributeString("Value", Value);
            writer.WriteAttributeString("Type", DataType.ToString("d"));
            writer.WriteAttributeString("DataToCompare", Data);
            writer.WriteAttributeString("Use64", (Use64 ? "1" : "0"));
            writer.WriteAttributeString("Operator", XFormOperator2String(Operator));
            writer.WriteEndElement();
        }

        /// <summary>
        /// XLTs the form operator to string.
        /// </summary>
        /// <param name="o">The o.</param>
        private static string XFormOperator2String(ComparisonOperator o)
        {
            switch (o)
            {
                case ComparisonOperator.EqualTo:
                    return "=";
                case ComparisonOperator.NotEqual:
                    return "!=";
                case ComparisonOperator.LessThan:
                    return "<";
                case ComparisonOperator.LessThanOrEqual:
                    return "<=";
                case ComparisonOperator.GreaterThan:
                    return ">";
                case ComparisonOperator.GreaterThanOrEqual:
                    return ">=";
                case ComparisonOperator.Exists:
                    return "Exists";
                case ComparisonOperator.NotExists:
                    return "NotExists";
                default:
                    // Values outside the known set are saved as "=", which reads back as EqualTo.
                    return "="; // reasonable default
            }
        }

        /// <summary>
        /// XLTs the form string to operator.
        /// </summary>
        /// <param name="o">The o.</param>
        private static ComparisonOperator XFormString2Operator(string o)
        {
            switch (o)
            {
                case "=":
                    return ComparisonOperator.EqualTo;
                case "!=":
                    return ComparisonOperator.NotEqual;
                case "<":
                    return ComparisonOperator.LessThan;
                case "<=":
                    return ComparisonOperator.LessThanOrEqual;
                case ">":
                    return ComparisonOperator.GreaterThan;
                case ">=":
                    return ComparisonOperator.GreaterThanOrEqual;
                case "Exists":
                    return ComparisonOperator.Exists;
                case "NotExists":
                    return ComparisonOperator.NotExists;
                default:
                    return ComparisonOperator.EqualTo; // reasonable default
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegistryCheck"/> class.
        /// </summary>
        public RegistryCheck()
        {
        }

        #region Members
        private RegistryDataType _dataType;
        private int _locationId;
        private ComparisonOperator _operator;
        private int _regTestId;
        private bool _use64;
        private string _data = string.Empty;
        private string _key = string.Empty;
        private string _value = string.Empty;
        #endregion
    }
}
