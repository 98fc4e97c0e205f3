namespace ParseLibrary
{
    /// <summary>
    /// Integer field with optional inclusive bounds; null bounds mean no limit.
    /// </summary>
    public class IntField : PrimitiveField
    {
        public IntField(Klass owningKlass, string name) :
            base(owningKlass, name)
        {}

        public override void Accept(IFieldVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override string TypeName => "int";
        public int? MinimumValue { get; set; }
        public int? MaximumValue { get; set; }

        /// <summary>
        /// A value type, so this reads 0 when never set; check HasDefault to tell a real default
        /// from that.
        /// </summary>
        public int Default { get; set; }

        /// <summary>
        /// Convert this field's default value to an invariant string representation.  For standard data types
        /// expect back an invariant string represenatation (i.e. convert all alt-formats to a single invariant
        /// format).
        ///
        /// Note: the string has not been escaped for escaping context-sensitive characters.
        /// </summary>
        /// <returns>A representation of the field's default value.</returns>
        public override string DefaultAsText()
        {
            // Uses the current culture, as int.ToString() does.
            return Default.ToString();
        }

        /// <summary>
        /// Create an instance of this field.
        /// </summary>
        public override Instance CreateInstance(CompositeInstance parent)
            => new IntInstance(this, parent);
    }
}
