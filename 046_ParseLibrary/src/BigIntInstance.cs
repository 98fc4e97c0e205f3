/*
 * Holds an arbitrary-size integer field value, keeping a parsed BigInteger alongside its text.
 * ParseValue checks that the token is an int literal, parses it into the backing field, and
 * reports range errors against the field's optional minimum and maximum. The StringValue setter is
 * a second way in and stores canonical text when parsing works.
 */
using System.Numerics;

namespace ParseLibrary
{
    public class BigIntInstance : PrimitiveInstance
    {
        private BigInteger bigIntValue;

        public BigIntInstance(Field field, CompositeInstance parent) : base(field, parent) { }

        public BigInteger BigIntValue => bigIntValue;

        public override string StringValue
        {
            set
            {
                // Successful parses are normalised through ToString, so " +007" is stored as "7".
                // Text that fails to parse is stored exactly as given.
                if (BigInteger.TryParse(value, out bigIntValue))
                    stringValue = bigIntValue.ToString();
                else
                    stringValue = value;
            }
        }

        private BigIntField BigIntField => (BigIntField)Field;

        public override Highlight Highlight => Highlight.Literal;

        public override void ParseValue(Token t)
        {
            if (t.Type != TokenType.Int)
            {
                Token.AddError(ErrorNumber.Unexpected, "Field '" + Field.Name + "' should have an int literal value (digits, optionally proceeded by a negation '-' sign)");
                return;
            }
            if (!BigInteger.TryParse(t.Text, out bigIntValue))
                ValueToken.AddError(ErrorNumber.IntOutOfRange, "Field '" + Field.Name + "' should have a big_int value.");
            // Each bound is checked only when set, so a missing MinimumValue or MaximumValue
            // leaves that side open. Bounds are inclusive: a value equal to either limit passes.
            if (BigIntField.MinimumValue.HasValue)
                if (BigIntValue < BigIntField.MinimumValue.Value)
                    ValueToken.AddError(ErrorNumber.IntOutOfRange, "Field '" + Field.Name + "' should have an big_int value greater than or equal to '" + BigIntField.MinimumValue.ToString() + "'.");
            if (BigIntField.MaximumValue.HasValue)
                if (BigIntValue > BigIntField.MaximumValue.Value)
                    ValueToken.AddError(ErrorNumber.IntOutOfRange, "Field '" + Field.Name + "' should have an big_int value less than or equal to '" + BigIntField.MaximumValue.ToString() + "'.");

        }

        /// <summary>
        /// Returns false for any other instance type, even one holding the same number.
        /// </summary>
        public override bool ValueEquals(Instance instance) => (instance is BigIntInstance) ? BigIntValue == ((BigIntInstance)instance).BigIntValue : false;
    }
}
