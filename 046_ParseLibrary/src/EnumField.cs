namespace ParseLibrary
{
    /// <summary>
    /// Enum field that names its enum definition; the definition itself is looked up from the
    /// schema whenever it is needed.
    /// </summary>
    public class EnumField : PrimitiveField
    {
        public EnumField(Klass owningKlass, string enumDefName, string name) :
            base(owningKlass, name)
        {
            EnumDefName = enumDefName;
        }

        public override void Accept(IFieldVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// For an enum named Color this gives "enum Color".
        /// </summary>
        public override string TypeName => "enum " + EnumDefName;

        public string EnumDefName { get; private set; }  // Really EnumDef's name

        /// <summary>
        /// Throws KeyNotFoundException when the schema has no enum by this name; there is no lookup
        /// at construction.
        /// </summary>
        public EnumDef OfEnumDef => Schema.EnumDefs[EnumDefName];

        public string Default { get; set; }

        /// <summary>
        /// Convert this field's default value to an invariant string representation.  For standard data types
        /// expect back an invariant string represenatation (i.e. convert all alt-formats to a single invariant
        /// format).
        ///
        /// Note: the string has not been escaped for escaping context-sensitive characters.
        /// </summary>
        /// <returns>Null if the schema's default does not exist.  An empty string if the default was set to the empty string.</returns>
        public override string DefaultAsText()
        {
            // Null when no default was set.
            return Default;
        }

        public override Instance CreateInstance(CompositeInstance parent)
            => new EnumInstance(this, parent);
    }
}
