/*
 * Supplies the general page of a plug-in action editor: a view whose description and notes editors
 * are bound both ways to a GeneralPageData wrapped around the object given to Properties. Callers
 * can register editors of their own through DataBindDescription and DataBindNotes. The stored
 * callbacks are replayed against each new GeneralPageData whenever Properties is set. CreateView
 * and DestroyView manage the view, and a notes text handler shows or hides the vertical scroll bar
 * to fit the text. Dispose releases both the view and the data object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.ViewInfo;
using PlugInActions.Interfaces;
using PlugInActions.Views;

namespace EMConsole.Controllers
{
    public class GeneralPageController : IPlugInActionPage, IGeneralPageDataBinding, IDisposable
    {
        /// <summary>
        /// Set once DataBindDescription has run; from then on each Properties set also binds the
        /// external description editor.
        /// </summary>
        private bool _BindDescriptionExternal;
        private bool _BindNotesExternal;
        private Action<Binding> _DescriptionDataBinding;
        private Action<IDXDataErrorInfo> _DescriptionErrorProviderDataSource;
        private string _DescriptionErrorText;
        private Action<bool> _DescriptionValid;
        private GeneralPageData _GeneralPageData;
        private GeneralPageView _GeneralPageView;
        private Action<Binding> _NotesDataBinding;
        private Action<IDXDataErrorInfo> _NotesErrorProviderDataSource;
        private string _NotesErrorText;
        private Action<bool> _NotesValid;
        private bool m_Disposed;

        #region Public Destructors

        /// <summary>
        /// The finalizer passes false, so only the disposed flag changes and managed members are
        /// left alone.
        /// </summary>
        ~GeneralPageController()
        {
            Dispose(false);
        }

        #endregion

        #region Public Methods

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

	#region Data binding implementations

        /// <summary>
        /// Only stores the arguments; binding happens on the next Properties set, so call this
        /// first. Calling it again replaces the earlier callbacks.
        /// </summary>
        public void DataBindDescription(string errorText, Action<Binding> dataBinding,
            Action<IDXDataErrorInfo> setErrorProviderDataSource, Action<bool> valid)
        {
            _BindDescriptionExternal = true;

            _DescriptionErrorText = errorText;
            _DescriptionDataBinding = dataBinding;
            _DescriptionErrorProviderDataSource = setErrorProviderDataSource;
            _DescriptionValid = valid;
        }

        /// <summary>
        /// Like the description variant, this takes effect only on the next Properties set.
        /// </summary>
        public void DataBindNotes(string errorText, Action<Binding> dataBinding,
            Action<IDXDataErrorInfo> setErrorProviderDataSource, Action<bool> valid)
        {
            _BindNotesExternal = true;

            _NotesErrorText = errorText;
            _NotesDataBinding = dataBinding;
            _NotesErrorProviderDataSource = setErrorProviderDataSource;
            _NotesValid = valid;
        }

        #endregion

        #endregion

        #region Public Properties

        public string PageName
        {
            get { return EMConsole.Properties.Resources.GeneralPageName; }
        }

        /// <summary>
        /// Write-only. The previous data object is disposed first, which unhooks its list handler,
        /// before the new one is built.
        /// </summary>
        public object Properties
        {
            set
            {
                if (_GeneralPageData != null)
                {
                    _GeneralPageData.Dispose();
                    _GeneralPageData = null;
                }

                // A value that is not an AomObjectBase becomes null, and GeneralPageData then
                // keeps description and notes in its own fields.
                _GeneralPageData = new GeneralPageData(value as ValroTro.Aom.AomObjectBase);

                // Each set creates new Binding objects for the external editors through the stored
                // callbacks.
                BindDescriptionExternalSources();
                BindNotesExternalSources();
            }
        }

        public UserControl View
        {
            get { return _GeneralPageView; }
        }

        /// <summary>
        /// The view's own editors are bound only here, so Properties must be set before CreateView.
        /// Later Properties sets do not rebind these editors.
        /// </summary>
        public void CreateView()
        {
            _GeneralPageView = new GeneralPageView();
            _GeneralPageView.NotesEdit.TextChanged += OnTextChanged;

            BindControls();
        }

        public void DestroyView()
        {
            // Must follow CreateView; with no view the null field throws.
            _GeneralPageView.NotesEdit.TextChanged -= OnTextChanged;
            _GeneralPageView.Dispose();
            _GeneralPageView = null;
        }

        public GeneralPageData PageData
        {
            get { return _GeneralPageData; }
        }

        #endregion

        #region Private Methods

        private void BindControls()
        {
            if (_GeneralPageData != null)
            {
                // OnPropertyChanged pushes each edit straight into GeneralPageData, whose setters
                // update the single action or every action in the collection.
                _GeneralPageView.DescriptionEdit.DataBindings.Add("EditValue", _GeneralPageData, "Description",
                    false, DataSourceUpdateMode.OnPropertyChanged);
                _GeneralPageView.NotesEdit.DataBindings.Add("EditValue", _GeneralPageData, "Notes",
                    false, DataSourceUpdateMode.OnPropertyChanged);
            }
        }

        private void BindDescriptionExternalSources()
        {
            if (_BindDescriptionExternal)
            {
                // The callbacks are invoked without null checks, so the arguments given to
                // DataBindDescription must not be null.
                _DescriptionDataBinding(new Binding("EditValue", _GeneralPageData, 
                    "Description", false, DataSourceUpdateMode.OnPropertyChanged));
                _DescriptionErrorProviderDataSource(_GeneralPageData);

                // Hands the validity callback and the message to the data object, which calls them
                // from GetPropertyError.
                _GeneralPageData.DescriptionValid = _DescriptionValid;
                _GeneralPageData.DescriptionErrorText = _DescriptionErrorText;
            }
        }

        private void BindNotesExternalSources()
        {
            if (_BindNotesExternal)
            {
                _NotesDataBinding(new Binding("EditValue", _GeneralPageData, "Notes", 
                    false, DataSourceUpdateMode.OnPropertyChanged));

                _NotesErrorProviderDataSource(_GeneralPageData);

                // Like the description path, GetPropertyError later reports to this callback.
                _GeneralPageData.NotesValid = _NotesValid;
                _GeneralPageData.NotesErrorText = _NotesErrorText;
            }
        }

        private void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                if (disposing)
                {
                    if (_GeneralPageView != null)
                    {
                        _GeneralPageView.Dispose();
                        _GeneralPageView = null;
                    }

                    if (_GeneralPageData != null)
                    {
                        _GeneralPageData.Dispose();
                        _GeneralPageData = null;
                    }
                }
            }
            // Set on both paths, so a second Dispose does nothing.
            m_Disposed = true;
        }


        /// <summary>
        /// Fits the notes memo's scroll bar to its content.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs e)
        {
            var memo = (MemoEdit) sender;
            var viewInfo = (MemoEditViewInfo) memo.GetViewInfo();
            Rectangle rect;
            using (var canvas = new GraphicsCache(memo.CreateGraphics()))
            {
                // Height the text needs when wrapped at the width of the text area.
                int height = ((IHeightAdaptable) viewInfo).CalcHeight(canvas, viewInfo.MaskBoxRect.Width);

                var args = new ObjectInfoArgs
                {
                    Bounds = new Rectangle(0, 0, viewInfo.ClientRect.Width, height)
                };

                // Grows the content rectangle by the border, so it can be compared with the
                // control's outer height.
                rect = viewInfo.BorderPainter.CalcBoundsByClientRectangle(args);
            }

            // Example: if text plus border needs 120 pixels and the memo is 80 high, a vertical
            // bar appears; at 60 it is hidden.
            memo.Properties.ScrollBars = rect.Height > memo.Height
                ? ScrollBars.Vertical
                : ScrollBars.None;
        }

        #endregion
    }
}
