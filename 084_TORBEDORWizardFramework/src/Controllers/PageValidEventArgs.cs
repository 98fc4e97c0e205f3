using System;

namespace AM.WizardFramework.Controllers
{
    /// <summary>
    /// Contains value for determining whether the current wizard page is valid.
    /// </summary>
    /// <seealso cref="System.EventArgs" />
    public class PageValidEventArgs : EventArgs
    {
        /// <summary>
        /// Starts as the constructor's value; handlers may overwrite it.
        /// </summary>
        private bool m_PageValid;

        /// <summary>
        /// Creates a new <see cref="PageValidEventArgs"/> instance.
        /// </summary>
        /// <param name="pageValid">Whether the page is valid</param>
        public PageValidEventArgs(bool pageValid)
        {
            this.m_PageValid = pageValid;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the current page is valid.
        /// </summary>
        public bool PageValid
        {
            get { return m_PageValid; }
            // Settable so an event handler can report the page's validity back to the raiser.
            set { m_PageValid = value; }
        }
    }
}
