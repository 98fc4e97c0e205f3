using System;
using System.Linq;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    /// <summary>
    /// Represents a ou membership device that can be added to device rule sets.
    /// </summary>
    public class OuMembershipDevice : Device
    {
        /// <summary>
        /// Parameterless constructor for the deserializer; DeviceType is then set by the base
        /// DoDeserialize.
        /// </summary>
        internal OuMembershipDevice() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="OuMembershipDevice"/> class from rule set definition..
        /// </summary>
        public OuMembershipDevice(DeviceType deviceType, string organizationalUnit)
        {
            // DeviceType lives on the base class and is serialized by base.DoSerialize.
            DeviceType = deviceType;
            OrganizationalUnit = organizationalUnit;
        }

        /// <summary>
        /// Gets the name of the editor type associated with this class.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "ou_membership_device";
        }

        /// <summary>
        /// Gets or sets the organizational unit.
        /// </summary>
        public string OrganizationalUnit { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates if sub organizational units are included.
        /// </summary>
        public bool IncludeSubOus { get; set; }

        /// <summary>
        /// Writes the ou membership device values to the specified serializer.
        /// </summary>
        protected override void DoSerialize(IHierarchySerializer serializer)
        {
            // The base fields, including the device type, are written ahead of the organizational
            // unit values.
            base.DoSerialize(serializer);

            // These key names must match the ones read in DoDeserialize, or saved units will not
            // load back.
            serializer.Write("organizational_unit", OrganizationalUnit);
            serializer.Write("include_sub_ous", IncludeSubOus);
        }

        /// <summary>
        /// Reads the ou membership device values from the specified deserializer.
        /// </summary>
        protected override void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);

            // A missing key gets no default here, unlike the bool read on the next line.
            OrganizationalUnit = deserializer.ReadStringWithoutDefault("organizational_unit");
            IncludeSubOus = deserializer.ReadBool("include_sub_ous");
        }

        ///<summary>
        ///Equals function for Ou Membership device class for use with unit tests.
        ///</summary>
        public override bool Equals(object obj)
        {
            var typedObj = obj as OuMembershipDevice;
            if (typedObj == null)
                return false;

            if (GetType() != typedObj.GetType())
                return false;

            if (!base.Equals(obj))
                return false;

            // A null and a non-null unit are unequal, and two nulls match; the check is ordinal
            // and case-sensitive.
            if ((OrganizationalUnit == null) != (typedObj.OrganizationalUnit == null))
                return false;

            if (OrganizationalUnit != null && !OrganizationalUnit.Equals(typedObj.OrganizationalUnit))
                return false;

            if (!IncludeSubOus.Equals(typedObj.IncludeSubOus))
                return false;

            return true;
        }

        ///<summary>
        ///GetHashCode function for Ou Membership device class for use with unit tests.
        ///</summary>
        public override int GetHashCode()
        {
            // Hashes the same fields that Equals compares, so objects that are equal hash equal.
            return new
            {
                BaseTypeResult = base.GetHashCode(),
                OrganizationalUnit,
                IncludeSubOus
            }.GetHashCode();
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
