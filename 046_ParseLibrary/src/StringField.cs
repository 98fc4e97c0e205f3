namespace ParseLibrary
{
    /// <summary>
    /// Text field with an optional pattern and a nullable default.
    /// </summary>
    public class StringField : PrimitiveField
    {
        public StringField(Klass owningKlass, string name) :
            base(owningKlass, name)
        {
        }

        public override void Accept(IFieldVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override string TypeName => "string";

        public string Pattern { get; set; } = null;

        /// <summary>
        /// Null means there is no default; an empty string is a real empty default, and
        /// DefaultAsText keeps that difference.
        /// </summary>
        public string Default { get; set; } = null;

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
            // Returned unchanged, so no normalising or escaping takes place here.
            return Default;
        }

        /// <summary>
        /// Create an instance of this field.
        /// </summary>
        public override Instance CreateInstance(CompositeInstance parent)
            => new StringInstance(this, parent);
    }
}
