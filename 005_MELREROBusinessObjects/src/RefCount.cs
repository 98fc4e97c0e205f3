/*
 * Shares one disposable object among several holders. The count starts at 1 for the creator, and
 * AddRef and Release change it atomically. The Release that brings the count to 0 disposes the
 * object.
 */
using System;
using System.Threading;

namespace MELRERO.BusinessObjects
{
    public sealed class RefCount<T> where T : class, IDisposable
    {
        int _refCount;
        readonly T _obj;

        public RefCount(T obj)
        {
            MELRERO.Core.Argument.NotNull(obj, "obj");
            _obj = obj;
            _refCount = 1;
        }

        public T Obj
        {
            get { return _obj; }
        }

        public void AddRef()
        {
            Interlocked.Increment(ref _refCount);
        }

        public void Release()
        {
            if (Interlocked.Decrement(ref _refCount) == 0)
            {
                _obj.Dispose();
            }
        }
    }
}
