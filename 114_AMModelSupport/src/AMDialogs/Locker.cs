namespace AM.Dialogs
{
    /// <summary>
    /// The cancel flag a dialog shares with its background work and its wait form: the wait form
    /// sets IsCanceled when the user backs out, and the work checks it between items. Read and
    /// written from different threads.
    /// </summary>
    public class Locker : ILocked
    {
        private volatile bool m_isCanceled;

        public bool IsCanceled
        {
            get { return m_isCanceled; }
            set { m_isCanceled = value; }
        }
    }
}
