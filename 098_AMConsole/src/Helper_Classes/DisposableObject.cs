/*
 * Base class for the standard dispose pattern. The public Dispose and the finalizer both go
 * through the private Dispose(bool). It runs DisposeManaged only on explicit disposal and
 * DisposeUnmanaged in both cases, then marks the object disposed and raises Disposed once. Static
 * helpers dispose the contents of collections and dictionaries and null out the caller's
 * reference.
 */
using System;

namespace AMConsole.Helper_Classes
{
    public abstract class DisposableObject : IDisposable
    {
        public event EventHandler Disposed;
        private bool _disposed;

        public void Dispose()
        {
            this.Dispose(true);
            // Cleanup has already run, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Kept for compatibility: it always reads false and ignores assignments.
        /// </summary>
        [Obsolete]
        public static bool WarnAboutMissedDisposals
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public bool IsDisposed
        {
            get
            {
                return _disposed;
            }
        }

        [Obsolete]
        public static bool WarnAboutMissedDisposal
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Disposes each element that is IDisposable, then the collection itself if it is, and sets
        /// the caller's variable to null through ref.
        /// </summary>
        public static void DisposeCollection(ref System.Collections.IEnumerable collection)
        {
            if (collection != null)
            {
                foreach (object current in collection)
                {
                    DisposableObject.DisposeMember(current);
                }
                DisposableObject.DisposeObject<System.Collections.IEnumerable>(ref collection);
            }
        }

        /// <summary>
        /// Only the values are disposed; keys are left untouched.
        /// </summary>
        public static void DisposeDictionary(ref System.Collections.IDictionary dictionary)
        {
            if (dictionary != null)
            {
                foreach (System.Collections.DictionaryEntry dictionaryEntry in dictionary)
                {
                    DisposableObject.DisposeMember(dictionaryEntry.Value);
                }
                DisposableObject.DisposeObject<System.Collections.IDictionary>(ref dictionary);
            }
        }

        public static void DisposeObject<T>(ref T obj)
        {
            IDisposable disposable = obj as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            obj = default(T);
        }

        protected static void DisposeMember(object member)
        {
            IDisposable disposable = member as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            member = null;
        }

        ~DisposableObject()
        {
            this.Dispose(false);
        }

        protected virtual void DisposeManaged()
        {
        }

        protected virtual void DisposeUnmanaged()
        {
        }

        private void Dispose(bool disposing)
        {
            // The flag makes repeat calls do nothing, so the cleanup hooks and the Disposed event
            // run at most once.
            if (!this._disposed)
            {
                if (disposing)
                {
                    this.DisposeManaged();
                }
                this.DisposeUnmanaged();
                this._disposed = true;
                // Copied to a local so that a handler removed during the call does not cause a
                // null invocation.
                EventHandler disposed = this.Disposed;
                if (disposed != null)
                {
                    disposed(this, EventArgs.Empty);
                }
            }
        }
    }
}
