using System.Numerics;

namespace ParseLibrary
{
    /// <summary>
    /// Arbitrary-size integer field, for values beyond the range of int.
    /// </summary>
    public class BigIntField : PrimitiveField
    {
        public BigIntField(Klass owningKlass, string name) :
            base(owningKlass, name)
        {}

        public override void Accept(IFieldVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override string TypeName => "big_int";
        /// <summary>
        /// Null means no lower limit; the same holds for MaximumValue.
        /// </summary>
        public BigInteger? MinimumValue { get; set; }
        public BigInteger? MaximumValue { get; set; }

        /// <summary>
        /// Reads zero when never set, so HasDefault is what tells a real default from no default.
        /// </summary>
        public BigInteger Default { get; set; }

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
            // Produces plain decimal digits with a leading minus sign when negative.
            return Default.ToString();
        }

        /// <summary>
        /// Create an instance of this field.
        /// </summary>
        public override Instance CreateInstance(CompositeInstance parent)
            => new BigIntInstance(this, parent);
    }
}
