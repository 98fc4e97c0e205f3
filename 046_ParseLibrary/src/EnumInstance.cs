/*
 * Holds an enum field value as its text and resolves it against the field's EnumDef. ParseValue
 * only validates the token, and EnumItem looks up the current StringValue in the definition's
 * items on each read.
 */
namespace ParseLibrary
{
    using System.Text;

    public class EnumInstance : PrimitiveInstance
    {
        public EnumInstance(Field field, CompositeInstance parent) : base(field, parent)
        {
            EnumDef = EnumField.OfEnumDef;
        }

        public EnumDef EnumDef { get; private set; }

        /// <summary>
        /// Yields null when the text names no item in the definition.
        /// </summary>
        public EnumItem EnumItem => EnumDef.Items.TryGetValue(StringValue, out EnumItem item) ? item : null;

        public EnumField EnumField => (EnumField)Field;

        private string GetErrorText()
        {
            StringBuilder errorText = new StringBuilder();
            errorText.AppendLine("Field '" + Field.Name + "' should have one of the following values:");
            foreach (var kv in EnumDef.Items)
                errorText.AppendLine(" * " + kv.Key);
            return errorText.ToString();
        }

        public override void ParseValue(Token t)
        {

            if (t.Type != TokenType.Token || !EnumDef.Items.ContainsKey(t.Text))
                ValueToken.AddError(ErrorNumber.Unexpected, GetErrorText());
        }

        /// <summary>
        /// True only when both sides resolve to items with the same ItemName. If either text is
        /// unknown the result is false, even for identical text.
        /// </summary>
        public override bool ValueEquals(Instance instance) => (instance is EnumInstance other && EnumItem != null && other.EnumItem != null) ? EnumItem.ItemName == other.EnumItem.ItemName : false;
    }
}
