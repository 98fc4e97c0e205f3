using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using MELRERO.BusinessObjects;
using MELRERO.Core;

namespace MELRERO.UI.Controllers
{
    /// <summary>Represents a view item within a document.</summary>
    [DebuggerDisplay("Text = {Text}, ItemType = {ItemType}")]
    internal sealed class ViewItem : UniqueObject
    {
        /// <summary>
        /// All fields are readonly and set once in the constructor, so a view item never changes
        /// after creation.
        /// </summary>
        private readonly NamedItem _itemType;
        /// <summary>
        /// Exposed unchanged through OnClickAsync; whoever invokes the click awaits the returned
        /// task.
        /// </summary>
        private readonly Func<Task> _onClickAsync;
        private readonly Control _owner;

        private readonly SvgImage _svgImage;
        private readonly string _text;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewItem" /> class.
        /// </summary>
        /// <param name="svgImage">The svg image.</param>
        /// <param name="text">The text.</param>
        /// <param name="owner">The owner.</param>
        /// <param name="itemType">Type of the item.</param>
        /// <param name="onClickAsync">The on click.</param>
        public ViewItem(SvgImage svgImage, string text, Control owner, NamedItem itemType, Func<Task> onClickAsync)
        {
            // Only the click callback is required; the image, text, owner and item type may be
            // null and are stored as given.
            Argument.NotNull(onClickAsync, nameof(onClickAsync));

            _text = text;
            _svgImage = svgImage;
            _owner = owner;
            _itemType = itemType;
            _onClickAsync = onClickAsync;
        }

        /// <summary>Gets the type of the item.</summary>
        internal NamedItem ItemType => _itemType;

        /// <summary>Gets the on click.</summary>
        internal Func<Task> OnClickAsync => _onClickAsync;

        /// <summary>Gets the owner.</summary>
        internal Control Owner => _owner;

        /// <summary>Gets the SVG image.</summary>
        internal SvgImage SvgImage => _svgImage;

        /// <summary>Gets the text.</summary>
        internal string Text => _text;
    }
}
