using System;
using System.Linq;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    /// <summary>
    /// Represents a computer group device that can be added to device rule sets.
    /// </summary>
    public class ComputerGroupDevice : Device
    {
        /// <summary>
        /// Parameterless constructor for the deserializer; DeviceType is then set by the base
        /// DoDeserialize.
        /// </summary>
        internal ComputerGroupDevice() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComputerGroupDevice"/> class from rule set definition..
        /// </summary>
        public ComputerGroupDevice(DeviceType deviceType, string computerGroup)
        {
            // DeviceType is a settable member of the base class, and only this constructor sets it
            // from outside.
            DeviceType = deviceType;
            ComputerGroup = computerGroup;
        }

        /// <summary>
        /// Gets the name of the editor type associated with this class.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "computer_group_device";
        }

        /// <summary>
        /// Gets or sets the computer group.
        /// </summary>
        public string ComputerGroup { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates if nested groups are searched.
        /// </summary>
        public bool SearchNestedGroups { get; set; }

        /// <summary>
        /// Writes the computer group device values to the specified serializer.
        /// </summary>
        protected override void DoSerialize(IHierarchySerializer serializer)
        {
            // The base fields, including the device type, are written ahead of the group values.
            base.DoSerialize(serializer);

            // These key names must match the ones read in DoDeserialize, or saved groups will not
            // load back.
            serializer.Write("computer_group", ComputerGroup);
            serializer.Write("search_nested_groups", SearchNestedGroups);
        }

        /// <summary>
        /// Reads the computer group device values from the specified deserializer.
        /// </summary>
        protected override void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);

            // A missing key gets no default here, unlike the bool read on the next line.
            ComputerGroup = deserializer.ReadStringWithoutDefault("computer_group");
            SearchNestedGroups = deserializer.ReadBool("search_nested_groups");
        }

        ///<summary>
        ///Equals function for ComputerGroup device class for use with unit tests.
        ///</summary>
        public override bool Equals(object obj)
        {
            var typedObj = obj as ComputerGroupDevice;
            if (typedObj == null)
                return false;

            if (GetType() != typedObj.GetType())
                return false;

            if (!base.Equals(obj))
                return false;

            // A null and a non-null group are unequal, and two nulls match; the check is ordinal
            // and case-sensitive.
            if ((ComputerGroup == null) != (typedObj.ComputerGroup == null))
                return false;

            if (ComputerGroup != null && !ComputerGroup.Equals(typedObj.ComputerGroup))
                return false;

            if (!SearchNestedGroups.Equals(typedObj.SearchNestedGroups))
                return false;

            return true;
        }

        ///<summary>
        ///GetHashCode function for ComputerGroup device class for use with unit tests.
        ///</summary>
        public override int GetHashCode()
        {
            // Hashes the same fields that Equals compares, so objects that are equal hash equal.
            return new
            {
                BaseTypeResult = base.GetHashCode(),
                ComputerGroup,
                SearchNestedGroups
            }.GetHashCode();
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
