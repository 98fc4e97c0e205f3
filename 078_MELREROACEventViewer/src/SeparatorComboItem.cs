namespace MELRERO.AC.EventViewer
{
    /// <summary>
    /// Represents a combo box separator.
    /// </summary>
    internal class SeparatorComboItem
    {
        /// <summary>
        /// Returns the display text for this combo item.
        /// </summary>
        public override string ToString()
        {
            // An empty string makes the separator show as a blank entry in the combo list.
            return string.Empty;
        }
    }
}
