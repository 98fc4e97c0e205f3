/*
 * Wraps an initialised native picker. DoModal shows the dialog and, when a data object comes back,
 * wraps it in a SelectionList that this object owns. Each DoModal disposes the previous
 * SelectionList before opening the dialog. As a result, SelectionList always reflects the latest
 * run and is null after a cancel. Disposing releases only the current SelectionList, and the
 * finalizer path passes false and releases nothing here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonDialogs.Interop;

namespace CommonDialogs
{
    public class ObjectPicker : IDisposable
    {
        /// <summary>
        /// The attribute names the native picker was initialised with. SelectionList uses their
        /// count and order to read each selection's fetched values.
        /// </summary>
        readonly IList<string> m_fetchedAttributes;
        readonly IDsObjectPicker m_nativeObjectPicker;
        SelectionList m_selectionList;

        internal ObjectPicker(IDsObjectPicker nativeObjectPicker,
            IList<string> fetchedAttributes)
        {
            // Only the native picker is checked. A null attribute list is accepted and yields
            // selections without attribute values.
            if (null == nativeObjectPicker)
                throw new ArgumentNullException("nativeObjectPicker");

            this.m_nativeObjectPicker = nativeObjectPicker;
            this.m_fetchedAttributes = fetchedAttributes;
        }

        ~ObjectPicker()
        {
            this.Dispose(false);
        }

        #region Public properties

        /// <summary>
        /// Access the selection list.
        /// </summary>
        public SelectionList SelectionList
        {
            get { return this.m_selectionList; }
        }
        #endregion

        #region Public methods
        public DialogResult DoModal(IWin32Window window)
        {
            return DoModal(null == window ? IntPtr.Zero : window.Handle);
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion

        public DialogResult DoModal(IntPtr parentWindow)
        {
            // Releases the previous run's native memory before asking for new data.
            if (null != this.m_selectionList)
            {
                this.m_selectionList.Dispose();
                this.m_selectionList = null;
            }

            Interop.IDataObject dataObject;
            // The native call's return code is not examined; OK versus Cancel depends only on
            // whether a data object came back.
            this.m_nativeObjectPicker.InvokeDialog(parentWindow, out dataObject);
            if (null != dataObject)
            {
                this.m_selectionList = new SelectionList(dataObject,
                    this.m_fetchedAttributes);
                return DialogResult.OK;
            }
            return DialogResult.Cancel;
        }

        #region Disposable
        protected virtual void Dispose(bool disposing)
        {
            // Releases the SelectionList only on the disposing path; on the finalizer path,
            // SelectionList has its own finalizer.
            if (disposing)
            {
                if (null != this.m_selectionList)
                {
                    this.m_selectionList.Dispose();
                    this.m_selectionList = null;
                }
            }
        }

        #endregion
    }
}
