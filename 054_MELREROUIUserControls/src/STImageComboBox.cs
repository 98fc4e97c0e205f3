/*
 * Wraps an ImageComboBoxEdit whose items can carry an SVG icon. A single SvgImageCollection owned
 * by the control serves as both small and large image list. Add(STImageComboBoxItem) puts the
 * item's image into that collection and stores an ImageComboBoxItem that points at the image's
 * index, with the source item as its value. Fill replaces all items and then selects the first one
 * if none is selected. Dispose releases the collection and sets it to null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
    [System.ComponentModel.ToolboxItem(true)]
    public class STImageComboBox : ImageComboBoxEdit
    {
        /// <summary>
        /// Add checks this field, so once Dispose has set it to null, image-aware adds return -1.
        /// </summary>
        private SvgImageCollection _imageCollection = new SvgImageCollection();

        public STImageComboBox()
        {
            //
            // defaults
            Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            Properties.PopupSizeable = true;

            //
            // entry control images and large images
            Properties.SmallImages = _imageCollection;
            // One instance serves both lists, so a single image index is valid in the edit box and
            // in the popup alike.
            Properties.LargeImages = _imageCollection;
        }


        /// <summary>
        /// Gets the amount of items available.
        /// </summary>
        /// <returns>An int.</returns>
        public int ItemCount => Properties.Items.Count;

        public ComboBoxItemCollection Items => Properties.Items;

        public new int Add(object item) => Properties.Items.Add(item);

        /// <summary>
        /// Adds a <see cref="STImageComboBoxItem"/>.
        /// </summary>
        /// <param name="item">Item to add.</param>
        /// <returns>The index of the added item or -1 if the image was null or add process failed to add the item.</returns>
        public int Add(STImageComboBoxItem item)
        {
            //
            // validate
            Argument.NotNull(item, "item");

            //
            // abort if no image colection exists
            if (_imageCollection == null)
                return -1;

            //
            // abort if no image
            if (item.Image == null)
                return Items.Add(new ImageComboBoxItem(item.Text, item, -1));

            //
            // add image, never create duplicates
            _imageCollection.Add(item.Image);

            //
            // obtain image index then add item
            var imageIndex = _imageCollection.IndexOf(item.Image);

            // The item's Value is the STImageComboBoxItem itself, so
            // GetSelectedValued<STImageComboBoxItem>() returns that same item.
            return Items.Add(new ImageComboBoxItem(item.Text, item, imageIndex));
        }

        /// <summary>
        /// Begins update to the UI.
        /// </summary>
        public new void BeginUpdate() => base.BeginUpdate();

        public void ClearItems() => Properties.Items.Clear();

        /// <summary>
        /// Disposes all items.
        /// </summary>
        public void DisposeItems()
        {
            foreach (IDisposable item in Properties.Items.OfType<IDisposable>())
                item.Dispose();
        }

        /// <summary>
        /// Ends update of the UI.
        /// </summary>
        public new void EndUpdate()
        {
            base.EndUpdate();
        }

        /// <summary>
        /// Each item goes straight to Properties.Items.Add rather than through
        /// Add(STImageComboBoxItem), so none of their images is registered in the collection.
        /// </summary>
        public void Fill<TItem>(IList<TItem> items)
        {
            Argument.NotNull(items, "items");

            Properties.BeginUpdate();
            Properties.Items.Clear();

            foreach (var item in items)
                Properties.Items.Add(item);

            // This runs inside the BeginUpdate/EndUpdate pair, so the default selection is in
            // place before the control redraws.
            FindBestSelectedItem();
            Properties.EndUpdate();
        }

        public void AddRange(object[] items) => Items.AddRange(items);

        public void FindBestSelectedItem()
        {
            // For example, with 3 items and SelectedIndex -1 this picks 0, with SelectedIndex 2 it
            // keeps 2, and with no items it stays -1.
            SelectedIndex = SelectedIndex == -1 && Properties.Items.Count > 0 ? 0 : SelectedIndex;
        }

        public ImageComboBoxItem FindByVisibleText(string visibleText)
        {
            // The match compares Description, the displayed text, ordinal and case-insensitive,
            // and returns the first hit, or null when nothing matches.
            return Items.OfType<ImageComboBoxItem>().FirstOrDefault(item => string.Equals(item.Description, visibleText, StringComparison.OrdinalIgnoreCase));
        }

        public T GetSelectedValued<T>()
        {
            // With no selection this returns default(T); if the stored Value is not a T, the cast
            // throws.
            return SelectedItem == null ? default : (T)((ImageComboBoxItem)SelectedItem).Value;
        }

        public T[] SelectItems<T>()
        {
            // Cast throws if any item is not an ImageComboBoxItem, and the (T) cast throws on any
            // Value that isn't a T.
            return Items.Cast<ImageComboBoxItem>().Select(i => (T)i.Value).ToArray();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                //
                // toss image collection
                _imageCollection?.Dispose();
                // Setting the field to null after disposing makes a second Dispose skip the
                // collection and makes later Add calls return -1.
                _imageCollection = null;
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Holds the Image and Text that Add(STImageComboBoxItem) reads: Text becomes the description
    /// shown in the list and Image the icon. These are separate fields from the base item's own
    /// values.
    /// </summary>
    public class STImageComboBoxItem : ImageComboBoxItem
    {

        private DevExpress.Utils.Svg.SvgImage _image;
        private string _text;

        [global::System.ComponentModel.Description("Image associated with item.")]
        [global::System.ComponentModel.Localizable(true)]
        [global::System.ComponentModel.Category("Appearance")]
        public DevExpress.Utils.Svg.SvgImage Image { get { return this._image; } set { this._image = value; } }

        [global::System.ComponentModel.Description("Text associated with item.")]
        [global::System.ComponentModel.Localizable(true)]
        [global::System.ComponentModel.Category("Appearance")]
        public string Text { get { return this._text; } set { this._text = value; } }

    }

}
