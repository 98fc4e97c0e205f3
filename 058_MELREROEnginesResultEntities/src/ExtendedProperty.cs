namespace MELRERO.Engines.ResultEntities
{
    using System;
    using System.Linq;
    using System.Runtime.Serialization;

    using MELRERO.Core;

    /// <summary>
    /// A loosely correlated name/value pair. Implementations are free to use these properties for any purpose.
    /// </summary>
    [DataContract(Namespace = "http://schemas.calvavex.com/Engines/ResultEntites")]
    public sealed class ExtendedProperty
    {
        /// <summary>
        /// The fields have no DataMember; the public properties carry the contract, so renaming
        /// them changes the wire names.
        /// </summary>
        private string _name;

        /// <summary>
        /// The value is typed object, so each runtime type it holds has to be known to the
        /// serializer or serialization fails.
        /// </summary>
        private object _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedProperty"/> class.
        /// </summary>
        /// <param name="name">The name of this instance.</param>
        /// <param name="value">The value of this instance.</param>
        public ExtendedProperty(string name, object value)
        {
            this._name = name;
            this._value = value;
        }

        /// <summary>
        /// This is a string that describes what the extended property contains.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [DataMember]
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// These are values that can be any primitive type, DateTime or Guid.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        [DataMember]
        public object Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        /// <summary>
        /// Creates extended properties from the entries of a <see cref="PropertyBag" />.
        /// </summary>
        /// <param name="propertyBag">The property bag to convert.</param>
        /// <returns>One extended property per entry of the bag.</returns>
        public static ExtendedProperty[] FromPropertyBag(PropertyBag propertyBag)
        {
            // A null bag is rejected, while an empty bag gives an empty array.
            Argument.NotNull(propertyBag, "propertyBag");

            // The array keeps the order in which the bag enumerates its entries.
            return propertyBag.Select(item => new ExtendedProperty(item.Key, item.Value)).ToArray();
        }

        /// <summary>
        /// Creates a <see cref="PropertyBag" /> from a set of extended properties.
        /// </summary>
        /// <param name="properties">The extended properties to convert.</param>
        /// <returns>A property bag holding the names and values of the properties.</returns>
        public static PropertyBag ToPropertyBag(ExtendedProperty[] properties)
        {
            // A null array is rejected; an empty array gives an empty bag.
            Argument.NotNull(properties, "properties");

            var result = new PropertyBag();
            // AddOrUpdate means a later property with the same name overwrites an earlier one, so
            // {("a",1),("a",2)} gives a bag with a=2.
            Array.ForEach(properties, item => result.AddOrUpdate(item.Name, item.Value));
            return result;
        }
    }
}
