using System;

namespace MELRERO.AC.EventViewer
{
    /// <summary>
    /// Event arguments for the control SelectedViewIdentifierChanged event.
    /// </summary>
    internal class SelectedViewIdentifierChangedArgs : EventArgs
    {
        /// <summary>
        /// Creates a new <see cref="SelectedViewIdentifierChangedArgs" />
        /// </summary>
        /// <param name="originalIdentifierString">
        /// The original delimited string used to identify the selected view at the time
        /// the event was raised.
        /// </param>
        public SelectedViewIdentifierChangedArgs(string originalIdentifierString)
        {
            // The string is stored exactly as passed, so handlers see the identifier as it stood
            // when the event was raised, even if the selected view changes later.
            OriginalIdentifierString = originalIdentifierString;
        }

        /// <summary>
        /// Gets the original identifier string for the view at the time the event was raised.
        /// </summary>
        public string OriginalIdentifierString { get; }
    }
}
