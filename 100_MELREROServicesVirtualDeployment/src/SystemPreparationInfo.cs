/*
 * Carries a key name, value name, integer value type and raw byte value as XML attributes under a
 * fixed namespace. The bytes are never written directly; XmlSerializer reads and writes them only
 * through the Base64 string property, which converts to and from the same backing array.
 */
namespace MELRERO.Services.VirtualDeployment
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Represents a set key + value as Base64 encoded string.
    /// </summary>
    [XmlRoot(ElementName = "SystemPreparationInfo", IsNullable = false,
             Namespace = "http://schemas.deploy.example/2011/11/Engines/VirtualMachineState.xsd")]
    public sealed class SystemPreparationInfo
    {
        #region Fields

        private string _keyName;
        private byte[] _value;
        private string _valueName;
        private int _valueType;

        #endregion Fields

        #region Properties

        [XmlAttribute] public string KeyName { get { return _keyName; } set { _keyName = value; } }
        /// <summary>
        /// Excluded from serialization; the array round-trips through ValueAsBase64String instead.
        /// </summary>
        [XmlIgnore] public byte[] Value { get { return _value; } set { _value = value; } }

        [XmlAttribute(AttributeName = "Value")] // Base64 encoded value byte array.
        public string ValueAsBase64String
        {
            get
            {
                // A null array yields null, not an empty string; bytes {1,2,3} give "AQID" on one
                // line.
                return _value == null ? null : Convert.ToBase64String(_value, Base64FormattingOptions.None);
            }
            set
            {
                // Malformed Base64 text makes Convert.FromBase64String throw FormatException, so
                // deserialization fails instead of keeping partial bytes.
                _value = value == null ? null : Convert.FromBase64String(value);
            }
        }

        [XmlAttribute] public string ValueName { get { return _valueName; } set { _valueName = value; } }
        [XmlAttribute] public int ValueType { get { return _valueType; } set { _valueType = value; } }

        #endregion Properties

    } // EOF class SystemPreparationInfo.

} // EOF namespace MELRERO.Services.VirtualDeployment.
