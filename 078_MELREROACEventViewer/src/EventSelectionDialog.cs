using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MELRERO.UI.UserControls;
using MELRERO.AC.EventViewer.Properties;

namespace MELRERO.AC.EventViewer
{
    internal sealed partial class EventSelectionDialog : STForm
    {
        #region Construction
        /// <summary>
        /// Constructs an instance of <see cref="EventSelectionDialog" />class.
        /// </summary>
        internal EventSelectionDialog(List<int> enabledEvents)
        {
            // The list must be created before it is filled below.
            InitializeComponent();

            STCheckedListBox stEventsCheckedListBox = this.stEventsCheckedListBox;
            // Items are added in ascending id order. An item starts checked when its id is in
            // enabledEvents; ids in enabledEvents that have no definition are ignored.
            foreach(KeyValuePair<int, string> eventType in EventTypes.EventTypeDefinitions.OrderBy(et => et.Key))
            {
                stEventsCheckedListBox.Items.Add(new CheckedListItem(eventType.Key, eventType.Value), enabledEvents.Contains(eventType.Key));
            }
            // Set after filling so that clicks only toggle check marks. This overrides the
            // multi-select mode set by the designer.
            stEventsCheckedListBox.SelectionMode = SelectionMode.None;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Returns the caption for the title to dislay in a validation error message box.
        /// <para>
        /// In cases where the content data for validation is now available at the time of calling this method,
        /// overridding this method to provide the title which to display in the validation error message box,
        /// will ensure correct title.
        /// </para>
        /// </summary>
        /// <returns>The caption for the title.</returns>
        protected override string GetSaveValidationCaption()
        {
            return Resources.ErrorSelectAtLeastOneEventCaption;
        }

        /// <summary>
        /// Validates the content of this <see cref="STForm" /> for persistence,
        /// used in conjunction with GetSaveValidationCaption().
        /// </summary>
        /// <param name="errorMessage">The validation error message if invalid; otherwise, null.</param>
        /// <returns>True if this object is valid for persistence, otherwise, false.</returns>
        protected override bool ValidForSave(out string errorMessage)
        {
            // At least one event type must stay checked, otherwise the viewer would have nothing
            // to show.
            if(stEventsCheckedListBox.CheckedItems.Count == 0)
            {
                errorMessage = Resources.ErrorSelectAtLeastOneEvent;
                return false;
            }
            errorMessage = string.Empty;
            return true;
        }
        #endregion

        #region EventHandlers: Control Events
        /// <summary>
        /// Handler for stButtonClear.Click.
        /// </summary>
        /// <param name="sender">The source for the event.</param>
        /// <param name="e">Event data.</param>
        private void stButtonClear_Click(object sender, EventArgs e)
        {
            stEventsCheckedListBox.UnCheckAll();
        }

        /// <summary>
        /// Handler for stButtonOK.Click.
        /// </summary>
        /// <param name="sender">The source for the event.</param>
        /// <param name="e">Event data.</param>
        private void stButtonOK_Click(object sender, EventArgs e)
        {
            if(!ValidForSaveWithErrorMessage())
            {
                // Resetting the result keeps the dialog open after a failed check. The OK button's
                // preset result would otherwise close it.
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Handler for stButtonSelectAll.Click.
        /// </summary>
        /// <param name="sender">The source for the event.</param>
        /// <param name="e">Event data.</param>
        private void stButtonSelectAll_Click(object sender, EventArgs e)
        {
            stEventsCheckedListBox.CheckAll();
        }
        #endregion

        #region Method: GetSelectedEventIds
        /// <summary>
        /// Gets all the event ids which have been selected.
        /// </summary>
        /// <returns>A <see cref="List{int}"/> containing the event ids which have been selected.</returns>
        internal List<int> GetSelectedEventIds()
        {
            // Checked entries are wrapped in ListBoxItem, so the id comes from the CheckedListItem
            // stored in each item's Value.
            return stEventsCheckedListBox.CheckedItems.Cast<DevExpress.XtraEditors.Controls.ListBoxItem>().Select(listItem => ((CheckedListItem)listItem.Value).EventId).ToList();
        }
        #endregion
    }
}
