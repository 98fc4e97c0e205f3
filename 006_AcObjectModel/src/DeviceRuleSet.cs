using System;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    /// <summary>
    /// Represents a list of device objects.
    /// </summary>
    public class DeviceRuleSet : RuleSet
    {
        /// <summary>
        /// Starts empty, not null, so a new rule set serializes an empty device list.
        /// </summary>
        public List<Device> Devices { get; set; } = new List<Device>();

        /// <summary>
        /// Parameterless constructor for the deserializer.
        /// </summary>
        internal DeviceRuleSet() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceRuleSet"/> class from rule set definition..
        /// </summary>
        public DeviceRuleSet(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Gets the name of the editor type associated with this class.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "device_rule_set";
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Writes the rule item references to the specified serializer.
        /// </summary>
        protected override void DoSerialize(IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);

            serializer.Write("name", Name);
            // Every device subtype goes under the single key "device"; each is told apart by its
            // own editor type name.
            serializer.Write("device", Devices);
        }

        /// <summary>
        /// Reads the rule set items from the specified deserializer.
        /// </summary>
        protected override void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);

            Name = deserializer.ReadStringWithoutDefault("name");
            // Reads devices of any type from this assembly; the Cast throws if an entry is not a
            // Device.
            Devices = deserializer.ReadArray("device", "AcObjectModel").Cast<Device>().ToList();
        }

        ///<summary>
        ///Equals function for Device rule set class for use with unit tests.
        /// </summary>
        public override bool Equals(object obj)
        {
            var typedObj = obj as DeviceRuleSet;
            if (typedObj == null)
                return false;

            if (GetType() != typedObj.GetType())
                return false;

            if (!base.Equals(obj))
                return false;

            if ((Name == null) != (typedObj.Name == null))
                return false;

            if (Name != null && !Name.Equals(typedObj.Name))
                return false;

            // A null list differs from an empty one in this comparison.
            if ((Devices == null) != (typedObj.Devices == null))
                return false;

            // Device order matters, because SequenceEqual calls each device's own Equals in turn.
            if (Devices != null && !Devices.SequenceEqual(typedObj.Devices))
                return false;

            return true;
        }

        ///<summary>
        ///GetHashCode function for Device rule set class for use with unit tests. 
        ///</summary>
        public override int GetHashCode()
        {
            return new
            {
                BaseTypeResult = base.GetHashCode(),
                Name,
                Devices = Devices.SequenceHash()
            }.GetHashCode();
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
