namespace ParseLibrary
{
    /// <summary>
    /// A piece of inline content: either a field or literal text.
    /// </summary>
    public abstract class Inline { }

    public class InlineField : Inline
    {
        public InlineField(Field f)
        {
            Field = f;
        }
        /// <summary>
        /// The field that is inlined.
        /// </summary>
        public Field Field { get; private set; }
    }

    public class InlineText : Inline
    {
        public InlineText(string text)
        {
            Text = text;
        }
        /// <summary>
        /// The text that is inlined.
        /// </summary>
        public string Text { get; private set; }
    }
}
