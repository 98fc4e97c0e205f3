namespace MELRERO.UI.UserControls
{
    using System.ComponentModel;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;

    /// <summary>
    /// Provides a DevExpress Search control with suggested settings and access to the trimmed
    /// search text.
    /// <para>
    /// The default search delay has been changed to one second and the delay firing mode
    /// has been changed to buffered.
    /// </para>
    /// </summary>
    [ToolboxItem(true)]
    public sealed class STSearchControl : SearchControl
    {
        public STSearchControl()
        {
            // Value changes are buffered and raised once, one second after the last edit, not on
            // every keystroke.
            Properties.EditValueChangedDelay = 1000;
            Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
        }

        /// <summary>
        /// Gets the <see cref="STSearchControl"/>'s EditValue as a string with trimmed whitespace, or null.
        /// </summary>
        public string SearchText => (EditValue as string)?.Trim();
    }
}
