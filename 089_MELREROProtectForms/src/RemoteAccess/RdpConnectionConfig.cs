using System;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.BusinessObjects.Security;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;

using static System.Threading.CancellationToken;
using static MELRERO.Core.Argument;

namespace MELRERO.Protect.Forms.RemoteAccess
{
	using Protect = MELRERO.UI.Controllers.Configuration.Protect;

	/// <summary>Provides a way for a technician to configure their RDP client session.</summary>
	public sealed partial class RdpConnectionConfig : STForm
	{
		/// <summary>Value the technician wishes to use as the RDP connection parmaters.</summary>
		private readonly RdpClientConfiguration _configuration;

		/// <summary>Controller to use for obtain and manipulating credentials.</summary>
		private readonly ICredentialController _credentialController;

		private STSimpleButton btnCancel;
		private STSimpleButton btnConnect;
		private STLabel lblConnectBy;
		private STRadioButton rbMachineName;
		private STRadioButton rbMachineIP;
		private STLabel lblUseCredential;
		private STRadioButton rbPromptForCredential;
		private STRadioButton rbMachineCredential;
		private STRadioButton rbManagedCredential;
		private STCheckBox chkRdpAdminSession;
		private STLayoutControl pnlRdpConfig;
		private STLayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.LayoutControlItem lcRbMachineName;
		private DevExpress.XtraLayout.LayoutControlItem lcRbMachineIP;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem lcRbPromptForCredential;
		private DevExpress.XtraLayout.LayoutControlItem lcRbMachineCredential;
		private DevExpress.XtraLayout.LayoutControlItem lcRbManagedCredential;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private STNumericUpDown numRetries;
		private DevExpress.XtraLayout.LayoutControlItem lcNumRetries;
		private STNumericUpDown numRetryDelaySeconds;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
		private MELRERO.Protect.Forms.Credentials.AssignCredential uxAssignCredentials;
		private DevExpress.XtraLayout.LayoutControlItem lcUxAssignCredentials;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;

		/// <summary>Initialize a new instance of the <see cref="RdpConnectionConfig"/> class.</summary>
		/// <param name="configuration">RDP Connection configurable parameters to use.</param>
		public RdpConnectionConfig(RdpClientConfiguration configuration)
			: this()
		{
			// The configuration is checked here because every later step reads from it.
			MELRERO.Core.Argument.NotNull(configuration, nameof(configuration));

			_configuration = configuration;
			_credentialController = CredentialController.Create();
		}

		/// <summary>Initialize a new instance of the <see cref="RdpConnectionConfig"/> class.</summary>
		private RdpConnectionConfig()
		{
			InitializeComponent();
		}

		/// <summary>Window has been completely loaded</summary>
		protected override async Task OnShownAsync()
		{
			// Credential choices are settled before the remaining view state is loaded.
			// ConfigureAwait(true) keeps the control updates on the UI thread.
			var machineCredential = await FindMachineCredentialAsync(None)
				.ConfigureAwait(true);

			await SetCredentialsAsync(machineCredential, None)
				.ConfigureAwait(true);

			LoadViewStateFromConfiguration();
		}

		/// <summary>Manipulate the UI state when the resources are set.</summary>
		protected override void SetResources()
		{
			// Group 0 holds the address options and group 1 holds the credential options. Each
			// group keeps exactly one of its options checked, so the indexes must stay distinct.
			rbMachineName.Properties.RadioGroupIndex = 0;
			rbMachineIP.Properties.RadioGroupIndex = 0;

			rbMachineCredential.Properties.RadioGroupIndex = 1;
			rbManagedCredential.Properties.RadioGroupIndex = 1;
			rbPromptForCredential.Properties.RadioGroupIndex = 1;

			GetHelpProvider().Register(this, 270);
		}

