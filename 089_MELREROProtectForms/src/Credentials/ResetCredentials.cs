/*
 * A dialog that lists the credentials handed to it as needing attention and works through them
 * with the user. The user can reset a single selected credential, which forces a password change,
 * or view where the selected credentials are used. A final button passes all remaining credentials
 * to the presenter in one call before the dialog closes. Each successful reset removes that item
 * from a private working list and redraws the grid. While the form is alive, it is subscribed to
 * the event aggregator and shows incoming error messages as message boxes parented to itself.
 */
namespace MELRERO.Protect.Forms.Credentials
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    using DevExpress.Data;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;

    using MELRERO.BusinessObjects;
    using MELRERO.Core;
    using MELRERO.Core.Messaging;
    using MELRERO.Data;
    using MELRERO.Data.Protect;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.Controllers.Credentials;
    using MELRERO.UI.UserControls;

    public sealed class ResetCredentials : STForm, IListener<ErrorMessage>, IListener<OwnerErrorMessage>
    {
        private readonly CredentialPresenter _credentialPresenter;
        /// <summary>
        /// This is a working copy of the credentials still pending, and it shrinks as resets
        /// succeed. Both the grid and the final button read from this list.
        /// </summary>
        private readonly List<EnvelopedCmsUserCredentialItem> _credentialsRequiringAttention;

        public ResetCredentials(
            IReadOnlyCollection<EnvelopedCmsUserCredentialItem> credentialsRequiringAttention,
            ICredentialController credentialController)
            : this()
        {
            Argument.NotNull(credentialsRequiringAttention, nameof(credentialsRequiringAttention));

            // ToList makes a separate list, so the later Remove calls do not touch the caller's
            // collection.
            _credentialsRequiringAttention = credentialsRequiringAttention.ToList();
            _credentialPresenter = CredentialPresenter.Create(credentialController);
        }

        /// <summary>
        /// The reset button starts disabled and is enabled only once exactly one row is selected.
        /// </summary>
        private ResetCredentials()
        {
            this.InitializeComponent();

            // This skips the aggregator subscription when the form is only hosted by the designer.
            if (!this.IsActuallyDesignMode())
            {
                StateEventAggregator.Subscribe(this);
            }

            this.btnReset.Enabled = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            // BuildCredentialList runs before base.OnLoad, so the grid is already filled when Load
            // handlers fire.
            this.uxCredentials.SelectionChanged += this.UxCredentialsSelectionChanged;
            uxCredentials.MouseDoubleClick += this.UxCredentialsMouseDoubleClick;

            this.BuildCredentialList();
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.Activate();
            this.BringToFront();
        }

        protected override void SetResources()
        {
            this.SetIcon(SvgImages.ApplicationLogo);
            this.lblDeleted.ApplyWarningStyle();
        }

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe(this);
        }

        public void Receive(ErrorMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            // A plain error is rewrapped with this form as owner, so its message box is parented
            // here.
            this.Receive(new OwnerErrorMessage(this, receivedEvent.PrimaryMessage, receivedEvent.SecondaryMessage));
        }

        public void Receive(OwnerErrorMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            IWin32Window owner = receivedEvent.Owner;
            string secondaryMessage = receivedEvent.SecondaryMessage;
            string primaryMessage = receivedEvent.PrimaryMessage;

            // With no secondary text, the primary text is shown alone; otherwise the secondary
            // text becomes the body and the primary text is passed as an extra argument.
            if (string.IsNullOrEmpty(secondaryMessage))
            {
                STMessageBox.ShowError(owner, primaryMessage, PropertiesController.GetApplicationName());
            }
            else
            {
                STMessageBox.ShowError(owner, secondaryMessage, PropertiesController.GetApplicationName(), primaryMessage);
            }
        }

        private async void BtnDeleteRemainingClick(object sender, EventArgs e)
        {
            // This defaults to true, so an empty list closes the dialog at once without calling
            // the presenter.
            bool canClose = true;

            if (this._credentialsRequiringAttention.Count > 0)
            {
                // The presenter's result decides whether the form may close; false keeps the
                // dialog open. ConfigureAwait(true) resumes on the UI thread before Close is
                // called.
                canClose = await this._credentialPresenter.ResetCredentialsAsync(
                               this,
                               this._credentialsRequiringAttention,
                               CancellationToken.None).ConfigureAwait(true);
            }

            if (canClose)
            {
                this.Close();
            }
        }

        private async void BtnResetItemClick(object sender, ItemClickEventArgs e)
        {
            // This takes the first selected item; the toolbar button is enabled only when exactly
            // one item is selected.
            EnvelopedCmsUserCredentialItem forReset = this.uxCredentials.GetSelectedCredentials().First();

            CredentialInputState inputState = new CredentialInputState(forReset)
                                                  {
                                                      ForcePasswordChange = true, Text = FormResources.PrefixEditCredential
                                                  };

            var envelopedCmsUserCredentialItem = await this._credentialPresenter
                .EditCredentialsAsync(this, inputState, forReset, CancellationToken.None)
                .ConfigureAwait(true);

            // A null result means the edit did not finish, so the credential stays pending.
            if (envelopedCmsUserCredentialItem != null)
            {
                // For example, with 2 pending items and one reset, the list drops to 1 and the
                // grid is redrawn; after the second reset, the count is 0 and the bottom button's
                // text changes.
                this._credentialsRequiringAttention.Remove(forReset);

                this.BuildCredentialList();
            }
        }

        private void BtnViewUsagesItemClick(object sender, ItemClickEventArgs e)
        {
            _credentialPresenter.ViewUsages(this, this.uxCredentials.GetSelectedCredentials());
        }

        private void BuildCredentialList()
        {
            // Once the list is empty, the button text switches, and a click on it simply closes
            // the form (see BtnDeleteRemainingClick).
            if (_credentialsRequiringAttention.Count == 0)
            {
                this.btnDeleteRemaining.Text = FormResources.Complete;
            }

            this.uxCredentials.SetCredentials(_credentialsRequiringAttention);
        }

        private void UpdateMyCredsView()
        {
            IReadOnlyCollection<EnvelopedCmsUserCredentialItem> selectedItem = this.uxCredentials.GetSelectedCredentials();

            // Zero or several selected rows disable reset, because reset edits a single
            // credential.
            this.btnReset.Enabled = selectedItem.Count == 1;
        }

        private void UxCredentialsMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicks that the view does not accept are ignored.
            if (!this.uxCredentials.IsDoubleClickable(e))
            {
                return;
            }

            // A double-click goes through the same handler as the toolbar reset button.
            this.btnReset.PerformClick();
        }

        private void UxCredentialsSelectionChanged(object sender, EventArgs e)
        {
            this.UpdateMyCredsView();
        }

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing stops the aggregator from delivering errors to a disposed form.
                this.StopListening();

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout: three label rows, the credential grid, the close button at the bottom
        /// right, and a standalone toolbar holding a static item plus the reset and view-usages
        /// items with ids 0 to 2 (MaxItemId is 3).
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResetCredentials));
            lblInstruction = new STLabel();
            pnlText = new STLayoutControl();
            uxCredentials = new CredentialItemView();
            btnDeleteRemaining = new STSimpleButton();
            lblDeleted = new STLabel();
            lblManager = new STLabel();
            layoutControlGroup1 = new STLayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            tsCredentials = new DevExpress.XtraBars.StandaloneBarDockControl();
            bm = new STBarManager(components);
            bar1 = new DevExpress.XtraBars.Bar();
            barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            btnReset = new DevExpress.XtraBars.BarButtonItem();
            btnViewUsages = new DevExpress.XtraBars.BarButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(pnlText)).BeginInit();
            pnlText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bm)).BeginInit();
            SuspendLayout();
            // 
            // lblInstruction
            // 
            resources.ApplyResources(lblInstruction, "lblInstruction");
            lblInstruction.Name = "lblInstruction";
            lblInstruction.StyleController = pnlText;
            // 
            // pnlText
            // 
            pnlText.AllowCustomization = false;
            pnlText.Controls.Add(uxCredentials);
            pnlText.Controls.Add(btnDeleteRemaining);
            pnlText.Controls.Add(lblDeleted);
            pnlText.Controls.Add(lblManager);
            pnlText.Controls.Add(lblInstruction);
            resources.ApplyResources(pnlText, "pnlText");
            pnlText.Name = "pnlText";
            pnlText.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(706, 96, 650, 400);
            pnlText.Root = layoutControlGroup1;
            // 
            // uxCredentials
            // 
            resources.ApplyResources(uxCredentials, "uxCredentials");
            uxCredentials.Name = "uxCredentials";
            // 
            // btnDeleteRemaining
            // 
            btnDeleteRemaining.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnDeleteRemaining, "btnDeleteRemaining");
            btnDeleteRemaining.Name = "btnDeleteRemaining";
            btnDeleteRemaining.StyleController = pnlText;
            btnDeleteRemaining.Click += BtnDeleteRemainingClick;
            // 
            // lblDeleted
            // 
            resources.ApplyResources(lblDeleted, "lblDeleted");
            lblDeleted.Name = "lblDeleted";
            lblDeleted.StyleController = pnlText;
            // 
            // lblManager
            // 
            resources.ApplyResources(lblManager, "lblManager");
            lblManager.Name = "lblManager";
            lblManager.StyleController = pnlText;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(layoutControlGroup1, "layoutControlGroup1");
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, layoutControlItem3, layoutControlItem5, emptySpaceItem1, layoutControlItem6 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(658, 337);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = lblInstruction;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(638, 25);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = lblManager;
            layoutControlItem2.Location = new System.Drawing.Point(0, 25);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(638, 25);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = lblDeleted;
            layoutControlItem3.Location = new System.Drawing.Point(0, 50);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(638, 25);
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = btnDeleteRemaining;
            layoutControlItem5.Location = new System.Drawing.Point(482, 290);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(156, 27);
            layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem5.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 290);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(482, 27);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = uxCredentials;
            layoutControlItem6.Location = new System.Drawing.Point(0, 75);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new System.Drawing.Size(638, 215);
            layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem6.TextVisible = false;
            // 
            // tsCredentials
            // 
            resources.ApplyResources(tsCredentials, "tsCredentials");
            tsCredentials.CausesValidation = false;
            tsCredentials.Manager = bm;
            tsCredentials.Name = "tsCredentials";
            // 
            // bm
            //
            bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar1 });
            bm.DockControls.Add(this.barDockControlTop);
            bm.DockControls.Add(this.barDockControlBottom);
            bm.DockControls.Add(this.barDockControlLeft);
            bm.DockControls.Add(this.barDockControlRight);
            bm.DockControls.Add(this.tsCredentials);
            bm.Form = this;
            bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barStaticItem1, btnReset, btnViewUsages });
            bm.MaxItemId = 3;
            // 
            // bar1
            //
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            bar1.FloatLocation = new System.Drawing.Point(558, 370);
            bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barStaticItem1), new DevExpress.XtraBars.LinkPersistInfo(btnReset), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnViewUsages, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph) });
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DisableClose = true;
            bar1.OptionsBar.DisableCustomization = true;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.StandaloneBarDockControl = this.tsCredentials;
            resources.ApplyResources(bar1, "bar1");
            // 
            // barStaticItem1
            // 
            resources.ApplyResources(barStaticItem1, "barStaticItem1");
            barStaticItem1.Id = 0;
            barStaticItem1.Name = "barStaticItem1";
            // 
            // btnReset
            // 
            resources.ApplyResources(btnReset, "btnReset");
            btnReset.Id = 1;
            btnReset.Name = "btnReset";
            btnReset.ItemClick += BtnResetItemClick;
            // 
            // btnViewUsages
            // 
            resources.ApplyResources(btnViewUsages, "btnViewUsages");
            btnViewUsages.Id = 2;
            btnViewUsages.Name = "btnViewUsages";
            btnViewUsages.ItemClick += BtnViewUsagesItemClick;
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
            // ResetCredentials
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            Controls.Add(pnlText);
            Controls.Add(this.tsCredentials);
            Controls.Add(this.barDockControlLeft);
            Controls.Add(this.barDockControlRight);
            Controls.Add(this.barDockControlBottom);
            Controls.Add(this.barDockControlTop);
            base.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            Name = "ResetCredentials";
            ((System.ComponentModel.ISupportInitialize)(pnlText)).EndInit();
            pnlText.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bm)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private STLabel lblInstruction;
        private STLabel lblDeleted;
        private STLabel lblManager;
        private DevExpress.XtraBars.StandaloneBarDockControl tsCredentials;
        private STBarManager bm;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        /// <summary>
        /// The reset button's Enabled state is driven from code by the grid selection, not by the
        /// designer.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem btnReset;
        private DevExpress.XtraBars.BarButtonItem btnViewUsages;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private STLayoutControl pnlText;
        private STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private IContainer components;
        private STSimpleButton btnDeleteRemaining;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        /// <summary>
        /// The grid of pending credentials, whose selection feeds the reset and view-usages
        /// buttons.
        /// </summary>
        private CredentialItemView uxCredentials;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
    }
}
