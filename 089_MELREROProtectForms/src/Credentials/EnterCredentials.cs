/*
 * A modal dialog that collects a credential name, a user name and a password, seeded from a
 * CredentialInputState handed in by the caller. Loading fills in the name and may reveal the
 * service-sharing warning. Showing fills in the user name, a placeholder password and the
 * read-only or disabled states. Save validates the input, keeps the trimmed name and closes with
 * OK, after which the caller reads BuildResult. Cancel clears the credentials input and closes
 * with Cancel.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraLayout;

using MELRERO.Core.Security;
using MELRERO.Protect.Forms.Deploy;
using MELRERO.UI;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Credentials
{
    internal sealed partial class EnterCredentials : STForm
    {
        /// <summary>
        /// Caller-supplied settings, read by the load, show and resource overrides and by
        /// validation.
        /// </summary>
        private readonly CredentialInputState _state;

        /// <summary>
        /// Assigned only in SaveClick after validation passes, so BuildResult yields a null name
        /// unless Save succeeded.
        /// </summary>
        private string _credentialName;

        internal EnterCredentials( CredentialInputState state ) : this()
        {
            _state = state;
        }

        private EnterCredentials()
        {
            InitializeComponent();
        }

        protected override Task OnLoadAsync()
        {
            txtName.Text = _state.CredentialName;

            if ( _state.ForceShareWithService )
            {
                grpServiceSharingWarning.SetVisibility( true );
            }

            return Task.CompletedTask;
        }

        protected override void OnShown( EventArgs e )
        {
            if ( !IsActuallyDesignMode() )
            {
                // When the state carries no user name, a default user name is looked up instead.
                piCredentials.UserName = _state.UserName ??
                                         MELRERO.Console.Client.Scheduler.SchedulingUser.FindDefaultUserName( true );

                if ( _state.HasExistingCredential )
                {
                    // An existing credential gets a placeholder in the password box rather than an
                    // empty one.
                    piCredentials.SetDummyPassword();
                }

                if ( _state.ForceUserNameReadOnly )
                {
                    piCredentials.SetUserNameReadOnly();
                }

                // An editable name is focused and fully selected so typing replaces it; a fixed
                // name is disabled instead.
                if ( _state.AllowCredentialNameToChange )
                {
                    txtName.Focus();
                    txtName.SelectAll();
                }
                else
                {
                    txtName.Enabled = false;
                }
            }

            base.OnShown( e );
        }

        protected override void SetResources()
        {
            if ( !string.IsNullOrEmpty( _state.Text ) )
            {
                lcCredentials.Text = _state.Text;
            }

            // An empty or null caption falls back to the standard resource title.
            Text = !string.IsNullOrEmpty( _state.Caption )
                       ? _state.Caption
                       : FormResources.DefineCredential;

            GetHelpProvider().Register( this, HelpTopicIds.Credentials );
        }

        internal CredentialInputResult BuildResult()
        {
            // The id falls back to Guid.Empty when there is no state, and the password is null
            // when the control has none.
            return new CredentialInputResult(
                _credentialName,
                _state?.Uid ?? Guid.Empty,
                piCredentials.UserName,
                piCredentials.Password?.ToSecureData() );
        }

        internal void SetPreviousError(string errorMessage)
        {
            SetPreviousError( txtName, errorMessage );
        }

        private void CancelClick( object sender, EventArgs e )
        {
            // The typed password is cleared before closing so it does not remain in the control.
            piCredentials.Clear();
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void LnkMoreLinkClicked( object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e )
        {
            HelpController.ShowHelp( HelpTopicIds.CredentialsPermissions );
        }

        private void SaveClick( object sender, EventArgs e )
        {
            // Errors from an earlier attempt are removed first; otherwise their icons would stay
            // after the input is corrected.
            ep.ClearErrors();
            if ( !ValidInput() ) return;

            _credentialName = txtName.Text.Trim();

            DialogResult = DialogResult.OK;
            Close();
        }

        private void SetPreviousError( Control controlWithError, string errorMessage )
        {
            ep.SetError( controlWithError, errorMessage );
            // An empty message first sets an empty error and then clears every error, so the
            // control is neither marked nor focused.
            if ( string.IsNullOrEmpty( errorMessage ) )
            {
                ep.ClearErrors();
                return;
            }

            ep.SetIconAlignment( controlWithError, ErrorIconAlignment.MiddleLeft );
            controlWithError.Focus();
        }

        private bool ValidInput()
        {
            if (string.IsNullOrWhiteSpace( txtName.Text ))
            {
                SetPreviousError( txtName, FormResources.AllCredentialsMustBeNamed );
                return false;
            }

            if ( string.IsNullOrWhiteSpace( piCredentials.UserName ) )
            {
                piCredentials.SetError( CredentialsControlError.Username, FormResources.EmptyUsername );
                return false;
            }

            // Password checks run only after the name and the user name pass, and only when the
            // password was edited. A mismatch is rejected unless both boxes are empty. Both empty
            // asks for confirmation, and answering No keeps the dialog open. An unedited password
            // is rejected when the state forces a change.
            if ( piCredentials.PasswordChanged )
            {
                if ( !piCredentials.DoPasswordsMatch && !piCredentials.BothPasswordsEmpty )
                {
                    // Example: an empty first box with "abc" in the confirm box puts the error on
                    // the password box; "abc" and "abd" put it on the confirm box.
                    piCredentials.SetError( piCredentials.PasswordEmpty
                                                ? CredentialsControlError.Password
                                                : CredentialsControlError.ConfirmPassword,
                                            FormResources.PasswordsDoNotMatch );

                    return false;
                }

                if ( piCredentials.BothPasswordsEmpty && STMessageBox.ShowContinueQuestion(
                         this,
                         string.Format( CultureInfo.CurrentCulture, FormResources.EmptyPasswordPrompt, Environment.NewLine ),
                         FormResources.Save ) == DialogResult.No )
                {
                    return false;
                }
            }
            else if ( _state.ForcePasswordChange )
            {
                piCredentials.SetError( CredentialsControlError.Password, FormResources.RequiredToChangePassword );
                return false;
            }

            return true;
        }
    }
}


#region Generated by Form Designer

namespace MELRERO.Protect.Forms.Credentials
{
    sealed partial class EnterCredentials
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
                components = null;
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The warning group starts hidden with LayoutVisibility.Never, and only OnLoadAsync
        /// reveals it. Save is the accept button and Cancel the cancel button, so Enter and Escape
        /// reach SaveClick and CancelClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( EnterCredentials ) );
            this.pnlInput = new MELRERO.UI.UserControls.STLayoutControl();
            this.lblShareWarning = new MELRERO.UI.UserControls.STLabel();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnSave = new MELRERO.UI.UserControls.STSimpleButton();
            this.lnkMore = new MELRERO.UI.UserControls.STLinkLabel();
            this.piCredentials = new MELRERO.UI.UserControls.STSecureCredentialsInput();
            this.txtName = new MELRERO.UI.UserControls.STTextBox();
            this.Root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCredentials = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.grpServiceSharingWarning = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLnkMore = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblShareWarning = new DevExpress.XtraLayout.LayoutControlItem();
            this.ep = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider( this.components );
            ((System.ComponentModel.ISupportInitialize)(this.pnlInput)).BeginInit();
            this.pnlInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lnkMore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCredentials)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpServiceSharingWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkMore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblShareWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlInput
            // 
            this.pnlInput.AllowCustomization = false;
            resources.ApplyResources( this.pnlInput, "pnlInput" );
            this.pnlInput.Controls.Add( this.lblShareWarning );
            this.pnlInput.Controls.Add( this.btnCancel );
            this.pnlInput.Controls.Add( this.btnSave );
            this.pnlInput.Controls.Add( this.lnkMore );
            this.pnlInput.Controls.Add( this.piCredentials );
            this.pnlInput.Controls.Add( this.txtName );
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle( 935, 372, 588, 542 );
            this.pnlInput.Root = this.Root;
            // 
            // lblShareWarning
            // 
            resources.ApplyResources( this.lblShareWarning, "lblShareWarning" );
            this.lblShareWarning.Name = "lblShareWarning";
            this.lblShareWarning.StyleController = this.pnlInput;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources( this.btnCancel, "btnCancel" );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlInput;
            this.btnCancel.Click += new System.EventHandler( this.CancelClick );
            // 
            // btnSave
            // 
            this.btnSave.AutoWidthInLayoutControl = true;
            resources.ApplyResources( this.btnSave, "btnSave" );
            this.btnSave.Name = "btnSave";
            this.btnSave.StyleController = this.pnlInput;
            this.btnSave.Click += new System.EventHandler( this.SaveClick );
            // 
            // lnkMore
            // 
            this.lnkMore.CausesValidation = false;
            resources.ApplyResources( this.lnkMore, "lnkMore" );
            this.lnkMore.Name = "lnkMore";
            this.lnkMore.Properties.ReadOnly = true;
            this.lnkMore.StyleController = this.pnlInput;
            this.lnkMore.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler( this.LnkMoreLinkClicked );
            // 
            // piCredentials
            // 
            resources.ApplyResources( this.piCredentials, "piCredentials" );
            this.piCredentials.Name = "piCredentials";
            this.piCredentials.UserName = "";
            // 
            // txtName
            // 
            resources.ApplyResources( this.txtName, "txtName" );
            this.txtName.MaxLength = 100;
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 100;
            this.txtName.StyleController = this.pnlInput;
            this.txtName.UseSystemPasswordChar = false;
            // 
            // Root
            // 
            resources.ApplyResources( this.Root, "Root" );
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.lcName,
                this.lcCredentials,
                this.lcSave,
                this.lcCancel,
                this.emptySpaceItem2,
                this.grpServiceSharingWarning} );
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size( 424, 249 );
            this.Root.TextVisible = false;
            // 
            // lcName
            // 
            this.lcName.Control = this.txtName;
            resources.ApplyResources( this.lcName, "lcName" );
            this.lcName.Location = new System.Drawing.Point( 0, 0 );
            this.lcName.Name = "lcName";
            this.lcName.Size = new System.Drawing.Size( 404, 40 );
            this.lcName.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcName.TextSize = new System.Drawing.Size( 237, 13 );
            // 
            // lcCredentials
            // 
            this.lcCredentials.Control = this.piCredentials;
            resources.ApplyResources( this.lcCredentials, "lcCredentials" );
            this.lcCredentials.Location = new System.Drawing.Point( 0, 40 );
            this.lcCredentials.Name = "lcCredentials";
            this.lcCredentials.Size = new System.Drawing.Size( 404, 121 );
            this.lcCredentials.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcCredentials.TextSize = new System.Drawing.Size( 237, 13 );
            // 
            // lcSave
            // 
            this.lcSave.Control = this.btnSave;
            resources.ApplyResources( this.lcSave, "lcSave" );
            this.lcSave.Location = new System.Drawing.Point( 246, 202 );
            this.lcSave.Name = "lcSave";
            this.lcSave.Size = new System.Drawing.Size( 79, 27 );
            this.lcSave.TextSize = new System.Drawing.Size( 0, 0 );
            this.lcSave.TextVisible = false;
            // 
            // lcCancel
            // 
            this.lcCancel.Control = this.btnCancel;
            resources.ApplyResources( this.lcCancel, "lcCancel" );
            this.lcCancel.Location = new System.Drawing.Point( 325, 202 );
            this.lcCancel.Name = "lcCancel";
            this.lcCancel.Size = new System.Drawing.Size( 79, 27 );
            this.lcCancel.TextSize = new System.Drawing.Size( 0, 0 );
            this.lcCancel.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            resources.ApplyResources( this.emptySpaceItem2, "emptySpaceItem2" );
            this.emptySpaceItem2.Location = new System.Drawing.Point( 0, 202 );
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size( 246, 27 );
            this.emptySpaceItem2.TextSize = new System.Drawing.Size( 0, 0 );
            // 
            // grpServiceSharingWarning
            // 
            resources.ApplyResources( this.grpServiceSharingWarning, "grpServiceSharingWarning" );
            this.grpServiceSharingWarning.GroupBordersVisible = false;
            this.grpServiceSharingWarning.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.lcLnkMore,
                this.lcLblShareWarning} );
            this.grpServiceSharingWarning.Location = new System.Drawing.Point( 0, 161 );
            this.grpServiceSharingWarning.Name = "grpServiceSharingWarning";
            this.grpServiceSharingWarning.Padding = new DevExpress.XtraLayout.Utils.Padding( 0, 0, 0, 0 );
            this.grpServiceSharingWarning.Size = new System.Drawing.Size( 404, 41 );
            this.grpServiceSharingWarning.Spacing = new DevExpress.XtraLayout.Utils.Padding( 0, 0, 0, 0 );
            this.grpServiceSharingWarning.TextVisible = false;
            this.grpServiceSharingWarning.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcLnkMore
            // 
            this.lcLnkMore.Control = this.lnkMore;
            resources.ApplyResources( this.lcLnkMore, "lcLnkMore" );
            this.lcLnkMore.Location = new System.Drawing.Point( 0, 17 );
            this.lcLnkMore.Name = "lcLnkMore";
            this.lcLnkMore.Size = new System.Drawing.Size( 404, 24 );
            this.lcLnkMore.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lcLnkMore.TextSize = new System.Drawing.Size( 0, 0 );
            this.lcLnkMore.TextToControlDistance = 0;
            this.lcLnkMore.TextVisible = false;
            // 
            // lcLblShareWarning
            // 
            this.lcLblShareWarning.Control = this.lblShareWarning;
            this.lcLblShareWarning.Location = new System.Drawing.Point( 0, 0 );
            this.lcLblShareWarning.Name = "lcLblShareWarning";
            this.lcLblShareWarning.Size = new System.Drawing.Size( 404, 17 );
            this.lcLblShareWarning.TextSize = new System.Drawing.Size( 0, 0 );
            this.lcLblShareWarning.TextVisible = false;
            // 
            // ep
            // 
            this.ep.ContainerControl = this;
            // 
            // EnterCredentials
            // 
            this.AcceptButton = this.btnSave;
            resources.ApplyResources( this, "$this" );
            this.CancelButton = this.btnCancel;
            this.Controls.Add( this.pnlInput );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnterCredentials";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlInput)).EndInit();
            this.pnlInput.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.lnkMore.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCredentials)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpServiceSharingWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkMore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblShareWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        private MELRERO.UI.UserControls.STSecureCredentialsInput piCredentials;
        /// <summary>
        /// Limited to 100 characters here; SaveClick trims it before storing.
        /// </summary>
        private MELRERO.UI.UserControls.STTextBox txtName;
        private MELRERO.UI.UserControls.STSimpleButton btnSave;
        private MELRERO.UI.UserControls.STSimpleButton btnCancel;
        private MELRERO.UI.UserControls.STLinkLabel lnkMore;
        private MELRERO.UI.UserControls.STLayoutControl pnlInput;
        private MELRERO.UI.UserControls.STLayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem lcName;
        private DevExpress.XtraLayout.LayoutControlItem lcCredentials;
        private DevExpress.XtraLayout.LayoutControlItem lcLnkMore;
        private DevExpress.XtraLayout.LayoutControlItem lcSave;
        private DevExpress.XtraLayout.LayoutControlItem lcCancel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        /// <summary>
        /// Holds the name error set through SetPreviousError; ClearErrors on it runs at the start
        /// of every Save.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ep;
        private MELRERO.UI.UserControls.STLabel lblShareWarning;
        private DevExpress.XtraLayout.LayoutControlItem lcLblShareWarning;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpServiceSharingWarning;
    }
}

#endregion
