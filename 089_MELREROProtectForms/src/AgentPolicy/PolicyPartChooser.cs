/*
 * A user control that lists policy parts in a combo box with New and Edit buttons beside it, and
 * passes clicks and selection changes to its owner through three events. The owner fills the list
 * with Bind, which can preselect a part by its Guid, and reads the chosen item back through
 * SelectedPart. The Edit button and the combo are enabled only while an item is selected.
 */
namespace MELRERO.Protect.Forms.AgentPolicy
{
    #region Namespaces
    using System;
    using System.Collections.Generic;
    using MELRERO.Core;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.UI.UserControls;
    #endregion

    public sealed partial class PolicyPartChooser : STUserControl
    {
        #region Constructors and Destructor
        public PolicyPartChooser()
        {
            InitializeComponent();
            cboTemplate.EnabledChanged += CboPartNameEnabledChanged;
            cboTemplate.SelectedIndexChanged += CboPartNameSelectedIndexChanged;
        }
        #endregion

        #region Events
        internal event EventHandler EditClicked;

        internal event EventHandler NewClicked;

        internal event EventHandler SelectedIndexChanged;
        #endregion

        #region Properties
        /// <summary>
        /// Casts the selected combo item to PolicyPartItem and returns its Data.
        /// </summary>
        internal PolicyPart SelectedPart
        {
            get { return ((PolicyPartItem)cboTemplate.SelectedItem).Data; }
        }
        #endregion

        #region Methods
        internal void Bind(IEnumerable<IKeyedType<Guid>> partsList, Guid? selection)
        {
            // Rebuilds the list from scratch inside one BeginUpdate/EndUpdate pair.
            Send(delegate
                     {
                         cboTemplate.BeginUpdate();
                         cboTemplate.ClearItems();

                         foreach (IKeyedType<Guid> part in partsList)
                         {
                             int i = cboTemplate.Add(part);

                             // Comparing a Guid with a null selection is false, so no item is
                             // preselected then; if several parts share the selection's id, the
                             // last one stays selected.
                             if (part.UniqueId == selection)
                             {
                                 cboTemplate.SelectedIndex = i;
                             }
                         }
                         
                         btnEdit.Enabled = cboTemplate.SelectedIndex > -1;
                         cboTemplate.EndUpdate();
                     });
        }

        internal void SetLabel(string value)
        {
            lcConfig.Text = value;
        }

        private void BtnEditClick(object sender, EventArgs e)
        {
            OnEditClicked(e);
        }

        private void BtnNewClick(object sender, EventArgs e)
        {
            OnNewClicked(e);
        }

        private void CboPartNameEnabledChanged(object sender, EventArgs e)
        {
            // Falls back to the first item when items exist but none is selected.
            if (cboTemplate.ItemCount > 0 && cboTemplate.SelectedIndex == -1)
            {
                cboTemplate.SelectedIndex = 0;
            }
        }

        private void CboPartNameSelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips event raising and button state updates while the designer hosts the control.
            if (IsActuallyDesignMode())
            {
                return;
            }

            // Handlers receive the selected item as sender, not this control.
            OnSelectedIndexChanged(cboTemplate.SelectedItem, e);
            btnEdit.Enabled = cboTemplate.ItemCount > 0 && cboTemplate.SelectedIndex > -1;
            // With items but no selection, this disables the combo; its EnabledChanged handler
            // then selects index 0, so the selection does not stay empty.
            cboTemplate.Enabled = cboTemplate.ItemCount > 0 && cboTemplate.SelectedIndex > -1;
        }

        private void OnEditClicked(EventArgs e)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            EventHandler handler = EditClicked;
            handler?.Invoke(this, e);
        }

        private void OnNewClicked(EventArgs e)
        {
            EventHandler handler = NewClicked;
            handler?.Invoke(this, e);
        }

        private void OnSelectedIndexChanged(object selectedItem, EventArgs e)
        {
            EventHandler handler = SelectedIndexChanged;
            handler?.Invoke(selectedItem, e);
        }
        #endregion

    }
}
