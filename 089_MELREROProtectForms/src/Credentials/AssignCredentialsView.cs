/*
 * Shows a modal dialog in which the user picks one credential from an embedded AssignCredential
 * control, then confirms with Assign or dismisses with Cancel. The internal constructor copies the
 * caption, prompt and filter options from a CredentialInputState. Loading fills the control and
 * preselects the state's credential. Once shown, the form subscribes to credential list updates,
 * and StopListening removes that subscription. The Assign button follows the selection, and
 * callers read SelectedCredential or SelectedCredentialItem after an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Credentials
{
    public sealed class AssignCredentialsView : STForm, IListener<CredentialListUpdatedMessage>
    {
        /// <summary>
        /// Set only outside design mode; OnLoadAsync reads its Credential to preselect a row.
        /// </summary>
        private readonly CredentialInputState _state;
        private IContainer components;
        private STSimpleButton btnAssign;
        private STSimpleButton btnCancel;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup Root;
        private LayoutControlItem lcCancel;
        private LayoutControlItem lcBtnAssign;
        private EmptySpaceItem emptySpaceItem1;
        private EmptySpaceItem emptySpaceItem2;
        private STLabel lblAssign;
        private LayoutControlItem lclblAssign;
        private AssignCredential uxAssign;
        private LayoutControlItem lcAssign;

        internal AssignCredentialsView(CredentialInputState state)
            : this()
        {
            // In the designer the state is not applied, so _state stays null and the default
            // layout is shown.
            if (IsActuallyDesignMode()) return;

            _state = state;
            // A null or empty caption keeps the title applied from resources.
            Text = !string.IsNullOrEmpty(state.Caption) ? state.Caption : Text;

            // The state's text is a format string whose {0} becomes a line break, so "Pick{0}one"
            // shows on two lines; an empty text uses the default prompt.
            lblAssign.Text = string.IsNullOrEmpty(state.Text)
                ? FormResources.PrefixSelectACredential
                : string.Format(CultureInfo.CurrentCulture, state.Text, Environment.NewLine);

            // These filters are set before OnLoadAsync fills the control, so the first list
            // already respects them.
            uxAssign.ServiceCredentialsOnly = state.ForceShareWithService;
            uxAssign.AccessibleCredentialsOnly = state.AccessibleCredentialsOnly;
        }

         /// <summary>
         /// The internal constructor chains here, so every control exists before it is configured.
         /// </summary>
         private AssignCredentialsView() => InitializeComponent();

        #region Properties

        /// <summary>
        /// Besides showing the clear button, this lets UxAssignSelectedCredentialChanged keep
        /// Assign enabled with no selection.
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        [DefaultValue(false)]
        public bool AllowNoneAssignment
        {
            get => uxAssign.ShowClearButton;
            set => uxAssign.ShowClearButton = value;
        }

        internal EnvelopedCmsUserCredential SelectedCredential => uxAssign.SelectedCredential;

        internal EnvelopedCmsUserCredentialItem SelectedCredentialItem => uxAssign.SelectedCredentialItem;

        #endregion

        #region Overrides of STForm

        protected override Task OnLoadAsync()
        {
            return uxAssign.SetCredentialsAndSelectAsync(_state.Credential, CancellationToken.None);
        }

        protected override Task OnShownAsync()
        {
            // Subscribing at Shown rather than at construction means update messages sent before
            // the form appears are not received.
            StateEventAggregator.Subscribe<CredentialListUpdatedMessage>(this);

            return Task.CompletedTask;
        }

        protected override void SetResources()
        {
            HelpProviderExtensions.Register(GetHelpProvider(), this, 127);
        }

        #endregion

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe<CredentialListUpdatedMessage>(this);
        }

        #region Events

        public void Receive(CredentialListUpdatedMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            // Updates raised by other AssignCredential instances are ignored; only this form's
            // control enables and focuses Assign.
            if (receivedEvent.Sender != uxAssign)
            {
                return;
            }

            btnAssign.Enabled = true;
            btnAssign.Focus();
        }

        private void BtnAssignClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void UxAssignSelectedCredentialChanged(object sender, CredentialEventArgs e)
        {
            // With AllowNoneAssignment false, clearing the selection (null credential) disables
            // Assign; with it true, Assign stays enabled.
            btnAssign.Enabled = AllowNoneAssignment || e.Credential != null;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The subscription is removed only on this managed path, when the component container
            // exists.
            if (disposing && (components != null))
            {
                StopListening();
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the prompt label on top, the credential control below it, then a spacer with
        /// Assign and Cancel at the bottom right; AcceptButton and CancelButton bind Enter and
        /// Escape to those buttons.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AssignCredentialsView));
            pnlBackground = new STLayoutControl();
            uxAssign = new AssignCredential();
            lblAssign = new STLabel();
            btnAssign = new STSimpleButton();
            btnCancel = new STSimpleButton();
            Root = new STLayoutControlGroup();
            emptySpaceItem1 = new EmptySpaceItem();
            lcCancel = new LayoutControlItem();
            lcBtnAssign = new LayoutControlItem();
            emptySpaceItem2 = new EmptySpaceItem();
            lclblAssign = new LayoutControlItem();
            lcAssign = new LayoutControlItem();
            ((ISupportInitialize)pnlBackground).BeginInit();
            pnlBackground.SuspendLayout();
            ((ISupportInitialize)Root).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)lcCancel).BeginInit();
            ((ISupportInitialize)lcBtnAssign).BeginInit();
            ((ISupportInitialize)emptySpaceItem2).BeginInit();
            ((ISupportInitialize)lclblAssign).BeginInit();
            ((ISupportInitialize)lcAssign).BeginInit();
            SuspendLayout();
            // 
            // pnlBackground
            // 
            pnlBackground.AllowCustomization = false;
            resources.ApplyResources(pnlBackground, "pnlBackground");
            pnlBackground.Controls.Add(uxAssign);
            pnlBackground.Controls.Add(lblAssign);
            pnlBackground.Controls.Add(btnAssign);
            pnlBackground.Controls.Add(btnCancel);
            pnlBackground.Name = "pnlBackground";
            pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1103, 272, 250, 350);
            pnlBackground.Root = Root;
            // 
            // uxAssign
            // 
            uxAssign.Appearance.BackColor = Color.Transparent;
            uxAssign.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(uxAssign, "uxAssign");
            uxAssign.Name = "uxAssign";
            uxAssign.ShowClearButton = false;
            uxAssign.SelectedCredentialChanged += UxAssignSelectedCredentialChanged;
            // 
            // lblAssign
            // 
            lblAssign.AutoEllipsis = true;
            resources.ApplyResources(lblAssign, "lblAssign");
            lblAssign.Name = "lblAssign";
            lblAssign.StyleController = pnlBackground;
            // 
            // btnAssign
            // 
            resources.ApplyResources(btnAssign, "btnAssign");
            btnAssign.AutoWidthInLayoutControl = true;
            btnAssign.DialogResult = DialogResult.Cancel;
            btnAssign.Name = "btnAssign";
            btnAssign.StyleController = pnlBackground;
            btnAssign.Click += BtnAssignClick;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.AutoWidthInLayoutControl = true;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.StyleController = pnlBackground;
            btnCancel.Click += BtnCancelClick;
            // 
            // Root
            // 
            resources.ApplyResources(Root, "Root");
            Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new BaseLayoutItem[]
            {
                emptySpaceItem1,
                lcCancel,
                lcBtnAssign,
                emptySpaceItem2,
                lclblAssign,
                lcAssign
            });
            Root.Name = "Root";
            Root.Size = new Size(774, 142);
            Root.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.BestFitWeight = 200;
            resources.ApplyResources(emptySpaceItem1, "emptySpaceItem1");
            emptySpaceItem1.Location = new Point(0, 85);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(754, 10);
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // lcCancel
            // 
            lcCancel.Control = btnCancel;
            resources.ApplyResources(lcCancel, "lcCancel");
            lcCancel.Location = new Point(675, 95);
            lcCancel.Name = "lcCancel";
            lcCancel.Size = new Size(79, 27);
            lcCancel.TextSize = new Size(0, 0);
            lcCancel.TextVisible = false;
            // 
            // lcBtnAssign
            // 
            lcBtnAssign.Control = btnAssign;
            resources.ApplyResources(lcBtnAssign, "lcBtnAssign");
            lcBtnAssign.Location = new Point(596, 95);
            lcBtnAssign.Name = "lcBtnAssign";
            lcBtnAssign.Size = new Size(79, 27);
            lcBtnAssign.TextSize = new Size(0, 0);
            lcBtnAssign.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new Point(0, 95);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new Size(596, 27);
            emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // lclblAssign
            // 
            lclblAssign.Control = lblAssign;
            lclblAssign.Location = new Point(0, 0);
            lclblAssign.Name = "lclblAssign";
            lclblAssign.Size = new Size(754, 17);
            lclblAssign.TextSize = new Size(0, 0);
            lclblAssign.TextVisible = false;
            // 
            // lcAssign
            // 
            lcAssign.Control = uxAssign;
            lcAssign.Location = new Point(0, 17);
            lcAssign.Name = "lcAssign";
            lcAssign.Size = new Size(754, 68);
            lcAssign.TextSize = new Size(0, 0);
            lcAssign.TextVisible = false;
            // 
            // AssignCredentialsView
            // 
            AcceptButton = btnAssign;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ControlBox = false;
            Controls.Add(pnlBackground);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AssignCredentialsView";
            ShowInTaskbar = false;
            ((ISupportInitialize)pnlBackground).EndInit();
            pnlBackground.ResumeLayout(false);
            ((ISupportInitialize)Root).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)lcCancel).EndInit();
            ((ISupportInitialize)lcBtnAssign).EndInit();
            ((ISupportInitialize)emptySpaceItem2).EndInit();
            ((ISupportInitialize)lclblAssign).EndInit();
            ((ISupportInitialize)lcAssign).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
