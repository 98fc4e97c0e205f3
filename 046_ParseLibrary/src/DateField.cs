using System;

namespace ParseLibrary
{
    /// <summary>
    /// Date-only field whose default uses the library's own Date type.
    /// </summary>
    public class DateField : PrimitiveField
    {
        public DateField(Klass owningKlass, string name) :
            base(owningKlass, name)
        { }

        public override void Accept(IFieldVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override string TypeName => "date";

        public Utilities.Date Default { get; set; }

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
            // The text comes entirely from Utilities.Date.ToString.
            return Default.ToString();
        }

        /// <summary>
        /// Create an instance of this field.
        /// </summary>
        public override Instance CreateInstance(CompositeInstance parent)
            => new DateInstance(this, parent);
    }
}
