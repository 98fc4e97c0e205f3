/*
 * Reads the picker's result out of the COM data object. It requests the selection list clipboard
 * format as an HGLOBAL, locks that memory, and walks the native array of DS_SELECTION records.
 * Each record becomes a Selection whose fetched attribute values are converted from VARIANTs. The
 * storage medium and the lock are held after construction and released together by Dispose or the
 * finalizer. If GetData fails, Selections stays null and nothing needs releasing. If reading
 * throws, both are released before the exception propagates.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CommonDialogs.Interop;

namespace CommonDialogs
{
    public class SelectionList : IDisposable
    {
        /// <summary>
        /// Null when GetData failed, because the constructor returns before assigning it.
        /// </summary>
        readonly IList<Selection> m_selections;
        IntPtr m_selectionPtr;
        STGMEDIUM m_storageMedium;


        internal SelectionList(Interop.IDataObject dataObject, IList<string> fetchedAttributes)
        {
            List<Selection> tempList = new List<Selection>();

            this.m_storageMedium = new STGMEDIUM();
            this.m_storageMedium.tymed = (int)System.Runtime.InteropServices.ComTypes.TYMED.TYMED_HGLOBAL;
            this.m_storageMedium.hGlobal = IntPtr.Zero;
            this.m_storageMedium.pUnkForRelease = IntPtr.Zero;

            FORMATETC formatEtc;
            formatEtc = new FORMATETC();
            // Gets the numeric id of the picker's named clipboard format.
            formatEtc.cfFormat = DataFormats.GetFormat("CFSTR_DSOP_DS_SELECTION_LIST").Id;
            formatEtc.ptd = 0;
            formatEtc.dwAspect = (int)System.Runtime.InteropServices.ComTypes.DVASPECT.DVASPECT_CONTENT;
            formatEtc.lindex = -1;
            formatEtc.tymed = (int)System.Runtime.InteropServices.ComTypes.TYMED.TYMED_HGLOBAL;

            // Any nonzero HRESULT counts as failure. The medium then holds no handle, so Dispose
            // has nothing to release.
            if (dataObject.GetData(ref formatEtc, ref this.m_storageMedium) != 0)
                return;

            try
            {
                this.m_selectionPtr = MemoryNativeMethods.GlobalLock(this.m_storageMedium.hGlobal);
                IntPtr nextSelectionPtr = this.m_selectionPtr;
                // The block starts with the item count. The records begin after two 32-bit fields,
                // so the first record is at offset 8.
                int cItems = Marshal.ReadInt32(nextSelectionPtr);

                if (0 < cItems)
                {
                    nextSelectionPtr = IntPtr.Add(nextSelectionPtr, Marshal.SizeOf(typeof(uint)) * 2);
                    for (int i = 0; i < cItems; i++)
                    {
                        DS_SELECTION selection = (DS_SELECTION)
                            Marshal.PtrToStructure(nextSelectionPtr, typeof(DS_SELECTION));

                        object[] attributeValues = null;
                        // Each record points to an array of VARIANTs with one entry per fetched
                        // attribute, in fetch-list order; value j sits j VARIANT sizes past that
                        // pointer. With no fetched attributes, the values stay null.
                        if (null != fetchedAttributes && 0 < fetchedAttributes.Count)
                        {
                            attributeValues = new object[fetchedAttributes.Count];
                            for (int j = 0; j < fetchedAttributes.Count; j++)
                            {
                                IntPtr attributeValuePtr = IntPtr.Add(
                                    selection.pvarFetchedAttributes,
                                    Marshal.SizeOf(typeof(Variant)) * j);
                                attributeValues[j] = Marshal.GetObjectForNativeVariant(
                                    attributeValuePtr);
                            }
                        }
                        // Records are contiguous, so the next one starts one DS_SELECTION size
                        // further on.
                        nextSelectionPtr = IntPtr.Add(nextSelectionPtr,
                            Marshal.SizeOf(typeof(DS_SELECTION)));
                        tempList.Add(new Selection(selection, fetchedAttributes, attributeValues));
                    }
                }
            }
            catch(Exception ex)
            {
                // The shared handler may rethrow at once. Otherwise the native resources are
                // released first, and the exception is still rethrown below.
                if (AM.Utilities.ExceptionHandler.ShouldRethrow(ex))
                    throw;
                
                MemoryNativeMethods.ReleaseStgMedium(ref this.m_storageMedium);
                this.m_storageMedium.hGlobal = IntPtr.Zero;
                this.m_storageMedium.pUnkForRelease = IntPtr.Zero;
                if (IntPtr.Zero != this.m_selectionPtr)
                {
                    MemoryNativeMethods.GlobalUnlock(this.m_selectionPtr);
                    this.m_selectionPtr = IntPtr.Zero;
                }                
                throw;
            }
            // Exposed read-only, so callers cannot change the list.
            this.m_selections = tempList.AsReadOnly();
        }

        ~SelectionList()
        {
            this.Dispose(false);
        }

        #region IDisposable Members
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        public IList<Selection> Selections
        {
            get { return this.m_selections; }
        }

        #region Disposable
        protected virtual void Dispose(bool disposing)
        {
         
                // The checks and the zeroing make repeated Dispose calls release the medium and
                // the lock only once.
                if (IntPtr.Zero != this.m_storageMedium.hGlobal ||
                    IntPtr.Zero != this.m_storageMedium.pUnkForRelease)
                {
                    MemoryNativeMethods.ReleaseStgMedium(ref this.m_storageMedium);
                    this.m_storageMedium.hGlobal = IntPtr.Zero;
                    this.m_storageMedium.pUnkForRelease = IntPtr.Zero;
                }

                if (IntPtr.Zero != this.m_selectionPtr)
                {
                    MemoryNativeMethods.GlobalUnlock(this.m_selectionPtr);
                    this.m_selectionPtr = IntPtr.Zero;
                }
        }
        #endregion
    }
}
