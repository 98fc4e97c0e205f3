using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
    [ToolboxItem(true)]
    public sealed class STCheckedListBox : CheckedListBoxControl
    {
        #region Constructors

        public STCheckedListBox()
        {
            // A single click toggles the check box, with no need to select the row first.
            CheckOnClick = true;
            // Shift and Ctrl selection work on rows independently of their check state.
            SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
        }

        #endregion

        #region Public Methods

        public void CheckItemAt(int index)
        {
            // Indexes out of range, such as -1 for "nothing found", are ignored rather than
            // throwing.
            if (index > -1 && index < Items.Count)
            {
                SetItemChecked(index, true);
            }
        }

        /// <exception cref="ArgumentNullException"> Argument <paramref name="items"/> is null. </exception>
        public void CheckItems<TItem>(IReadOnlyCollection<TItem> items) where TItem : class
        {
            Argument.NotNull(items, "items");

            // An empty collection returns early, so no check batch is opened.
            if (items.Count == 0)
            {
                return;
            }

            // OPTIMIZATION: Put all items in a hash so that is O(1) to check for existence.
            HashSet<TItem> itemsToCheck = new HashSet<TItem>(items);

            // Matching uses TItem's equality, which is reference equality unless TItem overrides
            // Equals. Duplicates in items collapse. Items that are not already checked stay
            // unchecked.
            SetItemsCheckState<TItem>(true, itemsToCheck.Contains);
        }

        /// <exception cref="ArgumentNullException"> Argument <paramref name="items"/> is null. </exception>
        public void Fill<TItem>(IReadOnlyCollection<TItem> items)
        {
            Argument.NotNull(items, "items");

            BeginUpdate();
            try
            {
                // The whole list is replaced, so earlier items and their check states are lost.
                Items.Clear();

                foreach (TItem item in items)
                {
                    Items.Add(item);
                }
            }
            finally
            {
                // In finally so painting resumes even if adding an item throws.
                EndUpdate();
            }
        }

        public TItem ItemAt<TItem>(int index) where TItem : class
        {
            CheckedListBoxItem item = base.Items[index];

            // If item is already of type TItem, cast and return
            // (This is the case when the CheckedItemsCollection is enumerated. This does NOT apply to the Items property.)
            if (item is TItem result)
            {
                return result;
            }

            // Otherwise, get value and cast to TItem
            // (This is the case when the Items property is enumerated. This does NOT apply to the CheckedItemsCollection.)
            return item.Value as TItem;
        }

        /// <exception cref="ArgumentNullException"> Argument <paramref name="predicate"/> is null. </exception>
        public void RemoveItems<TItem>(Func<TItem, bool> predicate) where TItem : class
        {
            Argument.NotNull(predicate, "predicate");

            HashSet<int> indexes = new HashSet<int>();

            // Figure out which indexes to remove
            for (int i = 0; i < Items.Count; i++)
            {
                // The predicate gets null for items whose value is not a TItem, so it must handle
                // null.
                if (predicate(ItemAt<TItem>(i)))
                {
                    indexes.Add(i);
                }
            }

            // Remove them all
            BeginUpdate();
            try
            {
                // CRITICAL: Even though hash sets have no defined enumeration order, in this context, because they contain all ints that are being added below via the content of the for loop, they WILL be returned in ascending order.
                // See: http://stackoverflow.com/a/7568955/113102
                // Therefore, minimal mathematical proof says:
                // HashSet will be enumerated in ascending order (referred to as h), where h[i] <= h[i + 1] if i < indexes.Count - 1.
                // That means by getting the reverse order (as we are doing), we are actually enumerating the items in the opposite order specified above (descending order to be specific), where h[i] >= h[i + 1] if i < indexes.Count - 1.
				// We reverse the order for removing elements so we don't shift (and therefore affect the position/index of) contained items.
				IEnumerable<int> enumerable = indexes.Reverse();
                foreach (int i in enumerable)
                {
                    Items.RemoveAt(i);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        public IReadOnlyList<TItem> SelectCheckedListBoxItems<TItem>() where TItem : CheckedListBoxItem
        {
            // OfType skips entries of other types instead of throwing.
            return CheckedItems.OfType<TItem>().ToArray();
        }

        public IReadOnlyList<TItem> SelectCheckedValues<TItem>()
        {
            // The cast throws InvalidCastException for a value of another type, and
            // NullReferenceException for a null value when TItem is a value type.
            return CheckedItems.OfType<CheckedListBoxItem>()
                               .Select(item => (TItem) item.Value) // Item interval enumerator is selected, which will cast the underlying content (which may not be TItem) to TItem
                               .ToArray();
        }

        public IReadOnlyList<TItem> SelectValues<TItem>()
        {
            // This covers every item, checked or not, and has no OfType filter, so one foreign
            // value makes the whole call throw.
            return Items.Select(item => (TItem) item.Value) // Item interval enumerator is selected, which will cast the underlying content (which may not be TItem) to TItem
                        .ToArray();
        }

        /// <exception cref="ArgumentNullException"> Argument <paramref name="predicate"/> is null. </exception>
        public void SetItemsCheckState<TItem>(bool value, Func<TItem, bool> predicate) where TItem : class
        {
            Argument.NotNull(predicate, "predicate");

            base.BeginItemsCheck();
            try
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if (predicate(ItemAt<TItem>(i)))
                    {
                        // Items that do not match keep their current state; they are not set to
                        // the opposite of value.
                        SetItemChecked(i, value);
                    }
                }
            }
            finally
            {
                // In finally so the batch is always closed, even when the predicate throws.
                base.EndItemsCheck();
            }
        }

        #endregion
    }
}
