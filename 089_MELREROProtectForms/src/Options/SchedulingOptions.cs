/*
 * Edits the deployment scheduler settings: scheduler type, scheduler port and what happens to the
 * scheduler afterwards. OnLoadAsync fills the lifetime list and then copies values from the
 * injected DeploymentOptions into the editors. Save writes them back into the same object. User
 * edits call OnChangeMade. Choosing the Protect scheduler enables the port and lifetime items.
 * RestrictViewByLicense keeps every item visible but disables the editors when the user may not
 * deploy or modify configuration.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MELRERO.Branding;
using MELRERO.Data.Protect;
using MELRERO.Deployment.Scheduling;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Options
{
	public sealed partial class SchedulingOptions : OptionsPageBase
    {
        /// <summary>
        /// Assigned only by the constructor that takes it; OnLoadAsync reads from this object and
        /// Save writes into it.
        /// </summary>
        private readonly DeploymentOptions _deploymentOptions;

        #region Constructors

        public SchedulingOptions()
        {
            InitializeComponent();

			// for a better user experience Press OK only when user triggers it manually
			cmbSchedulerLifetime.SelectedIndexChanged += OnChangeMade;
			// Both radio buttons share one handler, so any change of type also refreshes the
			// enabled state of the dependent items.
			rbSchedulerMicrosoft.CheckedChanged += RbSchedulerTypeCheckChanged;
			rbSchedulerProtect.CheckedChanged += RbSchedulerTypeCheckChanged;
        }

		public SchedulingOptions(DeploymentOptions deploymentOptions)
		{
			_deploymentOptions = deploymentOptions;
			InitializeComponent();

			// for a better user experience Press OK only when user triggers it manually
			cmbSchedulerLifetime.SelectedIndexChanged += OnChangeMade;
			rbSchedulerMicrosoft.CheckedChanged += RbSchedulerTypeCheckChanged;
			rbSchedulerProtect.CheckedChanged += RbSchedulerTypeCheckChanged;
		}

        #endregion

        #region Public Methods

        public void Save()
        {
			// If neither button is checked, this line picks Protect and neither check below
			// changes it.
			_deploymentOptions.SchedulerType = rbSchedulerMicrosoft.Checked ? SchedulerType.Microsoft : SchedulerType.Protect;

			// The editor's minimum is 1, so this guard keeps a zero value from overwriting the
			// stored port.
			if (numSchedulerPort.Value > 0)
			{
				_deploymentOptions.SchedulerPort = (int)numSchedulerPort.Value;
			}

			if (rbSchedulerMicrosoft.Checked)
			{
				_deploymentOptions.SchedulerType = SchedulerType.Microsoft;
			}
			if (rbSchedulerProtect.Checked)
			{
				_deploymentOptions.SchedulerType = SchedulerType.Protect;
			}

            // With no selection, the stored lifetime is left as it was.
            if (cmbSchedulerLifetime.SelectedIndex != -1)
            {
                _deploymentOptions.SchedulerLifetime = ((ComboBoxItem<SchedulerDisposition>)cmbSchedulerLifetime.SelectedItem).Value;
            }
        }

		#endregion

		#region Overriden Methods

		protected override Task OnLoadAsync()
        {
            // The list has to be filled first, because the loop below matches the stored lifetime
            // against these items.
            LoadSchedulerLifetimeView();

            numSchedulerPort.ConfigureForNetworkPort();
            // A stored port of 0 or less keeps the editor's current value, which is the designer
            // default of 5120.
            numSchedulerPort.UpgradeValue(_deploymentOptions.SchedulerPort > 0 ? _deploymentOptions.SchedulerPort : numSchedulerPort.Value);

            // Any scheduler type other than Protect is shown as Microsoft.
            if (_deploymentOptions.SchedulerType != SchedulerType.Protect)
            {
                // Setting Checked raises RbSchedulerTypeCheckChanged, which also sets the initial
                // enabled state of the port and lifetime items.
                rbSchedulerMicrosoft.Checked = true;
            }
            else
            {
                rbSchedulerProtect.Checked = true;
            }

            // Only the first item whose value equals the stored lifetime is selected; if none
            // matches, the list stays unselected.
            for (int i = 0; i < cmbSchedulerLifetime.Items.Count; ++i)
            {
                if (((ComboBoxItem<SchedulerDisposition>)cmbSchedulerLifetime.Items[i]).Value == _deploymentOptions.SchedulerLifetime)
                {
                    cmbSchedulerLifetime.SelectedIndex = i;
                    break;
                }
            }

			return Task.CompletedTask;
        }

        protected override void SetResources()
        {
            btnHelp.SetImage(SvgImages.Help);
            // The product brand is inserted into the localized caption of the Protect option.
            rbSchedulerProtect.Text = String.Format(CultureInfo.CurrentCulture, FormResources.XScheduler_1, Branded.ProductBrand);
        }

        protected override void RestrictViewByLicense()
		{
			if(ClientPermissions.CanDeploy && ClientPermissions.CanModifyConfiguration)
			{
				lcSchedulerProtect.SetVisibility(true);
				lcDefaultSchedulerPort.SetVisibility(true);
				lcSchedulerLifetime.SetVisibility(true);
			}
			else
			{
				// The items stay visible; only the editors are disabled, so the current settings
				// can be read but not changed.
				lcSchedulerProtect.SetVisibility(true);
				rbSchedulerProtect.Enabled = false;

				lcDefaultSchedulerPort.SetVisibility(true);
				numSchedulerPort.Enabled = false;

				lcSchedulerLifetime.SetVisibility(true);
				cmbSchedulerLifetime.Enabled = false;
			}
		}
		

		#endregion

		#region Private Methods
		private void BtnHelpSchedulingClick(object sender, EventArgs e)
		{
			HelpController.ShowHelp(457);
		}

		private void LoadSchedulerLifetimeView()
        {
            cmbSchedulerLifetime.BeginUpdate();
            // The order of insertion fixes the item indices that OnLoadAsync assigns to
            // SelectedIndex.
            cmbSchedulerLifetime.Items.Add(new ComboBoxItem<SchedulerDisposition>(FormResources.SchedulerLifetimeLeaveRunning, SchedulerDisposition.Stay));
            cmbSchedulerLifetime.Items.Add(new ComboBoxItem<SchedulerDisposition>(FormResources.SchedulerLifetimeStopLeaveInstalled, SchedulerDisposition.StopAndStay));
            cmbSchedulerLifetime.Items.Add(new ComboBoxItem<SchedulerDisposition>(FormResources.SchedulerLifetimeStopRemove, SchedulerDisposition.StopAndLeave));
            cmbSchedulerLifetime.EndUpdate();
        }

		private void RbSchedulerTypeCheckChanged(object sender, EventArgs e)
		{
			OnChangeMade(sender, e);

			// This sets the layout items' enabled state, which is separate from the editors' own
			// Enabled flags set by RestrictViewByLicense. For example, checking Microsoft disables
			// both the port and lifetime items.
			this.lcSchedulerLifetime.Enabled = this.lcDefaultSchedulerPort.Enabled = rbSchedulerProtect.Checked;
		}

		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Only the designer's component container is released here, and only when disposing is
			// true. The base class then releases everything else.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}



        #endregion Dispose
    }
}
