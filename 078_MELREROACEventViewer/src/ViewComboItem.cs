using MELRERO.Data.Protect.ApplicationControl;

namespace MELRERO.AC.EventViewer
{
    /// <summary>
    /// Encapsulates an event viewer view for use with a combo box.
    /// </summary>
    internal sealed class ViewComboItem
    {
        /// <summary>
        /// Creates a new <see cref="ViewComboItem"/>
        /// </summary>
        /// <param name="view">The view to encapsulate.</param>
        /// <param name="isCustom"><c>true</c> if the view is a custom view.</param>
        public ViewComboItem(EventViewerView view, bool isCustom)
        {
            // The view is not null-checked; a null view makes VisibleText and ToString throw.
            View = view;
            // The flag is fixed at construction and never read here, so callers decide what counts
            // as custom.
            IsCustom = isCustom;
        }

        /// <summary>
        /// Gets the encapsulated view.
        /// </summary>
        public EventViewerView View { get; }

        /// <summary>
        /// Gets a value indicating if this is a custom view.
        /// </summary>
        public bool IsCustom { get; }

        /// <summary>
        /// Gets the combo item text to be displayed.
        /// </summary>
        public string VisibleText
        {
            get
            {
                // The combo shows the view's name; two views with the same name look identical in
                // the list.
                return View.Name;
            }
        }

        /// <summary>
        /// Returns the display text for this combo item.
        /// </summary>
        public override string ToString()
        {
            // Combo boxes render items through ToString, so this keeps the shown text equal to
            // VisibleText.
            return VisibleText;
        }
    }
}
