/*
 * Holds a time field value as a Time and keeps stringValue in step with it. ParseValue and the
 * StringValue setter both try Time.TryParse and store successes through TimeValue, which rewrites
 * the text from Time's ToString. Text passed to StringValue that does not parse is kept verbatim.
 */
namespace ParseLibrary
{
    using ParseLibrary.Utilities;

    public class TimeInstance : PrimitiveInstance
    {
        private Time timeValue;

        public TimeInstance(Field field, CompositeInstance parent) : base(field, parent) { }

        public Time TimeValue
        {
            get => timeValue;
            set
            {
                timeValue = value;
                stringValue = timeValue.ToString();
            }
        }

        public override string StringValue
        {
            set
            {
                // On success the value is reassigned through TimeValue only to refresh stringValue
                // to its canonical form.
                if (Time.TryParse(value, out timeValue))
                    TimeValue = timeValue;
                else
                    stringValue = value;
            }
        }

        private TimeField TimeField => (TimeField)Field;

        public override Highlight Highlight => Highlight.Literal;

        public override void ParseValue(Token t)
        {
            if (t.Type != TokenType.DateTime)
                Token.AddError(ErrorNumber.InvalidDateOrTime, "Field '" + Field.Name + "' should have an time literal value of format: " + DateTimeUtilities.TimeFormat);

            // Both checks can fire for one token, because a token that is not a date-time literal
            // and unparsable text each add their own error.
            if (!Time.TryParse(t.Text, out Time tv))
                Token.AddError(ErrorNumber.InvalidDateOrTime, "Field '" + Field.Name + "' should have an time literal value of format: " + DateTimeUtilities.TimeFormat + " or " + DateTimeUtilities.HoursMinutesFormat);
            TimeValue = tv;
        }

        /// <summary>
        /// Any other instance type compares unequal.
        /// </summary>
        public override bool ValueEquals(Instance instance) => (instance is TimeInstance) ? TimeValue == ((TimeInstance)instance).TimeValue : false;
    }
}
