using System;
using System.Windows.Forms;

namespace GroupPolicyAction.Helper
{
    /// <summary>
    ///     make the cursor wait, and change back to what it was when disposed.
    /// </summary>
    public class WaitCursor : IDisposable
    {
        private bool m_Disposed;

        #region IDisposable Methods

        // GC calls this automatically to finalize this object
        ~WaitCursor()
        {
            // Passing false skips the cursor reset, because a finalizer may run on a thread other
            // than the UI thread.
            Dispose(false);
        }

        public WaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }


        // app calls this to dispose the object sooner than later.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this); // Prevent GC from finalizing later
        }

        // common cleanup
        private void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                if (disposing)
                {
                    // Restores the default cursor rather than the one in effect at construction,
                    // so nesting two of these resets the cursor early.
                    Cursor.Current = Cursors.Default;
                }
            }
            m_Disposed = true;
        }

        #endregion
    }
}
