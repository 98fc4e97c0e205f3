using System;
using System.Globalization;

namespace ParseLibrary
{
    /// <summary>
    /// Date-and-time field with a value-type default.
    /// </summary>
    public class DateTimeField : PrimitiveField
    {
        public DateTimeField(Klass owningKlass, string name) :
            base(owningKlass, name)
        {}

        public override void Accept(IFieldVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override string TypeName => "date_time";

        /// <summary>
        /// Unset it is DateTime.MinValue, so check HasDefault before trusting it.
        /// </summary>
        public DateTime Default { get; set; }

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
            // Formatted with the invariant culture, so this text is the same from
            // machine to machine.
            return Default.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Create an instance of this field.
        /// </summary>
        public override Instance CreateInstance(CompositeInstance parent)
            => new DateTimeInstance(this, parent);
    }
}
