/*
 * Copies a list of managed strings into unmanaged memory. Each string becomes a BSTR, and all the
 * BSTR pointers go into one HGlobal block that ends with a null pointer, ready to pass to native
 * code through ArrayPtr. Dispose frees both the block and every BSTR.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CommonDialogs.Interop
{
    sealed class ArrayOfStrings : IDisposable
    {
        readonly int m_length;
        IntPtr[] m_stringPtrs;
        IntPtr m_stringArrayPtr = IntPtr.Zero;

        /// <summary>
        /// This method allocates the string array in the unmanaged memory.
        /// </summary>
        /// <param name="stringArray">Strings to copy</param>
        internal ArrayOfStrings(IList<string> stringArray)
        {
            if (stringArray != null && stringArray.Count > 0)
            {
                m_length = stringArray.Count;
                m_stringPtrs = new IntPtr[m_length];

                // One extra pointer slot holds the terminator. For example, 3 strings with 8-byte
                // pointers take 4 * 8 = 32 bytes.
                m_stringArrayPtr = Marshal.AllocHGlobal(m_length * IntPtr.Size + IntPtr.Size);

                for (int iCounter = 0; iCounter < m_length; ++iCounter)
                {
                    m_stringPtrs[iCounter] = Marshal.StringToBSTR(stringArray[iCounter]);
                    // Slot i sits at byte offset i * IntPtr.Size and holds the address of the i-th
                    // BSTR.
                    Marshal.WriteIntPtr(m_stringArrayPtr, iCounter * IntPtr.Size, m_stringPtrs[iCounter]);
                }
                // The last slot is written as a null pointer so the array is null-terminated.
                Marshal.WriteIntPtr(m_stringArrayPtr, m_length * IntPtr.Size, IntPtr.Zero);
            }
        }

        ~ArrayOfStrings()
        {
            Dispose(false);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        internal IntPtr ArrayPtr
        {
            get { return m_stringArrayPtr; }
        }

        internal int Length
        {
            get { return m_length; }
        }

        /// <summary>
        /// Memory is released only on the disposing path. Both fields are cleared afterwards, so a
        /// repeated call does nothing.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_stringArrayPtr != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(m_stringArrayPtr);
                    m_stringArrayPtr = IntPtr.Zero;
                }

                if (m_stringPtrs != null)
                {
                    foreach (IntPtr stringPtr in m_stringPtrs)
                    {
                        Marshal.FreeBSTR(stringPtr);
                    }
                    m_stringPtrs = null;
                }
            }
        }
    }
}
