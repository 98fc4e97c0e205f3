/*
 * Holds one autocomplete suggestion: the text shown, the text inserted, the field and class it
 * relates to, and a hint. CompareTo sorts items by display text, and ToString returns that text,
 * so a list can show items directly.
 */
using System;

namespace ParseLibrary.Interfaces
{
    public class AutoCompleteItem : IComparable<AutoCompleteItem>
    {
        public string DisplayText;
        public string CompleteText;

        public AutoCompleteItem(string displayText, string completeText, Field field, Klass specificClass, string hintText)
        {
            DisplayText = displayText;
            CompleteText = completeText;
            Field = field;
            SpecificClass = specificClass;
            HintText = hintText;
        }

        public override string ToString()
        {
            return DisplayText;
        }

        public int CompareTo(AutoCompleteItem other)
        {
            // Uses culture-sensitive string comparison, and throws if other is null or this item's
            // DisplayText is null.
            return DisplayText.CompareTo(other.DisplayText);
        }

        public string HintText { get; set; }
        public Field Field { get; set; }
        public Klass SpecificClass { get; set; }
        public bool OutlineOnly { get; set; }
        public object Tag { get; set; }
    }
}
