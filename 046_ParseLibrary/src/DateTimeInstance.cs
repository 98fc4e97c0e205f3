/*
 * Holds a date_time field value as a System.DateTime whose text is fixed to
 * DateTimeUtilities.DateTimeFormat. StringValue and ParseValue both parse with TryParseExact
 * against that one format. Each stores its parsed value through DateTimeValue, so stringValue is
 * reformatted from the DateTime.
 */
namespace ParseLibrary
{
    using ParseLibrary.Utilities;
    using System;
    using System.Globalization;

    public class DateTimeInstance : PrimitiveInstance
    {
        private DateTime dateTimeValue;

        public DateTimeInstance(Field field, CompositeInstance parent) : base(field, parent) { }

        public DateTime DateTimeValue
        {
            get => dateTimeValue;
            set
            {
                dateTimeValue = value;
                // Uses the same pattern that TryParseExact accepts, so text read in and text
                // written out share one layout.
                stringValue = dateTimeValue.ToString(DateTimeUtilities.DateTimeFormat);
            }
        }

        public override string StringValue
        {
            set
            {
                // A null format provider means the current culture supplies separators and month
                // names. DateTimeStyles.None rejects leading or trailing whitespace that the
                // format does not include.
                if(DateTime.TryParseExact(value, DateTimeUtilities.DateTimeFormat, null, DateTimeStyles.None, out dateTimeValue))
                    DateTimeValue = dateTimeValue;
                else
                    stringValue = value;
            }
        }

        private DateTimeField DateTimeField => (DateTimeField)Field;

        public override Highlight Highlight => Highlight.Literal;

        public override void ParseValue(Token t)
        {
            if (t.Type != TokenType.DateTime)
                Token.AddError(ErrorNumber.InvalidDateOrTime, "Field '" + Field.Name + "' should have an date_time literal value of format: " + DateTimeUtilities.DateTimeFormat);

            if(!DateTime.TryParseExact(t.Text, DateTimeUtilities.DateTimeFormat, null, DateTimeStyles.None, out DateTime dtv))
                Token.AddError(ErrorNumber.InvalidDateOrTime, "Field '" + Field.Name + "' should have an date_time literal value of format: " + DateTimeUtilities.DateTimeFormat);
            DateTimeValue = dtv;
        }

        /// <summary>
        /// Returns false for any other instance type.
        /// </summary>
        public override bool ValueEquals(Instance instance) => (instance is DateTimeInstance) ? DateTimeValue == ((DateTimeInstance)instance).DateTimeValue : false;
    }
}
