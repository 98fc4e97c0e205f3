/*
 * Hosts the credential grid in a user control, forwarding its double-click and selection-changed
 * events and giving callers the selected items and a way to replace the bound ones. On load,
 * outside design mode, the grid gets its default appearance and column values and is then bound to
 * _credentials, a list keyed by each item's UniqueId. SetCredentials later pushes new items into
 * that same list. Layout is loaded from the CredentialsManager store and saved through the grid.
 */
using DevExpress.Data;
using MELRERO.Core;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.Credentials
{
    public sealed partial class CredentialItemView : STUserControl
    {
        public CredentialItemView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handlers are attached straight to the inner grid, so subscribers receive the grid as
        /// sender and mouse coordinates relative to it.
        /// </summary>
        public event MouseEventHandler MouseDoubleClick
        {
            add
            {
                gdCredentials.MouseDoubleClick += value;
            }

            remove
            {
                gdCredentials.MouseDoubleClick -= value;
            }
        }

        public event SelectionChangedEventHandler SelectionChanged
        {
            add
            {
                gvCredentials.SelectionChanged += value;
            }

            remove
            {
                gvCredentials.SelectionChanged -= value;
            }
        }

        public bool IsDoubleClickable(MouseEventArgs mouseEventArgs)
        {
            return gdCredentials.IsDoubleClickable(mouseEventArgs);
        }

        protected override void LoadLayout()
        {
            gdCredentials.LoadLayout(LayoutConfigurationStore.CredentialsManager);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Skipped in the designer, so design-time rendering neither applies the runtime
            // defaults nor binds the credential list.
            if (!IsActuallyDesignMode())
            {
                gdCredentials.SetDefaultAppearance();
                gdCredentials.SetDefaultColumnValues();

                gdCredentials.Bind(_credentials);
            }
        }

        protected override void SaveLayout()
        {
            gdCredentials.SaveLayout();
        }

        protected override void SetResources()
        {
            // Field names come from nameof, so renaming a credential item property keeps its
            // column bound; colSharedWith shows AllowedUserNames and colOwner shows
            // SharedCredentialCreator.
            colCredentialUserName.FieldName = nameof(EnvelopedCmsUserCredentialItem.UserName);
            colCredentialName.FieldName = nameof(EnvelopedCmsUserCredentialItem.PresentationName);
            colCredentialShareStatus.FieldName = nameof(EnvelopedCmsUserCredentialItem.SharedStatus);
            colShareCount.FieldName = nameof(EnvelopedCmsUserCredentialItem.ShareCount);
            colSharedWith.FieldName = nameof(EnvelopedCmsUserCredentialItem.AllowedUserNames);
            colOwner.FieldName = nameof(EnvelopedCmsUserCredentialItem.SharedCredentialCreator);
        }

        internal IReadOnlyCollection<EnvelopedCmsUserCredentialItem> GetSelectedCredentials()
        {
            return gdCredentials.GetSelectedEntities<Guid, EnvelopedCmsUserCredentialItem>();
        }

        internal void SetCredentials(IReadOnlyCollection<EnvelopedCmsUserCredentialItem> credentials)
        {
            // A null collection is rejected before anything changes; otherwise the items are
            // passed, with the grid and _credentials, to SetBindingValues.
            Argument.NotNull(credentials, nameof(credentials));

            SetBindingValues(gdCredentials, _credentials, credentials);
        }

        protected override void Dispose(bool disposing)
        {
            // SetCanceled runs on every Dispose call, including when disposing is false, before
            // the designer components and the base control are disposed.
            SetCanceled();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
