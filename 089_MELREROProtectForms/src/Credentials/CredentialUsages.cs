/*
 * Shows where a set of credentials is used and lets the user reassign selected usages to another
 * credential, copy a single usage, export rows, and expand or collapse the grid. The constructor
 * stores the credentials and the controller, and caches the current user's key identifier. When
 * the form is shown, OnShownAsync loads a CredentialUsageItemController under a shared
 * cancellation source, then BuildView fills the grid and re-enables it. Selection changes and
 * context-menu opening recompute which actions are enabled, using CanEditUsages and
 * ValidateCopyUsageButtonState. Assign and copy change the data, then re-query usages and rebuild
 * the view. Closing the form cancels the load, and Dispose releases the item controller and the
 * token source.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;
using MELRERO.Core;
using System.IO;
using MELRERO.BusinessObjects.Security;

namespace MELRERO.Protect.Forms.Credentials
{
    public sealed partial class CredentialUsages : STForm
    {
        private readonly ICredentialController _credentialController;
        private readonly ICredentialPresenter _credentialPresenter;
        private readonly IReadOnlyCollection<EnvelopedCmsUserCredentialItem> _credentials;
        /// <summary>
        /// Captured once at construction; ValidateCopyUsageButtonState compares against it to
        /// exclude the current user's own usages from copying.
        /// </summary>
        private readonly string _currentUserSubjectKeyIdentifier;
        /// <summary>
        /// Only the initial load observes this token; it is cancelled when a close goes through,
        /// and it is disposed and set to null in Dispose.
        /// </summary>
        private CancellationTokenSource _cancel = new CancellationTokenSource();
        /// <summary>
        /// Stays null until OnShownAsync finishes loading; the copy and assign paths use it to
        /// re-query usages.
        /// </summary>
        private CredentialUsageItemController _controller;

        public CredentialUsages()
        {
            InitializeComponent();

            AllowBuiltInCloseOnEscapeKey = true;
            // Assign stays disabled until UxUsagesSelectionChanged finds an editable selection.
            btnAssign.Enabled = false;
            // The context-menu item miAssign is wired to this same handler in InitializeComponent,
            // so the button and the menu share one code path.
            btnAssign.ItemClick += BtnAssignClick;
            uxUsages.MouseUp += UxUsagesMouseUp;
            uxUsages.KeyUp += UxUsagesKeyUp;
            uxUsages.SelectionChanged += UxUsagesSelectionChanged;
        }
        /// <summary>
        /// Chains to the parameterless constructor so controls and event wiring exist before the
        /// dependencies are stored.
        /// </summary>
        internal CredentialUsages(ICredentialPresenter credentialPresenter,
                                  IReadOnlyCollection<EnvelopedCmsUserCredentialItem> credentials,
                                  ICredentialController credentialController) : this()
        {
            _credentials = credentials;
            _credentialController = credentialController;
            _credentialPresenter = credentialPresenter;
            var currentUser = _credentialController.UserCertificateManagerAdapter.GetCurrent();
            _currentUserSubjectKeyIdentifier = currentUser.SubjectKeyIdentifier;

        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            Argument.NotNull(e, "e");
            base.OnFormClosing(e);
            // A close vetoed by the base class or a handler leaves e.Cancel set, so loading
            // continues while the form stays open.
            if (!e.Cancel)
            {
                _cancel.Cancel();
            }
        }

        protected override async Task OnShownAsync()
        {
            try
            {
                // ConfigureAwait(true) resumes on the UI thread, which BuildView needs because it
                // touches controls.
                _controller = await CredentialUsageItemController.CreateAsync(_credentials, _credentialController, _cancel.Token).ConfigureAwait(true);
            }
            catch (OperationCanceledException)
            {
                // Cancellation here means the form closed during loading, so the view is not
                // built.
                Trace.Out().Verbose("Canceled");
                return;
            }
            BuildView(_controller.Usages);
        }
        protected override void SetResources()
        {
            miExportSelected.SetImage(SvgImages.Export);
            miExportSelected.Caption = string.Format(CultureInfo.CurrentCulture, HotKeys.ExportSelectedXtoCsv_1, FormResources.CredentialUsagesLower);

            GetHelpProvider().Register(this, HelpTopicIds.CredentialUsaged);
        }
        protected override void SetWindowSizeAndLocation()
        {
            // Size and location are derived from the Owner's bounds, so Owner must be set before
            // this runs.
            base.SetWindowSizeAndLocation(Owner.Bounds, Owner.Location, 95);
        }
        protected override void ToggleUIWhileLoading(bool enabled)
        {
            // Passing true brings the grid to the front and stops the busy indicator; passing
            // false starts it. In both cases the grid's Enabled state follows the flag.
            if (enabled)
            {
                uxUsages.BringToFront();
                StopBusyIndicator();
            }
            else
            {
                StartBusyIndicator();
            }
            uxUsages.Enabled = enabled;
        }

        /// <summary>
        /// Returns true when every item is shared with the service or no item is. For example, with
        /// three items of which two are shared, 2 != 3 and then 1 != 3, so the result is false. An
        /// empty selection gives true.
        /// </summary>
        private static bool AllHaveSameOwner(IReadOnlyCollection<CredentialUsageItem> selected)
        {
            if (selected.Count(u => u.SharedWithService) != selected.Count)
            {
                return selected.Count(u => !u.SharedWithService) == selected.Count;
            }
            return true;
        }

        private async void BtnAssignClick(object sender, ItemClickEventArgs e)
        {
            IReadOnlyCollection<CredentialUsageItem> selected = uxUsages.GetSelectedUsages();
            var serviceUser = _credentialController.UserCertificateManagerAdapter.GetForService();
            // True only when every selected usage belongs to the service user, compared
            // case-insensitively. All returns true for an empty selection.
            bool serviceAccount = selected.All(u => string.Equals(serviceUser.SubjectKeyIdentifier, u.Usage.SubjectKeyIdentifier, StringComparison.OrdinalIgnoreCase));
            // Service usages force the new credential to be shared with the service; other usages
            // limit the choice to credentials the user can access.
            var credentialInputState = new CredentialInputState
            {
                ForceShareWithService = serviceAccount,
                AccessibleCredentialsOnly = !serviceAccount
            };
            using (var view = new AssignCredentialsView(credentialInputState))
            {
                // The user may choose no credential, so SelectedCredentialItem can be null; the
                // service path then only removes usages.
                view.AllowNoneAssignment = true;
                if (DialogResult.OK == view.ShowDialog(this))
                {
                    // Disables the grid and shows the busy indicator; BuildView re-enables it
                    // after the refresh.
                    ToggleUIWhileLoading(false);
                    EnvelopedCmsUserCredentialItem newCredential = view.SelectedCredentialItem;
                    // CancellationToken.None means closing the form does not stop a change that
                    // has already started.
                    await ChangeUsagesAsync(selected, serviceAccount, newCredential, CancellationToken.None).ConfigureAwait(true);
                }
            }
        }

        private async void BtnCopyUsageClick(object sender, ItemClickEventArgs e)
        {
            // Only the first selected usage is copied; the menu item is enabled only when exactly
            // one row is selected.
            CredentialUsageItem selected = uxUsages.GetSelectedUsages().FirstOrDefault();
            if (selected == null)
            {
                return;
            }
            await _credentialPresenter.CopyCredentialUsagesAsync(this, new[] { selected }, CancellationToken.None)
                                      .ConfigureAwait(true);
            // Re-queries after the copy and passes the result to BuildView through Post.
            var refresh = await _controller.FindUsagesAsync(CancellationToken.None).ConfigureAwait(true);
            Post(BuildView, refresh);
        }

        private void BuildView(IReadOnlyCollection<CredentialUsageItem> usages)
        {
            uxUsages.SetUsages(usages);
            ToggleUIWhileLoading(true);
        }

        /// <summary>
        /// Editing needs uniform service sharing and no ConsoleScheduler usage. An empty selection
        /// passes this check, so callers also test the count.
        /// </summary>
        private static bool CanEditUsages(IReadOnlyCollection<CredentialUsageItem> selected)
        {
            return AllHaveSameOwner(selected) && !ContainsConsoleSchedulerCredential(selected);
        }

        /// <summary>
        /// Each usage is handled in turn: the service user's usage is removed, and when a new
        /// credential was chosen, a usage with the same type and entity is added under the service
        /// user's key identifier.
        /// </summary>
        private async Task ChangeServiceUsagesAsync(IReadOnlyCollection<CredentialUsageItem> selected, EnvelopedCmsUserCredentialItem newCredential, CancellationToken cancellationToken)
        {
            foreach (UserCredentialUsage usage in selected.Select(s => s.Usage))
            {
                // ConfigureAwait(false) is acceptable here because this loop touches no controls.
                await _credentialController.RemoveServiceUserUsageAsync(usage, cancellationToken).ConfigureAwait(false);
                if (newCredential != null)
                {
                    var serviceUser = _credentialController.UserCertificateManagerAdapter.GetForService();

                    await _credentialController.AddUsageAsync(
                            UserCredentialUsage.Create(newCredential.UserCredential.Uid, serviceUser.SubjectKeyIdentifier, usage.UsageType, usage.EntityId),
                            newCredential.UserCredential.ToAccessType(serviceUser), cancellationToken)
                        .ConfigureAwait(false);
                }
            }
        }

        private async Task ChangeUsagesAsync(IReadOnlyCollection<CredentialUsageItem> selected, bool serviceUsages, EnvelopedCmsUserCredentialItem newCredential, CancellationToken cancellationToken)
        {
            if (serviceUsages)
            {
                // ConfigureAwait(true) returns to the UI thread before the publish and the view
                // refresh that follow.
                await ChangeServiceUsagesAsync(selected, newCredential, cancellationToken).ConfigureAwait(true);
            }
            else
            {
                await _credentialController.ChangeUsagesAsync(selected, newCredential, cancellationToken).ConfigureAwait(true);
            }
            // Published after the change completes, carrying the originally selected items.
            StateEventAggregator.Publish(new CredentialUsageChangeMessage(selected));
            if (newCredential != null)
            {
                // The sync check runs only when a credential was actually assigned, not when
                // usages were cleared.
                PolicyChangePresenter.CheckIfSyncRequired(new[] { newCredential });
            }
            // Passes the assigned credential, possibly null, to the item controller before it
            // re-queries usages.
            _controller.AddCredential(newCredential);
            var refresh = await _controller.FindUsagesAsync(cancellationToken).ConfigureAwait(true);
            Post(BuildView, refresh);
        }

        private static bool ContainsConsoleSchedulerCredential(IReadOnlyCollection<CredentialUsageItem> selected)
        {
            // Any ConsoleScheduler usage in the selection blocks editing through CanEditUsages.
            return selected.Any(u => u.UsageTypeValue == UserCredentialUsageType.ConsoleScheduler);
        }

        private void MiCollapseAllClick(object sender, ItemClickEventArgs e)
        {
            uxUsages.CollapseAll();
        }

        private void MiExpandAllClick(object sender, ItemClickEventArgs e)
        {
            uxUsages.ExpandAll();
        }

        private void MiExportSelectedClick(object sender, ItemClickEventArgs e)
        {
            // Exports only the grid rows currently selected.
            GridExportPresenter.ExportCredentialUsages(this, uxUsages.Grid, GridExportType.SelectedRows);
        }

        private void SetMenuStateAndShow()
        {
            // States are recomputed each time the menu opens because the selection may have
            // changed since the last update.
            IReadOnlyCollection<CredentialUsageItem> selected = uxUsages.GetSelectedUsages();
            var selectedRows = selected.Count > 0;
            bool editUsages = CanEditUsages(selected);
            miExpandAll.Enabled = selectedRows;
            miCollapseAll.Enabled = selectedRows;
            miExportSelected.Enabled = selectedRows;
            miAssign.Enabled = selectedRows && editUsages;
            miCopyUsage.Enabled = ValidateCopyUsageButtonState();
            // Shown at the mouse position, including when the menu is opened with the Apps key.
            cmUsages.ShowPopup(MousePosition);
        }

        private void UxUsagesKeyUp(object sender, KeyEventArgs e)
        {
            // The keyboard context-menu key opens the same menu as a right click.
            if (e.KeyData == Keys.Apps)
            {
                SetMenuStateAndShow();
            }
        }

        private void UxUsagesMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SetMenuStateAndShow();
            }
        }

        private void UxUsagesSelectionChanged(object sender, EventArgs e)
        {
            IReadOnlyCollection<CredentialUsageItem> selected = uxUsages.GetSelectedUsages();
            var selectedRows = selected.Count > 0;
            // Uses the same rule as miAssign in SetMenuStateAndShow, keeping the toolbar and the
            // menu consistent.
            btnAssign.Enabled = selectedRows && CanEditUsages(selected);
            miCopyUsage.Enabled = ValidateCopyUsageButtonState();
        }

        /// <summary>
        /// True only when exactly one usage is selected and its key identifier differs,
        /// case-insensitively, from both the service user's and the current user's. With service
        /// "CD" and current "EF", a row "AB" gives true; with current "AB", a row "ab" gives false.
        /// </summary>
        private bool ValidateCopyUsageButtonState()
        {
            var selected = uxUsages.GetSelectedUsages();
            var serviceUser = _credentialController.UserCertificateManagerAdapter.GetForService();
            var serviceAccount = selected.Any(use => !string.Equals(use.SubjectKeyIdentifier, serviceUser.SubjectKeyIdentifier, StringComparison.OrdinalIgnoreCase)
                                                     && !string.Equals(use.SubjectKeyIdentifier, _currentUserSubjectKeyIdentifier, StringComparison.OrdinalIgnoreCase));
            return selected.Count == 1 && serviceAccount;
        }

        #region Dispose/InitializeComponent

        private IContainer components;
        private CredentialUsageItemView uxUsages;
        private STBarManager bm;
        private BarStaticItem lblUsages;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem btnAssign;
        private Bar bar1;
        private StandaloneBarDockControl tsUsages;
        private BarButtonItem miAssign;
        private BarButtonItem miExpandAll;
        private BarButtonItem miCollapseAll;
        private BarButtonItem miExportSelected;
        private PopupMenu cmUsages;
        private BarButtonItem miCopyUsage;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">If true disposes managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The item controller is null if the form closed before loading finished, hence
                // the null-conditional call.
                _controller?.Dispose();
                if (_cancel != null)
                {
                    _cancel.Dispose();
                    // Setting the field to null makes a repeated Dispose skip the token source.
                    _cancel = null;
                }
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CredentialUsages));
            this.uxUsages = new MELRERO.Protect.Forms.Credentials.CredentialUsageItemView();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.lblUsages = new DevExpress.XtraBars.BarStaticItem();
            this.btnAssign = new DevExpress.XtraBars.BarButtonItem();
            this.miCopyUsage = new DevExpress.XtraBars.BarButtonItem();
            this.tsUsages = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.miAssign = new DevExpress.XtraBars.BarButtonItem();
            this.miExpandAll = new DevExpress.XtraBars.BarButtonItem();
            this.miCollapseAll = new DevExpress.XtraBars.BarButtonItem();
            this.miExportSelected = new DevExpress.XtraBars.BarButtonItem();
            this.cmUsages = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmUsages)).BeginInit();
            this.SuspendLayout();
            // 
            // uxUsages
            // 
            resources.ApplyResources(this.uxUsages, "uxUsages");
            this.uxUsages.Name = "uxUsages";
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
            this.bm.DockControls.Add(this.tsUsages);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.lblUsages,
            this.btnAssign,
            this.miAssign,
            this.miExpandAll,
            this.miCollapseAll,
            this.miExportSelected,
            this.miCopyUsage});
            this.bm.MaxItemId = 13;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 3";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lblUsages),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAssign),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCopyUsage)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.tsUsages;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // lblUsages
            // 
            resources.ApplyResources(this.lblUsages, "lblUsages");
            this.lblUsages.Id = 0;
            this.lblUsages.Name = "lblUsages";
            // 
            // btnAssign
            // 
            resources.ApplyResources(this.btnAssign, "btnAssign");
            this.btnAssign.Id = 1;
            this.btnAssign.Name = "btnAssign";
            // 
            // miCopyUsage
            // 
            resources.ApplyResources(this.miCopyUsage, "miCopyUsage");
            this.miCopyUsage.Enabled = false;
            this.miCopyUsage.Id = 12;
            this.miCopyUsage.Name = "miCopyUsage";
            this.miCopyUsage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnCopyUsageClick);
            // 
            // tsUsages
            // 
            resources.ApplyResources(this.tsUsages, "tsUsages");
            this.tsUsages.CausesValidation = false;
            this.tsUsages.Manager = this.bm;
            this.tsUsages.Name = "tsUsages";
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
            // miAssign
            // 
            resources.ApplyResources(this.miAssign, "miAssign");
            this.miAssign.Id = 8;
            this.miAssign.Name = "miAssign";
            this.miAssign.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnAssignClick);
            // 
            // miExpandAll
            // 
            resources.ApplyResources(this.miExpandAll, "miExpandAll");
            this.miExpandAll.Id = 9;
            this.miExpandAll.Name = "miExpandAll";
            this.miExpandAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiExpandAllClick);
            // 
            // miCollapseAll
            // 
            resources.ApplyResources(this.miCollapseAll, "miCollapseAll");
            this.miCollapseAll.Id = 10;
            this.miCollapseAll.Name = "miCollapseAll";
            this.miCollapseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiCollapseAllClick);
            // 
            // miExportSelected
            // 
            resources.ApplyResources(this.miExportSelected, "miExportSelected");
            this.miExportSelected.Id = 11;
            this.miExportSelected.Name = "miExportSelected";
            this.miExportSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiExportSelectedClick);
            // 
            // cmUsages
            // 
            this.cmUsages.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miAssign),
            new DevExpress.XtraBars.LinkPersistInfo(this.miExpandAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCollapseAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.miExportSelected)});
            this.cmUsages.Manager = this.bm;
            this.cmUsages.Name = "cmUsages";
            // 
            // CredentialUsages
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uxUsages);
            this.Controls.Add(this.tsUsages);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "CredentialUsages";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmUsages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
