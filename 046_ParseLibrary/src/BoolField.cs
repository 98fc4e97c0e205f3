namespace ParseLibrary
{
    /// <summary>
    /// Bool field; its default is a value type, so DefaultAsText can never return null.
    /// </summary>
    public class BoolField : PrimitiveField
    {
        public BoolField(Klass owningKlass, string name) :
            base(owningKlass, name)
        {
        }

        public override void Accept(IFieldVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override string TypeName => "bool";

        public bool Default { get; set; }

        /// <summary>
        /// Convert this field's default value to an invariant string representation.  For standard data types
        /// expect back an invariant string represenatation (i.e. convert all alt-formats to a single invariant
        /// format).
        ///
        /// Note: the string has not been escaped for escaping context-sensitive characters.
        /// </summary>
        /// <returns>A representation of the field's default value.  eg. "True" or "False".</returns>
        public override string DefaultAsText()
        {
            // bool.ToString gives "True" or "False", capitalised the same in every culture.
            return Default.ToString();
        }

        /// <summary>
        /// Create an instance of this field.
        /// </summary>
        public override Instance CreateInstance(CompositeInstance parent)
            => new BoolInstance(this, parent);
    }
}
