/*
 * Shows the address book as a modal dialog: a grid of email recipients with toolbar buttons to add
 * contacts and groups, edit the first selected entry, or delete the selection. ReloadContactsAsync
 * is the one refresh path. It fetches the recipients, caches them in _allContacts, wraps each in
 * an EmailRecipientItem and rebinds the grid. Edits and additions call it only when their dialog
 * reports a save, while a confirmed delete always calls it. Deletion marks cached recipients and
 * saves the whole cache, so _allContacts must match what the grid shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using MELRERO.Data.Protect.Emails;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;
using static MELRERO.UI.Controllers.ErrorHandlingTaskExtensions;
using static MELRERO.UI.UserControls.StateEventAggregator;
using static MELRERO.UI.UserControls.ConcurrentFastBindingListExtensions;
using DevExpress.XtraEditors;

namespace MELRERO.Protect.Forms.Email
{
    #region Class

    /// <summary>
    /// Form for address book
    /// </summary>
    internal sealed class AddressBook : STForm
    {
        #region Fields

        /// <summary>
        /// Holds the recipients from the last reload; deletion finds its targets here by Id, so
        /// each reload replaces it.
        /// </summary>
        private IList<EmailRecipient> _allContacts = new List<EmailRecipient>();

        #endregion

        #region Constructors

        internal AddressBook()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        protected override void LoadLayout()
        {
            gdContacts.SetDefaultAppearance();

            // These fixed widths are set before the stored layout is applied, so a saved layout
            // can override them; BestFitColumns then runs last.
            colContacts.Width = 310;
            colEmail.Width = 330;

            gdContacts.LoadLayout(LayoutConfigurationStore.AddressBook);

            gvContacts.BestFitColumns();
        }

        protected override Task OnLoadAsync()
        {
            // The button stays disabled until GvContactsSelectionChanged finds a deletable
            // selection.
            btnDeleteContact.Enabled = false;

            return ReloadContactsAsync();
        }

        protected override void SaveLayout() => gdContacts.SaveLayout();

        protected override void SetResources()
        {
            // Using nameof ties each column to an EmailRecipientItem property, so renaming the
            // property keeps the grid binding in step.
            colContacts.FieldName = nameof(EmailRecipientItem.Name);
            colEmail.FieldName = nameof(EmailRecipientItem.EmailAddress);

            this.GetHelpProvider().Register(this, 406);
        }

        /// <summary>
        /// Shows the AddressBook dialog.
        /// </summary>
        ///
        /// <param name="owner">
        /// The object that owns the modal dialog
        /// </param>
        internal static void ShowAddressBook(IWin32Window owner)
        {
            // The using declaration disposes the form once ShowDialog returns.
            using var addressBook = new AddressBook();
            addressBook.ShowDialog(owner);
        }
        #endregion

        private void BtnCloseClick(object sender, EventArgs e)
        {
            Close();
        }

        private async void BtnDeleteContactClick(object sender, ItemClickEventArgs e)
        {
            var selectedItems = gdContacts.GetSelectedEntities<int, EmailRecipientItem>();

            if(selectedItems.Count == 0) { return; }

            // With one selected item the singular DeleteContactPrompt is shown; with two or more,
            // DeleteContactsPrompt.
            var confirmationMessage = selectedItems.Count == 1 ?
                FormResources.DeleteContactPrompt :
                FormResources.DeleteContactsPrompt;

            if(DialogResult.Yes != STMessageBox.ShowDeleteQuestion(this,confirmationMessage,FormResources.DeleteContact)) { return; }

            // Every cached recipient whose Id matches a selected item is flagged, so n selected
            // and m cached items cost n×m comparisons.
            foreach(var eri in selectedItems)
            {
                foreach(var contact in _allContacts)
                {
                    if(eri.Id == contact.Id)
                    {
                        contact.PendingDelete = true;
                    }
                }
            }

            // The whole cached list is passed, including recipients that were not flagged.
            EmailStore.SaveEmailChanges(_allContacts);

            // ConfigureAwait(true) resumes on the UI context, which the grid rebind after the
            // fetch relies on.
            await ReloadContactsAsync().ConfigureAwait(true);
        }

        private async void BtnEditContactClick(object sender, ItemClickEventArgs e)
        {
            //The user may have selected multiple items, but we will only edit the first one
            var selectedEmailItems = this.gdContacts.GetSelectedEntities<int,EmailRecipientItem>();

            if(selectedEmailItems.IsEmpty()) { return; }

            var item = selectedEmailItems.First();

            var saved = false;

            // A group is reopened by its Id, while a contact editor receives the selected item
            // itself.
            if(item.IsGroup)
            {
                using var emailGroup = new EditEmailGroup(item.Id);
                saved = emailGroup.ShowModal(this);
            }
            else
            {
                using var emailContact = new EditEmailContact(item);
                saved = emailContact.ShowModal(this);
            }

            // An unsaved or cancelled edit leaves the grid as it was, with no refetch.
            if(saved)
            {
                await ReloadContactsAsync().ConfigureAwait(true);
            }
        }

        private async void BtnNewContactClick(object sender, ItemClickEventArgs e)
        {
            var saved = false;

            // Null is passed in place of an existing item, unlike the edit path.
            using (var emailContact = new EditEmailContact(null))
            {
                saved = emailContact.ShowModal(this);
            }

            if(saved)
            {
                await ReloadContactsAsync().ConfigureAwait(true);
            }
        }

        private async void BtnNewGroupClick(object sender, ItemClickEventArgs e)
        {
            var saved = false;

            // -1 is passed in place of a stored group Id, unlike the edit path, which passes
            // item.Id.
            using(var emailGroup = new EditEmailGroup(-1))
            {
                saved = emailGroup.ShowModal(this);
            }

            if(saved)
            {
                await ReloadContactsAsync().ConfigureAwait(true);
            }
        }

        private void GdContactsMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if(gdContacts.IsDoubleClickable(e) == false) { return; }

            // Double-click reuses the Edit button's handler, so both take the same path.
            btnEditContact.PerformClick();
        }

        private void GvContactsSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            var selectedItems = gdContacts.GetSelectedEntities<int, EmailRecipientItem>();

            if(selectedItems.Count < 1)
            {
                btnDeleteContact.Enabled = false;
                return;
            }

            //Check if EmailRecipientItem has EmailRecordReserved flags that prevent deletion.
            //Any currently selected EmailRecipientItem that meets this requirement prevents deletion of selected items
            foreach (var eri in selectedItems)
            {
                if (eri == null || eri.Id <= 0)
                {
                    btnDeleteContact.Enabled = false;
                    return;
                }

                if (eri.EmailRecordReserved != EmailRecordReserved.None)
                {
                    btnDeleteContact.Enabled = false;
                    return;
                }

                // Setting true inside the loop only sticks if no later item fails a check.
                btnDeleteContact.Enabled = true;
            }
        }

        //Sets _allContacts to a new list of contacts from the EmailStore. Rebinds the contacts grid with a new list of EmailRecipientItems
        //derived from the new list of _allContacts.
        private async Task ReloadContactsAsync()
        {
            // The cache is replaced only after the fetch completes, so a delete clicked meanwhile
            // still works against the previous list.
            var emailRecipients = await RecipientController.FindEmailRecipientsAsync().AddOnFaulted(Default).ConfigureAwait(true);

            _allContacts = emailRecipients;

            // Each recipient becomes an EmailRecipientItem in an int-keyed binding list, which is
            // what GetSelectedEntities<int, EmailRecipientItem> reads back.
            var contactsToShow = emailRecipients.Select(er =>
            {
                return new EmailRecipientItem(er);

            }).ToBindingList<int, EmailRecipientItem>();

            // The bind is handed to SendAsync and awaited before the reload counts as finished.
            await SendAsync(() =>
            {
                gdContacts.Bind(contactsToShow);

            }).ConfigureAwait(true);
        }
        #region Designer generated code

        /// <summary>
        /// The view sorts ascending by colContacts, even though both columns disallow user sorting.
        /// btnClose is both CancelButton and DialogResult.Cancel, so Escape also closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            ComponentResourceManager resources =  new ComponentResourceManager(typeof(AddressBook));

            this.pnlBackground = new MELRERO.UI.UserControls.STPanel();
            this.gdContacts = new MELRERO.UI.UserControls.STGrid();
            this.gvContacts = new MELRERO.UI.UserControls.STGridView();
            this.colContacts = new MELRERO.UI.UserControls.STGridColumn();
            this.colEmail = new MELRERO.UI.UserControls.STGridColumn();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnNewGroup = new DevExpress.XtraBars.BarButtonItem();
            this.btnNewContact = new DevExpress.XtraBars.BarButtonItem();
            this.btnEditContact = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeleteContact = new DevExpress.XtraBars.BarButtonItem();
            this.tsContacts = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.lblContacts = new DevExpress.XtraBars.BarStaticItem();
            this.btnClose = new MELRERO.UI.UserControls.STSimpleButton();

            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            this.SuspendLayout();
            //
            // pnlBackground
            //
            this.pnlBackground.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBackground.Controls.Add(this.gdContacts);
            this.pnlBackground.Controls.Add(this.tsContacts);
            this.pnlBackground.Controls.Add(this.btnClose);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.TabStop = true;
            //
            // gdContacts
            //
            resources.ApplyResources(this.gdContacts, "gdContacts");
            this.gdContacts.MainView = this.gvContacts;
            this.gdContacts.MenuManager = this.bm;
            this.gdContacts.Name = "gdContacts";
            this.gdContacts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvContacts});
            this.gdContacts.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.GdContactsMouseDoubleClick);
            //
            // gvContacts
            //
            this.gvContacts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colContacts,
            this.colEmail});
            this.gvContacts.GridControl = this.gdContacts;
            this.gvContacts.Name = "gvContacts";
            this.gvContacts.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colContacts, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvContacts.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GvContactsSelectionChanged);
            //
            // colContacts
            //
            resources.ApplyResources(this.colContacts, "colContacts");
            this.colContacts.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Alphabetical;
            this.colContacts.ImagePadding = 3;
            this.colContacts.Name = "colContacts";
            this.colContacts.OptionsColumn.AllowEdit = false;
            this.colContacts.OptionsColumn.AllowFocus = false;
            this.colContacts.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colContacts.OptionsColumn.AllowMove = false;
            this.colContacts.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colContacts.OptionsColumn.ReadOnly = true;
            this.colContacts.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            //
            // colEmail
            //
            resources.ApplyResources(this.colEmail, "colEmail");
            this.colEmail.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Alphabetical;
            this.colEmail.ImagePadding = 3;
            this.colEmail.Name = "colEmail";
            this.colEmail.OptionsColumn.AllowEdit = false;
            this.colEmail.OptionsColumn.AllowFocus = false;
            this.colEmail.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colEmail.OptionsColumn.AllowMove = false;
            this.colEmail.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colEmail.OptionsColumn.ReadOnly = true;
            this.colEmail.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            //
            // bm
            //
            this.bm.AllowCustomization = false;
            this.bm.AllowMoveBarOnToolbar = false;
            this.bm.AllowQuickCustomization = false;
            this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.DockControls.Add(this.tsContacts);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.lblContacts,
            this.btnNewContact,
            this.btnEditContact,
            this.btnDeleteContact,
            this.btnNewGroup});
            this.bm.MaxItemId = 8;
            //
            // bar1
            //
            this.bar1.BarName = "Custom 3";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.FloatLocation = new System.Drawing.Point(674, 378);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnNewGroup, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnNewContact, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnEditContact, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnDeleteContact, DevExpress.XtraBars.BarItemPaintStyle.Standard)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.tsContacts;
            resources.ApplyResources(this.bar1, "bar1");
            //
            // btnNewGroup
            //
            resources.ApplyResources(this.btnNewGroup, "btnNewGroup");
            this.btnNewGroup.Id = 5;
            this.btnNewGroup.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("btnNewGroup.ItemAppearance.Normal.FontStyleDelta")));
            this.btnNewGroup.ItemAppearance.Normal.Options.UseFont = true;
            this.btnNewGroup.Name = "btnNewGroup";
            this.btnNewGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnNewGroupClick);
            //
            // btnNewContact
            //
            resources.ApplyResources(this.btnNewContact, "btnNewContact");
            this.btnNewContact.Id = 2;
            this.btnNewContact.Name = "btnNewContact";
            this.btnNewContact.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnNewContactClick);
            //
            // btnEditContact
            //
            resources.ApplyResources(this.btnEditContact, "btnEditContact");
            this.btnEditContact.Id = 3;
            this.btnEditContact.Name = "btnEditContact";
            this.btnEditContact.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnEditContactClick);
            //
            // btnDeleteContact
            //
            resources.ApplyResources(this.btnDeleteContact, "btnDeleteContact");
            this.btnDeleteContact.Id = 4;
            this.btnDeleteContact.Name = "btnDeleteContact";
            this.btnDeleteContact.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnDeleteContactClick);
            //
            // tsContacts
            //
            resources.ApplyResources(this.tsContacts, "tsContacts");
            this.tsContacts.CausesValidation = false;
            this.tsContacts.Manager = this.bm;
            this.tsContacts.Name = "tsContacts";
            //
            // barDockControlTop
            //
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.bm;
            //
            // barDockControlBottom
            //
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.bm;
            //
            // barDockControlLeft
            //
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.bm;
            //
            // barDockControlRight
            //
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.bm;
            //
            // lblContacts
            //
            resources.ApplyResources(this.lblContacts, "lblContacts");
            this.lblContacts.Id = 0;
            this.lblContacts.Name = "lblContacts";
            //
            // btnClose
            //
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
            //
            // AddressBook
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.pnlBackground);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "AddressBook";
            this.ShowInTaskbar = false;

            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            this.pnlBackground.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MELRERO.UI.UserControls.STPanel pnlBackground;
        private MELRERO.UI.UserControls.STSimpleButton btnClose;
        private MELRERO.UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.BarStaticItem lblContacts;
        private DevExpress.XtraBars.BarButtonItem btnNewContact;
        private DevExpress.XtraBars.BarButtonItem btnEditContact;
        private DevExpress.XtraBars.BarButtonItem btnDeleteContact;
        private DevExpress.XtraBars.BarButtonItem btnNewGroup;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.StandaloneBarDockControl tsContacts;
        private DevExpress.XtraBars.Bar bar1;
        private MELRERO.UI.UserControls.STGrid gdContacts;
        private MELRERO.UI.UserControls.STGridView gvContacts;
        private MELRERO.UI.UserControls.STGridColumn colContacts;
        private MELRERO.UI.UserControls.STGridColumn colEmail;
        private System.ComponentModel.IContainer components;

        #endregion
    }

    #endregion
}
