using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
    [ToolboxItem(true)]
    public sealed class STComboBox : ComboBoxEdit
    {
        private readonly bool _designMode;

        public STComboBox()
        {
            // Kept in a field because the size handler below needs the design mode check after
            // construction.
            _designMode = ControlExtensions.IsActuallyDesignMode();

            //
            // defaults
            Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            Properties.PopupSizeable = true;
            SizeChanged += STComboBoxSizeChanged;
        }

        /// <summary>
        /// Gets the amount of items available.
        /// </summary>
        /// <returns>An int.</returns>
        public int ItemCount => Properties.Items.Count;

        public ComboBoxItemCollection Items => Properties.Items;

        /// <summary>
        /// Adds an item.
        /// </summary>
        /// <param name="item">Item to add (cannot be null).</param>
        public new int Add(object item) =>
            Properties.Items.Add(item);

        /// <summary>
        /// Adds a range of items.
        /// </summary>
        /// <param name="items">Items to add (cannot be null).</param>
        public void AddRange(object[] items) => Items.AddRange(items);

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
            // A list-only combo with no selection and at least one item gets the first item
            // selected, so it never shows blank.
            if ((Properties.TextEditStyle == TextEditStyles.HideTextEditor) && (SelectedIndex == -1) &&
                (ItemCount > 0))
                SelectedIndex = 0;

            base.EndUpdate();
        }

        /// <summary>
        /// Takes a bindable reference convert to items in the combo box.
        /// </summary>
        /// <typeparam name="TItem">Type of item to add to the combo box.</typeparam>
        /// <param name="items">Items to add to the combo box.</param>
        public void Fill<TItem>(IReadOnlyCollection<TItem> items)
        {
            Argument.NotNull(items, "items");

            Properties.BeginUpdate();
            Properties.Items.Clear();

            // Both the item and the index are cleared, so FindBestSelectedItem sees -1 and picks
            // index 0 again.
            SelectedItem = null;
            SelectedIndex = -1;

            foreach (var item in items)
                Properties.Items.Add(item);

            FindBestSelectedItem();
            Properties.EndUpdate();
        }

        /// <summary>
        /// Selects index 0 only when nothing is selected and items exist; any current selection is
        /// left alone.
        /// </summary>
        public void FindBestSelectedItem()
        {
            SelectedIndex = (SelectedIndex == -1) && (Properties.Items.Count > 0) ? 0 : SelectedIndex;
        }

        /// <summary>
        /// Obtains the value of the selected item for the <see cref="ComboBoxItem{T}" />.
        /// </summary>
        /// <typeparam name="T">Value type to of the item.</typeparam>
        /// <returns>If an item exists and is of the given type the value of the item, if not then default (null).</returns>
        public T? GetSelectedComboBoxItemValue<T>()
            where T : struct
        {
            //
            // get an early exit out of the way if there is no index
            if (SelectedIndex < 0)
                return null;

            // Throws InvalidCastException when the selected item is not a ComboBoxItem<T>, unlike
            // GetSelectedValueAsInt32, which returns null.
            return ((ComboBoxItem<T>)SelectedItem).Value;
        }

        /// <summary>
        /// Gets the selected value as an <see cref="int"/> type.
        /// </summary>
        /// <returns>The selected item as an int or null.</returns>
        public int? GetSelectedValueAsInt32()
        {
            if (SelectedIndex < 0)
                return null;

            //
            // cast the selected item, if the cast fails there is no other value available to return
            return (Items[SelectedIndex] as ComboBoxItem<int>)?.Value;
        }

        public int IndexOf(object item) =>
            Properties.Items.IndexOf(item);

        public void Insert(int index, object item) => Items.Insert(index, item);

        /// <summary>
        /// <para>Raises the <see cref="KeyPress"/> event</para>
        /// </summary>
        /// <param name="e">A <see cref="KeyPressEventArgs"/> that contains the event data.</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            Argument.NotNull(e, "e");

            // In editable mode, Backspace with text selected deletes just the selection and leaves
            // the caret at its start; other keys go to the base handling.
            if (Properties.TextEditStyle == TextEditStyles.Standard)
            {
                int selectedLength = SelectionLength;
                if (e.KeyChar == (char)8 && selectedLength != 0)
                {
                    int index = SelectionStart;
                    string text = Text.Remove(index, selectedLength);
                    EditValue = text;
                    Select(index, 0);
                    e.Handled = true;
                    return;
                }
            }

            base.OnKeyPress(e);
        }

        public void SelectIndexWithValue<T>(T value)
            where T : struct
        {
            // Selects the first item with an equal value; when nothing matches the selection stays
            // as it is.
            var match = Properties.Items.OfType<ComboBoxItem<T>>().FirstOrDefault(item => item.Value.Equals(value));
            if (match != null)
                SelectedIndex = Properties.Items.IndexOf(match);
        }

        public void SelectItem<T>(T value)
            where T : class
        {
            var match = Properties.Items.OfType<T>().FirstOrDefault(item => item.Equals(value));
            if (match != null)
                SelectedIndex = Properties.Items.IndexOf(match);
        }

        public T[] SelectItems<T>()
        {
            return Items.OfType<T>().ToArray();
        }

        private void STComboBoxSizeChanged(object sender, EventArgs e)
        {
            if (_designMode) return;
            var size = Size;
            // The popup is at least as wide as the editor and twice its height.
            Properties.PopupFormMinSize = new System.Drawing.Size(size.Width, size.Height * 2);
        }
    }
}
