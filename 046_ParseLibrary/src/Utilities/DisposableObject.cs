/*
 * Base class for the dispose pattern: Dispose and the finalizer both route into one private
 * Dispose(bool) that calls the overridable cleanup hooks. Explicit disposal runs DisposeManaged
 * then DisposeUnmanaged and suppresses the finalizer; finalization runs only DisposeUnmanaged. The
 * static helpers dispose fields, collections and dictionary values, for use from the hooks.
 */
namespace ParseLibrary.Utilities
{
    using System;
    using System.Collections;

    public abstract class
    DisposableObject : IDisposable
    {
        bool _disposed;

        ~DisposableObject()
        {
            this.Dispose(false);
        }

        public bool IsDisposed { get { return this._disposed; } }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public event EventHandler Disposed;

        private void Dispose(bool disposing)
        {
            // Once a disposal has completed, later calls do nothing, so the hooks and the Disposed
            // event do not run again.
            if (!this._disposed)
            {
                if (disposing)
                {
                    this.DisposeManaged();
                }
                this.DisposeUnmanaged();
                this._disposed = true;
                // When reached from the finalizer, the event is raised on the finalizer thread.
                if (this.Disposed != null)
                {
                    this.Disposed(this, EventArgs.Empty);
                }
            }
        }

        protected virtual void DisposeManaged()
        {

        }

        protected virtual void DisposeUnmanaged()
        {

        }

        /// <summary>
        /// Takes the field by ref so the caller's field is reset to default after disposal;
        /// non-disposable values are just cleared.
        /// </summary>
        protected static void DisposeObject<T>(ref T obj)
        {
            if (obj is IDisposable disposable)
            {
                disposable.Dispose();
            }
            obj = default;
        }

        private static void DisposeMember(object member)
        {
            if (member is IDisposable disposable)
            {
                disposable.Dispose();
            }
            member = null;
        }

        /// <summary>
        /// Disposes each disposable item, then the collection itself if it is disposable; null is
        /// ignored.
        /// </summary>
        protected static void DisposeCollection(IEnumerable collection)
        {
            if (collection != null)
            {
                foreach (var item in collection)
                {
                    DisposeMember(item);
                }
                DisposeMember(collection);
            }
        }

        /// <summary>
        /// Only values are disposed, never keys; the dictionary itself is disposed last if it is
        /// disposable.
        /// </summary>
        protected static void DisposeDictionary(IDictionary dictionary)
        {
            if (dictionary != null)
            {
                foreach (DictionaryEntry item in dictionary)
                {
                    DisposeMember(item.Value);
                }
                DisposeMember(dictionary);
            }
        }
    }
}
