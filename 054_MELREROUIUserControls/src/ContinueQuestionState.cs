using System.ComponentModel;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// The texts of a continue question and its footer option ("warn next time"); the dialog writes
    /// the option's final state back to <see cref="OptionValue"/>.
    /// </summary>
    public sealed class ContinueQuestionState
    {
        public ContinueQuestionState(
            [Localizable(true)] string text,
            [Localizable(true)] string caption,
            [Localizable(true)] string secondaryText,
            [Localizable(true)] string optionText,
            bool optionValue)
        {
            Text = text;
            Caption = caption;
            SecondaryText = secondaryText;
            OptionText = optionText;
            OptionValue = optionValue;
        }

        public string Caption { get; }

        public string Text { get; }

        public string SecondaryText { get; }

        public string OptionText { get; }

        public bool OptionValue { get; set; }
    }
}
