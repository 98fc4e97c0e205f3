using System;
using System.Linq;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    /// <summary>
    /// Represents a hostname device that can be added to device rule sets.
    /// </summary>
    public class HostnameDevice : Device
    {
        /// <summary>
        /// Parameterless constructor for the deserializer, which fills every field from the text
        /// afterwards.
        /// </summary>
        internal HostnameDevice() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="HostnameDevice"/> class from rule set definition..
        /// </summary>
        public HostnameDevice(string hostname)
        {
            Hostname = hostname;
        }

        /// <summary>
        /// Gets the name of the editor type associated with this class.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "hostname_device";
        }

        /// <summary>
        /// Gets or sets the hostname.
        /// </summary>
        public string Hostname { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates if the hostname is a regular expression.
        /// </summary>
        public bool UseRegularExpression { get; set; }

        /// <summary>
        /// Writes the hostname device values to the specified serializer.
        /// </summary>
        protected override void DoSerialize(IHierarchySerializer serializer)
        {
            // The base fields are written first so that each device record keeps the shared fields
            // ahead of its own.
            base.DoSerialize(serializer);

            // These key names must match the ones read in DoDeserialize, or saved hostnames will
            // not load back.
            serializer.Write("hostname", Hostname);
            serializer.Write("use_regular_expression", UseRegularExpression);
        }

        /// <summary>
        /// Reads the hostname device values from the specified deserializer.
        /// </summary>
        protected override void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);

            // A missing key gets no default here, unlike the bool that follows it.
            Hostname = deserializer.ReadStringWithoutDefault("hostname");
            UseRegularExpression = deserializer.ReadBool("use_regular_expression");
        }

        ///<summary>
        ///Equals function for Hostname device class for use with unit tests.
        ///</summary>
        public override bool Equals(object obj)
        {
            var typedObj = obj as HostnameDevice;
            if (typedObj == null)
                return false;

            if (GetType() != typedObj.GetType())
                return false;

            if (!base.Equals(obj))
                return false;

            // A null and a non-null hostname are unequal, and two nulls match; the comparison is
            // case-sensitive and ordinal.
            if ((Hostname == null) != (typedObj.Hostname == null))
                return false;

            if (Hostname != null && !Hostname.Equals(typedObj.Hostname))
                return false;

            if (!UseRegularExpression.Equals(typedObj.UseRegularExpression))
                return false;

            return true;
        }

        ///<summary>
        ///GetHashCode function for Hostname device class for use with unit tests.
        ///</summary>
        public override int GetHashCode()
        {
            // The anonymous type combines the base hash with both fields, so objects that are
            // equal also hash equal.
            return new
            {
                BaseTypeResult = base.GetHashCode(),
                Hostname,
                UseRegularExpression
            }.GetHashCode();
        }

        public override string ToString()
        {
            // Gives the text form without a schema, which is handy for test failure messages.
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
