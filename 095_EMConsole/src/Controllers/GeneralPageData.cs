/*
 * Exposes either a single UEM.Action or an ActionBaseCollection as Description and Notes
 * properties for data binding and DevExpress validation. For a single action, the properties read
 * and write the action's own texts. For a collection, the values live in two local fields. Each
 * change is copied to every action, and the ListChanged handler copies them to any action added
 * later. GetPropertyError reports an empty description through the error text and the validity
 * callback set by the page controller.
 */
using System;
using System.ComponentModel;
using ValroTro.Aom;
using DevExpress.XtraEditors.DXErrorProvider;
using UEM;

namespace EMConsole.Controllers
{
    public class GeneralPageData : IDXDataErrorInfo, IDisposable
    {
        private readonly IBindingList m_CollectionBindingList;
        private readonly UEM.Action m_Properties;
        /// <summary>
        /// Created at construction and replaced only for a collection; in the other cases the
        /// setters iterate this default instance.
        /// </summary>
        private readonly ActionBaseCollection m_PropertiesCollection = ActionBaseCollection.ManufactureInstance();
        private bool m_Disposed;

        private string m_Description = string.Empty;
        private string m_Notes = string.Empty;

        #region Public Constructors

        /// <summary>
        /// The argument may be null or of another type; then neither branch applies and the fields
        /// below hold the values.
        /// </summary>
        public GeneralPageData(AomObjectBase properties)
        {
            // Single Action
            var action = properties as UEM.Action;
            if (action != null)
            {
                m_Properties = action;
            }
            else
            {
                // Action Collection
                var actionCollection = properties as ActionBaseCollection;
                if (actionCollection != null)
                {
                    m_PropertiesCollection = actionCollection;
                    // Subscribing keeps later items in sync; Dispose removes the handler.
                    m_CollectionBindingList = (IBindingList) m_PropertiesCollection;
                    if (m_CollectionBindingList != null)
                    {
                        m_CollectionBindingList.ListChanged += OnListChanged;
                    }
                }
            }
        }

        #endregion

        #region Public Destructors

        ~GeneralPageData()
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

        /// <summary>
        /// Errors for the whole object are not reported; only per-property errors are.
        /// </summary>
        public void GetError(ErrorInfo info)
        {
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Matches the property name ignoring case, using the current culture.
            if (propertyName.Equals("Description", StringComparison.CurrentCultureIgnoreCase))
            {
                // For a collection the description starts empty, so a new collection edit is
                // reported invalid until text is entered.
                if (String.IsNullOrEmpty(Description))
                {
                    info.ErrorText = DescriptionErrorText;
                    SetValidState(DescriptionValid, false);
                }
                else
                {
                    SetValidState(DescriptionValid, true);
                }
            }
            else if (propertyName.Equals("Notes", StringComparison.CurrentCultureIgnoreCase))
            {
                // Notes are never invalid; the callback is only told so.
                SetValidState(NotesValid, true);
            }
        }

        #endregion

        #region Description

        public string Description
        {
            // For a collection this returns the shared field, not any item's text.
            get { return m_Properties != null ? m_Properties.Description.Text : m_Description; }
            set
            {
                if (m_Properties == null)
                {
                    m_Description = value;
                    // Pushes both fields, not just the description, to every item.
                    UpdateActions();
                    return;
                }

                m_Properties.Description.Text = value;
            }
        }

        #endregion

        #region DescriptionErrorText

        /// <summary>
        /// Only the setter is public; GetPropertyError reads the value.
        /// </summary>
        public string DescriptionErrorText { private get; set; }

        #endregion

        #region DescriptionValid

        public Action<bool> DescriptionValid { private get; set; }

        #endregion

        #region Notes

        public string Notes
        {
            get { return m_Properties != null ? m_Properties.Notes.Text : m_Notes; }
            set
            {
                if (m_Properties == null)
                {
                    m_Notes = value;
                    UpdateActions();
                    return;
                }

                m_Properties.Notes.Text = value;
            }
        }

        #endregion

        #region NotesErrorText

        public string NotesErrorText { get; set; }
        public Action<bool> NotesValid { private get; set; }

        #endregion

        #region Private Methods

        private void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                if (disposing)
                {
                    if (m_CollectionBindingList != null)
                    {
                        m_CollectionBindingList.ListChanged -= OnListChanged;
                    }
                }
            }

            // Set on both paths, so a second Dispose does nothing.
            m_Disposed = true;
        }

        private void ItemAdd(int index)
        {
            // The cast throws if the added item is not a UEM.Action.
            var actionItem = (UEM.Action) m_PropertiesCollection[index];

            // A newly added item takes the shared notes and description, overwriting its own.
            actionItem.Notes.Text = m_Notes;
            actionItem.Description.Text = m_Description;
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                ItemAdd(e.NewIndex);
            }
        }

        /// <summary>
        /// A null callback is skipped.
        /// </summary>
        private static void SetValidState(Action<bool> valid, bool state)
        {
            if (valid != null)
            {
                valid(state);
            }
        }

        private void UpdateActions()
        {
            // Each item must be a UEM.Action; the foreach cast throws otherwise.
            foreach (UEM.Action action in m_PropertiesCollection)
            {
                action.Notes.Text = m_Notes;
                action.Description.Text = m_Description;
            }
        }

        #endregion
    }
}
