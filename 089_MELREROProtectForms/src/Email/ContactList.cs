/*
 * A user control that fills a checked list with email recipients, optionally filtered by
 * system-contact visibility, and passes its toolbar and button clicks to the host as events.
 * Outside simple mode it keeps a list of group links in step with the checks: checking an item
 * adds or revives a link for the current group, and unchecking drops or flags one. The check
 * handler is attached only by SetGroup with members or by PerformCheckOn, each of which detaches
 * it around its own checks so seeding doesn't edit the links. Hosts set Contacts, call a BuildList
 * variant, then SetGroup, and read GroupMembers back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using MELRERO.Core;
using MELRERO.Data.Protect.Emails;
using MELRERO.UI.UserControls;
using DevExpressExtensions = MELRERO.UI.UserControls.DevExpressExtensions;

namespace MELRERO.Protect.Forms.Email
{
    /// <summary>
    /// Shows a list of contacts.
    /// </summary>
    public sealed partial class ContactList : STUserControl
    {
        #region Fields

        /// <summary>
        /// Run by the action button; set only through BindAction, which is also what first shows
        /// that button.
        /// </summary>
        private Func<Task> _action;
        /// <summary>
        /// Readonly so GroupMembers always exposes this same instance; it holds links flagged
        /// LinkDeleted too, not just live members.
        /// </summary>
        private readonly List<EmailGroupLink> _emailGroupLinkList = new List<EmailGroupLink>();
        /// <summary>
        /// When null, every BuildList variant leaves the list empty instead of failing.
        /// </summary>
        private IList<EmailRecipient> _contacts;
        /// <summary>
        /// While null, AddGroup and RemoveGroup do nothing, so checks don't change the links.
        /// </summary>
        private EmailRecipient _currentGroup;
        /// <summary>
        /// When true, RecipientsItemCheck returns at once and the link list is left untouched.
        /// </summary>
        private bool _simpleContactListMode;
        private bool _buttonPanelVisible = true;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// The action item and its spacer stay hidden until BindAction, and the new-group button
        /// stays hidden until NewGroupVisible is set.
        /// </summary>
        public ContactList()
        {
            InitializeComponent();
            btnNewGroup.SetVisibility(false);
            lcAction.SetVisibility(false);
            emptySpaceItem1.SetVisibility(false);
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Toggles the visibility of the bottom button panel.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Toggles the visibility of the bottom button panel.")]
        [DefaultValue(true)]
        public bool ButtonPanelVisible
        {
            get
            {
                return _buttonPanelVisible;
            }

            // Shows or hides the action, close and spacer items together; the getter returns the
            // stored flag, so HideCloseButton or BindAction can leave the items out of step with
            // it.
            set
            {
                _buttonPanelVisible = value;
                lcAction.SetVisibility(value);
                lcClose.SetVisibility(value);
                emptySpaceItem1.SetVisibility(value);
            }
        }

        /// <summary>
        /// OfType drops any checked entry that is not a RecipientItem.
        /// </summary>
        internal RecipientItem[] CheckedItems => clbContacts.CheckedItems.OfType<RecipientItem>().ToArray();

        internal int CheckedItemsCount => clbContacts.CheckedItemsCount;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal IList<EmailRecipient> Contacts
        {
            get
            {
                return _contacts;
            }

            set
            {
                _contacts = value;
            }
        }

        internal IEnumerable<EmailGroupLink> GroupMembers => _emailGroupLinkList;

        /// <summary>
        /// Toggles the visibility of the new group button.
        /// </summary>
        [Description("Show or hide the new group button on the toolbar.")]
        public bool NewGroupVisible
        {
            get
            {
                // Any visibility other than Never counts as visible.
                return btnNewGroup.Visibility != BarItemVisibility.Never;
            }

            set
            {
                btnNewGroup.SetVisibility(value);
            }
        }

        internal RecipientItem SelectedItem => clbContacts.SelectedItem as RecipientItem;

        /// <summary>
        /// Gets or sets whether use simple contact list mode or use EmailGroupLink's and EmailRecipients
        /// </summary>
        [Description("Simple contact list mode or EmailGroupLink stuff")]
        public bool SimpleContactListMode
        {
            get
            {
                return _simpleContactListMode;
            }

            set
            {
                _simpleContactListMode = value;
            }
        }

        #endregion Public Properties

        #region Events

        public event EventHandler CloseClick;

        /// <summary>
        /// Forwards to the list's ItemChecking event, not to ItemCheck, which drives the group
        /// links.
        /// </summary>
        public event ItemCheckingEventHandler ItemCheck
        {
            add
            {
                clbContacts.ItemChecking += value;
            }

            remove
            {
                clbContacts.ItemChecking -= value;
            }
        }

        public event EventHandler NewContactClick;

        public event EventHandler NewGroupClick;

        public event EventHandler PropertiesClick;

        public event EventHandler SelectAllClick;

        public event EventHandler UncheckAllClick;

        #endregion Events

        #region Private Methods

        /// <summary>
        /// The clicked button stays disabled while the action runs, which blocks overlapping runs;
        /// finally restores its earlier state even if the action throws, and ConfigureAwait(true)
        /// resumes on the UI thread so that restore happens there.
        /// </summary>
        private async void BtnActionClick(object sender, EventArgs e)
        {
            var button = (Control)sender;
            var currentState = button.Enabled;
            try
            {
                button.Enabled = false;
                await _action().ConfigureAwait(true);
            }
            finally
            {
                button.Enabled = currentState;
            }
        }

        /// <summary>
        /// All items are checked before SelectAllClick is raised, so handlers see the final state.
        /// </summary>
        private void BtnCheckAllClick(object sender, ItemClickEventArgs e)
        {
            clbContacts.CheckAll();
            SelectAllClick?.Invoke(this, EventArgs.Empty);
        }

        private void BtnCloseClick(object sender, EventArgs e)
        {
            CloseClick?.Invoke(this, EventArgs.Empty);
        }

        private void BtnNewGroupClick(object sender, ItemClickEventArgs e)
        {
            NewGroupClick?.Invoke(this, EventArgs.Empty);
        }

        private void BtnUncheckAllClick(object sender, ItemClickEventArgs e)
        {
            clbContacts.UnCheckAll();
            UncheckAllClick?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Items are sorted by EmailRecordReserved value, highest first; OrderByDescending is
        /// stable, so ties keep their order from _contacts. A visibility value other than the three
        /// handled leaves the list cleared and empty.
        /// </summary>
        private void BuildListInternal(SystemContact visibleSystemContact)
        {
            Clear();
            if (_contacts == null)
            {
                return;
            }

            var recipients = _contacts
                .ToRecipientItems()
                .OrderByDescending(r => (int)r.Item.EmailRecordReserved)
                .ToArray();

            if (visibleSystemContact == SystemContact.All)
            {
                clbContacts.Fill(recipients);
                return;
            }
            if (visibleSystemContact == SystemContact.User)
            {
                // Hides every system contact.
                clbContacts.Fill(recipients.Where(ri => ri.Item.IsSystem == false).ToList());
                return;
            }
            if (visibleSystemContact == SystemContact.SystemAdministrator)
            {
                // System contacts are hidden except those reserved as SendToAll.
                var saContacts = recipients
                    .Where(ri => !ri.Item.IsSystem || ri.Item.EmailRecordReserved == EmailRecordReserved.SendToAll)
                    .ToList();
                clbContacts.Fill(saContacts);
            }
        }

        /// <summary>
        /// Groups are dropped and no sort is applied, so items keep the order of _contacts.
        /// </summary>
        private void BuildListWithoutGroupsInternal()
        {
            Clear();
            if (_contacts == null)
            {
                return;
            }

            var recipients = _contacts
                .Where(recipient => !recipient.IsGroup)
                .ToRecipientItems();

            clbContacts.Fill(recipients);
        }

        private void NewContactClicked(object sender, ItemClickEventArgs e)
        {
            NewContactClick?.Invoke(this, EventArgs.Empty);
        }

        private void PropertiesClicked(object sender, ItemClickEventArgs e)
        {
            PropertiesClick?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only Checked and Unchecked act; any other state leaves the links as they are. ItemAt can
        /// return null for an entry that is not a RecipientItem, and both helpers ignore null.
        /// </summary>
        private void RecipientsItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (_simpleContactListMode)
            {
                return;
            }
            var recipientItem = ItemAt(e.Index);
            if (e.State == CheckState.Checked)
            {
                AddGroup(recipientItem);
            }
            else if (e.State == CheckState.Unchecked)
            {
                RemoveGroup(recipientItem);
            }
        }

        /// <summary>
        /// Adds one link per group and recipient pair. An existing matching link blocks the add
        /// and is no longer flagged deleted. Nothing happens until a current group is set.
        /// </summary>
        private void AddGroup(RecipientItem itemChecked)
        {
            if (itemChecked == null || _currentGroup == null)
            {
                return;
            }

            // Built first only to compare ids; it is added only when no link matches.
            var emailGroupLink = new EmailGroupLink(_currentGroup.Id, itemChecked.Item.Id);

            var newAdd = true;
            foreach (var emailGroup in _emailGroupLinkList)
            {
                if ((emailGroup.GroupId == emailGroupLink.GroupId) &&
                     (emailGroup.EmailRecipientId == emailGroupLink.EmailRecipientId))
                {
                    // Unchecking and then rechecking a stored member thus ends with a single entry
                    // whose LinkDeleted is false.
                    emailGroup.LinkDeleted = false;
                    newAdd = false;
                    break;
                }
            }
            if (newAdd)
            {
                _emailGroupLinkList.Add(emailGroupLink);
            }
        }

        /// <summary>
        /// Walks backwards so Remove doesn't shift indexes not yet visited, and every matching link
        /// is handled, duplicates included. Links marked LinkInserted are dropped from the list;
        /// others stay but are flagged LinkDeleted.
        /// </summary>
        private void RemoveGroup(RecipientItem itemChecked)
        {
            for (int i = _emailGroupLinkList.Count - 1; 0 <= i; i--)
            {
                if(null != itemChecked && null != _currentGroup && _emailGroupLinkList[i].GroupId == _currentGroup.Id 
                    && _emailGroupLinkList[i].EmailRecipientId == itemChecked.Item.Id)
                {
                    if(_emailGroupLinkList[i].LinkInserted)
                    {
                        _emailGroupLinkList.Remove(_emailGroupLinkList[i]);
                    }
                    else
                    {
                        _emailGroupLinkList[i].LinkDeleted = true;
                    }
                }
            }
        }

        #endregion Private Methods

        #region Internal Methods

        protected override void SetResources()
        {
            btnNewContact.SetImage(SvgImages.User);
        }

        /// <summary>
        /// Validates both arguments before any state changes, so a rejected call leaves the button
        /// hidden and _action unchanged.
        /// </summary>
        internal void BindAction(Func<Task> action, string actionButtonText)
        {
            Argument.NotNull(action, nameof(action));
            Argument.NotNullOrEmpty(actionButtonText, nameof(actionButtonText));

            btnAction.Text = actionButtonText;
            _action = action;
            lcAction.SetVisibility(true);
            emptySpaceItem1.SetVisibility(true);
        }

        internal void BuildList()
        {
            BuildList(SystemContact.All);
        }

        internal void BuildList(SystemContact visibleSystemContact)
        {
            BuildListInternal(visibleSystemContact);
        }

        internal void BuildListWithoutGroups()
        {
            BuildListWithoutGroupsInternal();
        }

        /// <summary>
        /// Clears only the displayed items; _contacts and the link list are kept.
        /// </summary>
        internal void Clear()
        {
            clbContacts.Items.Clear();
        }

        internal void FocusAcceptButton()
        {
            btnClose.Focus();
        }

        internal EmailRecipient GetRecipientFromId(int recipientId)
        {
            // Returns null when no contact has that id.
            return _contacts.FirstOrDefault(er => er.Id == recipientId);
        }

        internal int[] GetSelectedRecipientIds()
        {
            // Ids come out in the list's order of checked items.
            return CheckedItems.Select(recipient => recipient.Id).ToArray();
        }

        internal void HideCloseButton()
        {
            lcClose.SetVisibility(false);
        }

        internal void HidePropertiesButton()
        {
            btnEditContact.SetVisibility(false);
        }

        internal RecipientItem ItemAt(int index)
        {
            return clbContacts.ItemAt<RecipientItem>(index);
        }

        internal void PerformCheckOn(int recipientId)
        {
            // Detaching keeps this programmatic check from adding a group link; reattaching
            // afterwards also attaches the handler if it was not attached before.
            clbContacts.ItemCheck -= RecipientsItemCheck;
            clbContacts.CheckEmailRecipient(recipientId);
            clbContacts.ItemCheck += RecipientsItemCheck;
        }

        internal void SetActionButtonEnabled(bool enabled)
        {
            btnAction.Enabled = enabled;
        }

        internal void SetGroup(EmailRecipient currentGroup)
        {
            _currentGroup = currentGroup;
        }

        /// <summary>
        /// Call after a BuildList variant, since only items already in the list get checked. The
        /// given links are copied into the internal list rather than kept by reference. An item is
        /// checked when any link names its recipient, including links flagged LinkDeleted. Items
        /// already checked are not cleared, and an item matched by several links is simply set
        /// checked again.
        /// </summary>
        internal void SetGroup(EmailRecipient currentGroup, IList<EmailGroupLink> currentGroupMembers)
        {
            SetGroup(currentGroup);
            _emailGroupLinkList.Clear();
            _emailGroupLinkList.AddRange(currentGroupMembers);
            clbContacts.ItemCheck -= RecipientsItemCheck;
            for (var index = 0; index < clbContacts.Items.Count; index++)
                foreach (var emailGroupLink in _emailGroupLinkList)
                {
                    if (emailGroupLink.EmailRecipientId == (clbContacts.Items[index] as RecipientItem)?.Item.Id)
                    {
                        clbContacts.SetItemChecked(index, true);
                    }
                }

            clbContacts.ItemCheck += RecipientsItemCheck;
        }

        internal void SetItemChecked(int index, bool isChecked)
        {
            // Unlike PerformCheckOn, the handler is not detached here, so once attached this check
            // can change the links.
            clbContacts.SetItemChecked(index, isChecked);
        }

        internal void UnCheckAll()
        {
            clbContacts.UnCheckAll();
        }

        /// <summary>
        /// Replaces the links without touching any checks, so the list can show a different
        /// membership until SetGroup is called again.
        /// </summary>
        internal void UpdateGroupMembers(IEnumerable<EmailGroupLink> groupMembers)
        {
            _emailGroupLinkList.Clear();
            _emailGroupLinkList.AddRange(groupMembers);
        }

        #endregion Internal Methods
    }
}
