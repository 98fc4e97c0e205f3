using System;
using System.Linq;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    /// <summary>
    /// Represents an ip device that can be added to device rule sets.
    /// </summary>
    public class IpDevice : Device
    {
        /// <summary>
        /// Parameterless constructor for the deserializer, which fills every field from the text
        /// afterwards.
        /// </summary>
        internal IpDevice() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="IpDevice"/> class from rule set definition..
        /// </summary>
        public IpDevice(string ipAddress)
        {
            IpAddress = ipAddress;
        }

        /// <summary>
        /// Gets the name of the editor type associated with this class.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "ip_device";
        }

        /// <summary>
        /// Gets or sets the ip address.
        /// </summary>
        public string IpAddress { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates if the ip address is a regular expression.
        /// </summary>
        public bool UseRegularExpression { get; set; }

        /// <summary>
        /// Writes the ip device values to the specified serializer.
        /// </summary>
        protected override void DoSerialize(IHierarchySerializer serializer)
        {
            // The base fields go first so the shared values stay ahead of this device's own
            // values.
            base.DoSerialize(serializer);

            // These key names must match the ones read in DoDeserialize, or saved addresses will
            // not load back.
            serializer.Write("ip_address", IpAddress);
            serializer.Write("use_regular_expression", UseRegularExpression);
        }

        /// <summary>
        /// Reads the ip device values from the specified deserializer.
        /// </summary>
        protected override void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);

            // A missing key gets no default here, unlike the bool read on the next line.
            IpAddress = deserializer.ReadStringWithoutDefault("ip_address");
            UseRegularExpression = deserializer.ReadBool("use_regular_expression");
        }

        ///<summary>
        ///Equals function for Ip device class for use with unit tests.
        ///</summary>
        public override bool Equals(object obj)
        {
            var typedObj = obj as IpDevice;
            if (typedObj == null)
                return false;

            if (GetType() != typedObj.GetType())
                return false;

            if (!base.Equals(obj))
                return false;

            // Two null addresses match, while a null and a non-null address do not; strings are
            // compared ordinally.
            if ((IpAddress == null) != (typedObj.IpAddress == null))
                return false;

            if (IpAddress != null && !IpAddress.Equals(typedObj.IpAddress))
                return false;

            if (!UseRegularExpression.Equals(typedObj.UseRegularExpression))
                return false;

            return true;
        }

        ///<summary>
        ///GetHashCode function for Ip device class for use with unit tests.
        ///</summary>
        public override int GetHashCode()
        {
            // The base hash is folded in, matching Equals, which also calls base.Equals.
            return new
            {
                BaseTypeResult = base.GetHashCode(),
                IpAddress,
                UseRegularExpression
            }.GetHashCode();
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
