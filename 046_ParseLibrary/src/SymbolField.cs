namespace ParseLibrary
{
    /// <summary>
    /// Symbol field whose default is either fixed text or, through the flag below, a new GUID.
    /// </summary>
    public class SymbolField : PrimitiveField
    {
        public SymbolField(Klass owningKlass, string name) :
            base(owningKlass, name)
        {}

        public override void Accept(IFieldVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override string TypeName => "symbol";

        public string Default { get; set; }
  
        /// <summary>
        /// DefaultAsText still returns Default only; any GUID generation is done outside this
        /// class.
        /// </summary>
        public bool DefaultWithNewGuid { get; set; }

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
            // Null means no default, the same as for StringField.
            return Default;
        }

        /// <summary>
        /// Create an instance of this field.
        /// </summary>
        public override Instance CreateInstance(CompositeInstance parent)
            => new SymbolInstance(this, parent);
    }
}
