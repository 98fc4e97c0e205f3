using System.ComponentModel;
using System.Diagnostics;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// Represents a combobox item where the value is not simply a string object, but a struct (enum, int, etc).
    /// </summary>
    /// <typeparam name="T">The value type of the item.</typeparam>
    [DebuggerDisplay("{Value}", Name = "{VisibleText}")]
    public sealed class ComboBoxItem<T>
    {
        /// <summary>
        /// The value is fixed, but the text can be changed later, for example after localisation.
        /// </summary>
        private readonly T _value;
        private string _visibleText;

        /// <summary>
        /// Instantiates a new instance of <see cref="ComboBoxItem{T}"/>.
        /// </summary>
        /// <param name="visibleText">The item visible text.</param>
        /// <param name="value">The combobox item value.</param>
        public ComboBoxItem([Localizable(true)] string visibleText, T value) {
            // A null text makes ToString return null, so the combo box would show an empty entry.
            _visibleText = visibleText;
            _value = value;
        }

        /// <summary>
        /// The item value.
        /// </summary>
        public T Value => _value;

        /// <summary>
        /// The visible item text.
        /// </summary>
        [Localizable(true)]
        public string VisibleText {
            get => _visibleText;
            set => _visibleText = value;
        }

        /// <summary>
        /// Returns a string representation of the current <see cref="ComboBoxItem{T}"/>.
        /// </summary>
        /// <returns>A string with the visible item text.</returns>
        public override string ToString() => _visibleText;
    }
}
