/*
 * Holds a date field value as a Date and keeps stringValue in step with it. The DateValue setter
 * and a successful parse in StringValue both rewrite the text from the Date's own ToString, so the
 * stored text is canonical. ParseValue reports an error when the token is not a date-time literal
 * or does not parse as a Date.
 */
namespace ParseLibrary
{
    using ParseLibrary.Utilities;
    using System;

    public class DateInstance : PrimitiveInstance
    {
        private Date dateValue;

        public DateInstance(Field field, CompositeInstance parent) : base(field, parent) { }

        public Date DateValue
        {
            get => dateValue;
            set
            {
                dateValue = value;
                stringValue = dateValue.ToString();
            }
        }

        public override string StringValue
        {
            set
            {
                // On success the parsed value goes back through DateValue only to refresh
                // stringValue to its canonical form. Text that does not parse is kept verbatim.
                if (Date.TryParse(value, out dateValue))
                    DateValue = dateValue;
                else
                    stringValue = value;
            }
        }

        private DateField DateField => (DateField)Field;

        public override Highlight Highlight => Highlight.Literal;

        public override void ParseValue(Token t)
        {
            if (t.Type != TokenType.DateTime)
                Token.AddError(ErrorNumber.InvalidDateOrTime, "Field '" + Field.Name + "' should have an date literal value of format: " + DateTimeUtilities.DateFormat);

            if (!Date.TryParse(t.Text, out Date dtv))
                Token.AddError(ErrorNumber.InvalidDateOrTime, "Field '" + Field.Name + "' should have an date literal value of format: " + DateTimeUtilities.DateFormat);
            DateValue = dtv;
        }

        /// <summary>
        /// Other instance types never compare equal, whatever their text.
        /// </summary>
        public override bool ValueEquals(Instance instance) => (instance is DateInstance) ? DateValue == ((DateInstance)instance).DateValue : false;

    }
}
