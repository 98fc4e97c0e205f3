using System.Drawing;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// Represents a single cell segment of a Healing Segmented cell style.
    /// </summary>
    public sealed class CellSegment
    {
        /// <summary>
        /// All fields are set once in the constructor, so a segment never changes after it is
        /// built.
        /// </summary>
        private readonly Color _color;
        private readonly float _percent;
        private readonly StringFormat _stringFormat;
        private readonly string _text;

        /// <summary>
        /// Instantiates a new instance of <see cref="CellSegment"/>.
        /// </summary>
        /// <param name="color">The cell segment color.</param>
        /// <param name="percent">The cell segment percentage.</param>
        public CellSegment(Color color, float percent)
            : this(color, percent, null) {
        }

        /// <summary>
        /// Instantiates a new instance of <see cref="CellSegment"/>.
        /// </summary>
        /// <param name="color">The cell segment color.</param>
        /// <param name="percent">The cell segment percentage.</param>
        /// <param name="text">Optional, the cell segment text.</param>
        public CellSegment(Color color, float percent, string text)
            : this(color, percent, text, StringFormat.GenericDefault) {
        }

        /// <summary>
        /// Instantiates a new instance of <see cref="CellSegment"/>.
        /// </summary>
        /// <param name="color">The cell segment color.</param>
        /// <param name="percent">The cell segment percentage.</param>
        /// <param name="text">Optional, the cell segment text.</param>
        /// <param name="stringFormat">The cell segment <see cref="StringFormat"/>.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when the given stringFormat is null.</exception>
        public CellSegment(Color color, float percent, string text, StringFormat stringFormat) {
            // Text may be null, but the format may not, because the renderer passes it straight to
            // DrawText.
            Argument.NotNull(stringFormat, nameof(stringFormat));

            _color = color;
            // Percent is a fraction of the cell width, not 0-100: the renderer multiplies it by
            // the width, so 0.25 on a 200 pixel cell gives 50 pixels.
            _percent = percent;
            _text = text;
            _stringFormat = stringFormat;
        }

        /// <summary>
        /// Gets the cell segment color.
        /// </summary>
        public Color Color => _color;

        /// <summary>
        /// Gets the cell segment percent.
        /// </summary>
        public float Percent => _percent;

        /// <summary>
        /// Gets the cell segment <see cref="StringFormat"/>.
        /// </summary>
        public StringFormat StringFormat => _stringFormat;

        /// <summary>
        /// Gets the cell segment string.
        /// </summary>
        public string Text => _text;

    }
}