		/// <summary>Close the <see cref="RdpConnectionConfig"/>.</summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event args.</param>
		private void BtnCancelClick(object sender, EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		/// <summary>Start the connection process on the <see cref="RdpConnectionConfig"/>.</summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event args.</param>
		private async void BtnConnectClick(object sender, EventArgs e)
		{
			// Selections are written into _configuration before DialogResult is set, so the caller
			// reads the final values once the dialog returns OK.
			await SaveUserSelectionsAsync(None)
				.ConfigureAwait(true);

			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		/// <summary>Find the <see cref="EnvelopedCmsUserCredential"/> associated with the managed machine.</summary>
		/// <param name="cancellationToken">Token.</param>
		/// <returns>Credential found; null otherwise.</returns>
		private Task<EnvelopedCmsUserCredential> FindMachineCredentialAsync(CancellationToken cancellationToken)
		{
			return _credentialController.FindMachineCredentialAsync(_configuration.ManagedMachineId, cancellationToken);
		}

		/// <summary>Load the UI from the passed application configuration.</summary>
		private void LoadViewStateFromConfiguration()
		{
			//Machine name doesn't change; we just need to display it.
			rbMachineName.Text = _configuration.MachineName;

			if (Protect.RdpMachineAccess == Breadcrumb.ByHostname)
				rbMachineName.Checked = true;
			else
				rbMachineIP.Checked = true;

			//IP Address could have changed
			if (_configuration.IPAddress == null)
			{
				// With no IP address, the host name is forced even if IP was the saved preference,
				// and the IP option is disabled so it cannot be picked.
				rbMachineName.Checked = true;
				rbMachineIP.Text = FormResources.NoIPAddressAvailable;
				rbMachineIP.Enabled = false;
			}
			else
			{
				rbMachineIP.Text = _configuration.IPAddress.ToString();
			}

			chkRdpAdminSession.Checked = Protect.RdpConnectAsAdmin;

			numRetries.UpgradeValue(Protect.RdpRetryCount);
			numRetryDelaySeconds.UpgradeValue(Protect.RdpRetryDelaySeconds);
		}

		/// <summary>Loads the last used credential setting. Reset to prompt if not available.</summary>
		private void RestoreLastUsedCredentialSetting()
		{
			switch (Protect.RdpMachineCredential)
			{
				case Breadcrumb.UsePrompt:
					rbPromptForCredential.Checked = true;
					return;
				case Breadcrumb.UseMachine:
					// A saved choice is applied only if its option is enabled. Otherwise the
					// current selection is left unchanged.
					rbMachineCredential.Checked = rbMachineCredential.Enabled;
					return;
				case Breadcrumb.UseManaged:
					rbManagedCredential.Checked = rbManagedCredential.Enabled;
					return;
			}
		}

		/// <summary>Save selections to the application configuration.</summary>
		private async Task SaveUserSelectionsAsync(CancellationToken cancellationToken)
		{
			// The host name is used whenever the IP option is not checked and also when no IP
			// address is known. A saved preference for the IP address therefore can never produce
			// an empty address.
			if (rbMachineName.Checked || _configuration.IPAddress == null)
			{
				_configuration.FullAddress = _configuration.MachineName;
				Protect.RdpMachineAccess = Breadcrumb.ByHostname;
			}
			else
			{
				_configuration.FullAddress = _configuration.IPAddress.ToString();
				Protect.RdpMachineAccess = Breadcrumb.ByIpAddress;
			}

			// Managed is honoured only when a credential is actually selected. If Managed is
			// checked with nothing selected, neither earlier branch matches and the preference is
			// stored as UsePrompt.
			if (rbManagedCredential.Checked && uxAssignCredentials.SelectedCredentialItem != null)
			{
				var cred = uxAssignCredentials.SelectedCredentialItem;
				_configuration.Credential = cred.UserCredential.ToCredential();
				Protect.RdpMachineCredential = Breadcrumb.UseManaged;
			}
			else if (rbMachineCredential.Checked)
			{
				using (new WaitCursor())
				{
					//Note the call to find machine credential, IS the credential we want. So assign it.
					var cred = await FindMachineCredentialAsync(cancellationToken)
						.ConfigureAwait(true);

					// If the lookup returns null, Credential keeps whatever value it already had,
					// but the preference is still recorded as UseMachine.
					if (cred != null)  //BID:14362  might already be, but extreme paranoia.
						_configuration.Credential = cred.ToCredential();
				}
				Protect.RdpMachineCredential = Breadcrumb.UseMachine;
			}
			else
			{
				Protect.RdpMachineCredential = Breadcrumb.UsePrompt;
			}

			// Configuration errors are only traced. The dialog still closes with OK, and the
			// values already copied into _configuration are used.
			try
			{
				Protect.RdpConnectAsAdmin = chkRdpAdminSession.Checked;
				// The chained assignment keeps the saved preference and the live retry count
				// equal. The designer limits the value to 3 through 100.
				Protect.RdpRetryCount = _configuration.MaxRetryAttempts = (int)numRetries.Value;
				Protect.RdpRetryDelaySeconds = (int)numRetryDelaySeconds.Value;
				// The delay is limited to 5 through 60 seconds by the designer. For example, 10
				// becomes a TimeSpan of 00:00:10.
				_configuration.DelayBetweenRetries = TimeSpan.FromSeconds(Protect.RdpRetryDelaySeconds);
				Protect.SavePerUserRoamingAndLocal();
			}
			catch (System.Configuration.ConfigurationErrorsException ex)
			{
				Trace.Out().Error(ex);
			}
		}

		/// <summary>Set up the credential choices based on what is available for the managed machine.</summary>
		/// <param name="machineCredential">Credential of the managed machine; null if there is none.</param>
		/// <param name="cancellationToken">Token.</param>
		private async Task SetCredentialsAsync(EnvelopedCmsUserCredential machineCredential, CancellationToken cancellationToken)
		{
			var hasMachineCredential = machineCredential != null;
			if (!hasMachineCredential)
				rbPromptForCredential.Checked = true;

			rbMachineCredential.Enabled = hasMachineCredential;

			await uxAssignCredentials.SetCredentialsAndSelectAsync(null, cancellationToken)
				.ConfigureAwait(true);

			// The managed option is enabled only when at least one credential was loaded. The
			// picker follows the managed radio's state.
			if (uxAssignCredentials.LoadedCredentialCount > 0)
			{
				uxAssignCredentials.Enabled = rbManagedCredential.Checked;
				rbManagedCredential.Enabled = true;
			}

			// The saved choice is restored last, once each option's enabled state is known, so
			// a saved managed choice outlives the missing machine credential's Prompt above,
			// while a saved machine choice without a machine credential leaves Prompt in place.
			RestoreLastUsedCredentialSetting();
		}

		/// <summary>Enable the credential selection only when a managed credential is to be used.</summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event args.</param>
		private void UseCredentialChanged(object sender, EventArgs e)
		{
			// This is wired only to the managed option's CheckedChanged event. That event fires
			// both when the option is checked and when another option in its group unchecks it.
			uxAssignCredentials.Enabled = rbManagedCredential.Checked;
		}
	}
}
