/*
 * A modal options dialog that groups settings pages as tabs and saves them all together. Each page
 * control is built the first time its tab is selected, so pages the user never opens stay null and
 * are skipped by validation, saving and disposal. Every page reports edits through OnChangeMade,
 * which sets _result.OptionsChanged; that flag decides whether the second group of saves in
 * SaveAsync runs. Three shared settings loads start when the form is constructed and are awaited
 * by whichever pages need them, then saved on every successful save. Closing without Save may
 * still send a configuration-changed notification through ForceSaveIfNecessaryAsync.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Windows.Forms;
using DevExpress.XtraTab;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;
using ProtectSettings = MELRERO.UI.Controllers.Configuration.Protect;

namespace MELRERO.Protect.Forms.Options
{
	/// <summary>
	/// Hosts the options tabs and coordinates page creation, validation, saving, restart and
	/// disposal.
	/// </summary>
	internal sealed class OperationsContainer : STForm
	{
		/// <summary>
		/// Shared with the pages that receive it in their constructor or Bind call; OptionsChanged
		/// and EmailUpdated are read from it during save.
		/// </summary>
		private readonly OptionsContainerResult _result;

		// These are set to null and lazy loaded
		private AgentOptions uxAgents;

		private ApiOptions uxApiOptions;
		private CloudSyncOptions uxCloudSync;
		private DisplayOptions uxDisplayOptions;
		private DistributionServers.DistributionServerOptions uxDistributionServers;
		private DownloadsOptions uxDownloads;
		private EmailOptions uxEmail;
		private LoggingOptions uxLogging;
		private NotificationWarningOptions uxNotifications;
		private PatchOptions uxPatch;
		private PowerShellOptions uxPowerShell;
		/// <summary>
		/// Field initializers run before the constructor body, so these loads start as soon as the
		/// form is created. Several pages await the same task, and awaiting a completed task again
		/// just returns the same object, so all those pages share one instance.
		/// </summary>
		private readonly Task<DeploymentOptions> _deploymentOptions = ConsoleOptionsController.LoadDeploymentOptionsAsync();
		private readonly Task<Data.Services.Configuration.EmailSettings> _emailSettings = ConsoleOptionsController.LoadEmailOptionsAsync();
		private readonly Task<EnvironmentSettingsController> _environmentSettings = EnvironmentSettingsController.CreateAsync();
		private ProxyOptions uxProxy;
		private DataRollupOptions uxRollup;
		private SchedulingOptions uxScheduling;
		private SnapshotMaintenance uxSnapshotMaintenance;
		/// <summary>
		/// Cleared by the Save click so that the FormClosing handler does not send the
		/// configuration-changed notification a second time.
		/// </summary>
		private bool _checkForForceSave = true;

		private STSimpleButton btnSave;
		private STSimpleButton btnCancel;
		private STTabControl navOperations;
		private XtraTabPage tpDownloads;
		private XtraTabPage tpEmail;
		private XtraTabPage tpDataRollup;
		private XtraTabPage tpDistributionServers;
		private XtraTabPage tpCloud;
		private STLabel lblNoServers;
		private STLayoutControl pnlOperations;
		private STLayoutControlGroup grpOperations;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnSave;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private XtraTabPage tpDisplay;
		private XtraTabPage tpWarnings;
		private XtraTabPage tpScan;
		private XtraTabPage tpAgents;
		private XtraTabPage tpLogging;
		private XtraTabPage tpProxy;
		private XtraTabPage tpCalmeRios;
		private XtraTabPage tpScheduling;
		private XtraTabPage tpSnapshotMaintenance;
		private XtraTabPage tpApiOptions;

		internal OperationsContainer(OptionsContainerResult result)
		{
			InitializeComponent();
			_result = result;
		}

		/// <summary>
		/// Pages are hidden before a tab is selected. The page-changed handler is attached after
		/// index 0 is set, so that assignment does not trigger a navigation; the first page is
		/// loaded by the explicit NavigateAsync call instead.
		/// </summary>
		protected override Task OnLoadAsync()
		{
			CancelButton = btnCancel;

			RestrictViewByLicense();

			FormClosing += OperationsContainerFormClosing;

			// tpDisplay is first in the tab list and is never among the hidden pages, so index 0
			// selects the display page and uxDisplayOptions is created on load.
			navOperations.SelectedTabPageIndex = 0;
			navOperations.SelectedPageChanged += NavOperationsSelectedPageChanged;

			return NavigateAsync();
		}

		protected override void SetResources()
		{
			GetHelpProvider().ConfigureSource();
		}

		protected override void SetWindowSizeAndLocation()
		{
			// Reads Owner.Bounds, so the form must be shown with an owner.
			SetWindowSizeAndLocation(Owner.Bounds, Owner.Location, 85);
		}

		/// <summary>
		/// Returns true when the downloads page was never opened. Otherwise the page appends its
		/// error text to the builder; on failure the downloads tab is brought forward and the text
		/// is shown before returning false.
		/// </summary>
		private bool AreDownloadOptionsValid()
		{
			if (uxDownloads == null)
				return true;

			var message = new StringBuilder();

			if (!uxDownloads.IsValid(message))
			{
				navOperations.SelectedTabPage = tpDownloads;
				STMessageBox.ShowError(this, message.ToString(), FormResources.InvalidInput);
				return false;
			}

			return true;
		}

		private void BtnCancelClick(object sender, EventArgs e)
		{
			//dont save changes to the last role accessed
			_result.OptionsChanged = false;

			//cancels cloning any keyword users have created without pressing save
			uxDisplayOptions.Undo();

			// btnCancel also has DialogResult.Cancel, and closing runs
			// OperationsContainerFormClosing, which may still send the configuration-changed
			// notification.
			Close();
		}

		/// <summary>
		/// Validation runs in a fixed order: rollup, then agents, then email, but email only when
		/// _result.EmailUpdated is set. The first failure switches to the failing tab, clears the
		/// wait cursor and stops. A page that was never opened yields null from ?., which is not
		/// equal to false, so it passes.
		/// </summary>
		private async void BtnSaveClick(object sender, EventArgs e)
		{
			btnSave.UseWaitCursor = true;
			_checkForForceSave = false;
			if (uxRollup?.IsValid() == false)
			{
				navOperations.SelectedTabPage = tpDataRollup;
				btnSave.UseWaitCursor = false;
				return;
			}

			if (uxAgents?.IsValid() == false)
			{
				navOperations.SelectedTabPage = tpAgents;
				btnSave.UseWaitCursor = false;
				return;
			}

			if (_result.EmailUpdated)
			{
				if (uxEmail?.ValidateEmailInput() == false)
				{
					navOperations.SelectedTabPage = tpEmail;
					btnSave.UseWaitCursor = false;
					return;
				}
			}
			// SaveAsync shows its own error messages; here a false result only resets the cursor
			// and leaves the form open.
			if (await SaveAsync().ConfigureAwait(true) == false)
			{
				btnSave.UseWaitCursor = false;
				return;
			}
			// The notification is sent here only when no restart is pending. When a restart is
			// required, the restart branch below runs instead.
			if(AdministrationServiceController.RequiresStartConfigurationChanged && !ConsoleServiceController.RequiresRestart)
			{
				await AdministrationServiceController.StartNotifyConfigurationChangedAsync().ConfigureAwait(true);
			}
			if (ConsoleServiceController.RequiresRestart)
			{
				using (new WaitCursor())
				{
					await ConsoleServiceController.RestartAsync(StateEventAggregator.Default).ConfigureAwait(true);
				}
			}
			Close();
		}

		/// <summary>
		/// Used only on close without a completed save path; it returns a finished task when no
		/// notification is pending.
		/// </summary>
		private static Task ForceSaveIfNecessaryAsync()
		{
			if (AdministrationServiceController.RequiresStartConfigurationChanged)
			{
				return AdministrationServiceController.StartNotifyConfigurationChangedAsync();
			}
			return Task.CompletedTask;
		}

		/// <summary>
		/// Each branch builds its page once, wires ChangeMade and docks it, then binds the help
		/// topic for that tab on every visit. The cancellation token is used only when creating the
		/// distribution server presenter; both callers pass the default.
		/// </summary>
		private async Task NavigateAsync(CancellationToken cancellationToken = default)
		{
			if (navOperations.SelectedTabPage == tpDisplay)
			{
				if (uxDisplayOptions == null)
				{
					uxDisplayOptions = new DisplayOptions();
					uxDisplayOptions.ChangeMade += OnChangeMade;
					uxDisplayOptions.Bind(_result);
					tpDisplay.AddControlAndDock(uxDisplayOptions);
				}
				GetHelpProvider().Bind(this, HelpTopicIds.Options_Display);
			}
			else if (navOperations.SelectedTabPage == tpWarnings)
			{
				if (uxNotifications == null)
				{
					uxNotifications = new NotificationWarningOptions();
					uxNotifications.ChangeMade += OnChangeMade;
					tpWarnings.AddControlAndDock(uxNotifications);
				}
				GetHelpProvider().Bind(this, HelpTopicIds.Options_Warnings);
			}
			else if (navOperations.SelectedTabPage == tpScan)
			{
				if (uxPatch == null)
				{
					// The patch and downloads pages wait for both the environment and the
					// deployment loads, so the first visit to these tabs can pause until both
					// finish.
					uxPatch = new PatchOptions(_result, await _environmentSettings.ConfigureAwait(true), await _deploymentOptions.ConfigureAwait(true));
					uxPatch.ChangeMade += OnChangeMade;
					tpScan.AddControlAndDock(uxPatch);
				}
				GetHelpProvider().Bind(this, HelpTopicIds.Options_Patch);
			}
			else if (navOperations.SelectedTabPage == tpScheduling)
			{
				if (uxScheduling == null)
				{
					uxScheduling = new SchedulingOptions(await _deploymentOptions.ConfigureAwait(true));
					uxScheduling.ChangeMade += OnChangeMade;
					tpScheduling.AddControlAndDock(uxScheduling);
				}
				GetHelpProvider().Bind(this, HelpTopicIds.Options_Scheduling);
			}
			else if (navOperations.SelectedTabPage == tpApiOptions)
			{
				if (uxApiOptions == null)
				{
					uxApiOptions = new ApiOptions();
					uxApiOptions.ChangeMade += OnChangeMade;
					tpApiOptions.AddControlAndDock(uxApiOptions);
				}
				GetHelpProvider().Bind(this, HelpTopicIds.Options_API);
			}
			else if (navOperations.SelectedTabPage == tpAgents)
			{
				if (uxAgents == null)
				{
					uxAgents = new AgentOptions(await _environmentSettings.ConfigureAwait(true));
					uxAgents.ChangeMade += OnChangeMade;
					tpAgents.AddControlAndDock(uxAgents);
				}
				GetHelpProvider().Bind(this, HelpTopicIds.Options_AgentSettings);
			}
			else if (navOperations.SelectedTabPage == tpLogging)
			{
				if (uxLogging == null)
				{
					uxLogging = new LoggingOptions();
					uxLogging.ChangeMade += OnChangeMade;
					uxLogging.Bind(_result);
					tpLogging.AddControlAndDock(uxLogging);
				}
				GetHelpProvider().Bind(this, HelpTopicIds.Options_Logging);
			}
			else if (navOperations.SelectedTabPage == tpProxy)
			{
				if (uxProxy == null)
				{
					uxProxy = new ProxyOptions(await _environmentSettings.ConfigureAwait(true));
					uxProxy.ChangeMade += OnChangeMade;
					tpProxy.AddControlAndDock(uxProxy);
				}
				GetHelpProvider().Bind(this, HelpTopicIds.Options_ProxySettings);
			}
			else if (navOperations.SelectedTabPage == tpCalmeRios)
			{
				if (uxPowerShell == null)
				{
					uxPowerShell = new PowerShellOptions(await _environmentSettings.ConfigureAwait(true));
					uxPowerShell.ChangeMade += OnChangeMade;
					tpCalmeRios.AddControlAndDock(uxPowerShell);
				}
				GetHelpProvider().Bind(this, HelpTopicIds.Options_PowerShellRemotingSettings);
			}
			else if (navOperations.SelectedTabPage == tpSnapshotMaintenance)
			{
				if (uxSnapshotMaintenance == null)
				{
					uxSnapshotMaintenance = new SnapshotMaintenance();
					uxSnapshotMaintenance.ChangeMade += OnChangeMade;
					tpSnapshotMaintenance.AddControlAndDock(uxSnapshotMaintenance);
				}
				GetHelpProvider().Bind(this, HelpTopicIds.Options_SnapshotMaintenance);
			}
			else if (navOperations.SelectedTabPage == tpEmail)
			{
				if (uxEmail == null)
				{
					uxEmail = new EmailOptions(_result, await _emailSettings.ConfigureAwait(true));
					uxEmail.ChangeMade += OnChangeMade;
					tpEmail.AddControlAndDock(uxEmail);
				}
				GetHelpProvider().Bind(this, HelpTopicIds.Options_EmailSettings);
			}
			else if (navOperations.SelectedTabPage == tpDownloads)
			{
				if (uxDownloads == null)
				{
					uxDownloads = new DownloadsOptions(_result, await _environmentSettings.ConfigureAwait(true), await _deploymentOptions.ConfigureAwait(true));
					uxDownloads.ChangeMade += OnChangeMade;
					tpDownloads.AddControlAndDock(uxDownloads);
				}
				else
				{
					// Downloads is the only page refreshed on every later visit; the other pages
					// keep their state between visits.
					await uxDownloads.ReloadAsync().ConfigureAwait(true);
				}
				GetHelpProvider().Bind(this, HelpTopicIds.Options_Downloads);
			}
			else if (navOperations.SelectedTabPage == tpDistributionServers)
			{
				if (uxDistributionServers == null)
				{
					var presenter = await DistributionServers.DistributionServerPresenter.CreateAsync(cancellationToken).ConfigureAwait(true);
					// A null presenter leaves uxDistributionServers null, so the next visit to
					// this tab tries again. The early return also skips the help binding for this
					// tab.
					if (presenter == null)
					{
						UserPrompt.InformServiceCannotBeReach(this, FormResources.DistributionServers);
						lblNoServers.Show();
						lblNoServers.BringToFront();
						return;
					}

					lblNoServers.Hide();
					uxDistributionServers = new DistributionServers.DistributionServerOptions(presenter);
					uxDistributionServers.ChangeMade += OnChangeMade;
					tpDistributionServers.AddControlAndDock(uxDistributionServers);
				}
				GetHelpProvider().Bind(this, HelpTopicIds.Options_DistributionServers);
			}
			else if (navOperations.SelectedTabPage == tpDataRollup)
			{
				if (uxRollup == null)
				{
					uxRollup = new DataRollupOptions(await _environmentSettings.ConfigureAwait(true));
					uxRollup.ChangeMade += OnChangeMade;
					tpDataRollup.AddControlAndDock(uxRollup);
				}
				GetHelpProvider().Bind(this, HelpTopicIds.Options_DataRollup);
			}
			else if (navOperations.SelectedTabPage == tpCloud)
			{
				if (uxCloudSync == null)
				{
					uxCloudSync = new CloudSyncOptions();
					uxCloudSync.ChangeMade += OnChangeMade;
					tpCloud.AddControlAndDock(uxCloudSync);
				}
				GetHelpProvider().Bind(this, HelpTopicIds.Options_CloudSettings);
			}
		}

		/// <summary>
		/// async void because event handlers must return void; any exception from NavigateAsync is
		/// raised on the UI context.
		/// </summary>
		private async void NavOperationsSelectedPageChanged(object sender, EventArgs e)
		{
			await NavigateAsync().ConfigureAwait(true);
		}

		private void OnChangeMade(object sender, EventArgs e)
		{
			_result.OptionsChanged = true;
		}

		/// <summary>
		/// Runs on every close, including after Cancel or the window's close box, unless the Save
		/// click cleared _checkForForceSave first.
		/// </summary>
		private async void OperationsContainerFormClosing(object sender, FormClosingEventArgs e)
		{
			if ( _checkForForceSave )
			{
				await ForceSaveIfNecessaryAsync().ConfigureAwait(true);
			}
		}

		/// <summary>
		/// Builds the set of tabs to remove from the four client permissions.
		/// </summary>
		private void RestrictViewByLicense()
		{
			// A set, because tpCloud is added under two permissions. For example, a user who can
			// neither modify configuration nor manage agents gets tpCloud in the set only once.
			var pagesToHide = new HashSet<XtraTabPage>();
			if (!ClientPermissions.CanModifyConfiguration)
			{
				pagesToHide.Add(tpDataRollup);
				pagesToHide.Add(tpEmail);
				pagesToHide.Add(tpDistributionServers);
				pagesToHide.Add(tpCloud);
			}
			if (!ClientPermissions.CanManageAgents)
			{
				pagesToHide.Add(tpAgents);
				pagesToHide.Add(tpCloud);
			}
			if (!ClientPermissions.CanScan)
			{
				pagesToHide.Add(tpScan);
			}
			if (!ClientPermissions.CanDeploy)
			{
				pagesToHide.Add(tpDownloads);
				pagesToHide.Add(tpCalmeRios);
			}
			navOperations.RemovePages(pagesToHide);
		}

		/// <summary>
		/// Returns false on the first failed step and true only if every step completes. Steps for
		/// pages that were never opened count as successes. Any TransactionException from the steps
		/// is caught at the outer level and reported as a save timeout.
		/// </summary>
		private async Task<bool> SaveAsync(CancellationToken cancellationToken = default)
		{
			try
			{
				// The downloads and rollup checks run before anything is written, so a failure at
				// this point saves nothing.
				if (AreDownloadOptionsValid() == false)
					return false;

				if (SaveRollupOptions() == false)
					return false;

				//AgentOptions needs to be at the top because it sets the flag for requiring a restart
				if (uxAgents != null)
					await uxAgents.SaveAsync().ConfigureAwait(true);

				if (await SaveEmailOptionsAsync(cancellationToken).ConfigureAwait(true) == false)
				{
					return false;
				}

				// reset download path if needed
				if (await SaveDownloadSourceSettingsAsync().ConfigureAwait(true) == false)
					return false;

				// Display, scheduling, patch, notifications, PowerShell, logging, proxy and the
				// per-user role settings are saved only after some page raised ChangeMade.
				if (_result.OptionsChanged)
				{
					try
					{
						if (await SaveOptionsAsync(cancellationToken).ConfigureAwait(true) == false)
						{
							btnSave.UseWaitCursor = false;
							return false;
						}
					}
					catch (FormatException ex)
					{
						// Canceled is set by Dispose through SetCanceled, so no error box is shown
						// once the form is being torn down.
						if (Canceled == false)
						{
							STMessageBox.ShowError(this, ex.Message, PropertiesController.GetApplicationName());
						}
						return false;
					}

					try
					{
						if (uxLogging?.Save() == false)
						{
							btnSave.UseWaitCursor = false;
							return false;
						}
						if (await SaveProxyCredentialsAsync(cancellationToken).ConfigureAwait(true) == false)
						{
							btnSave.UseWaitCursor = false;
							return false;
						}
						// A failure in this per-user save is only logged and does not fail the
						// overall save.
						try
						{
							ProtectSettings.LastRole = SecurityRoles.CurrentUserRoleFormatted;
							ProtectSettings.SavePerUserRoamingAndLocal();
						}
						catch (ConfigurationErrorsException ex)
						{
							Trace.Out().Error(ex);
							//CATCH - local save can happen but not a huge deal
						}
					}
					catch (ConfigurationErrorsException ex)
					{
						// Reached when the logging or proxy save throws
						// ConfigurationErrorsException; the user sees the concurrency message and
						// the form stays open.
						Trace.Out().Verbose(ex.Message);
						var errorMsg = string.Format(CultureInfo.CurrentCulture, FormResources.ConcurrencyErrorSavingOptions, PropertiesController.GetApplicationName());
						Trace.Out().Verbose(errorMsg);
						if (Canceled == false)
						{
							STMessageBox.ShowError(this, errorMsg, FormResources.Error);
							btnSave.UseWaitCursor = false;
						}
						return false;
					}
				}
				// These run whether or not OptionsChanged is set and whether or not any page using
				// them was opened, because the tasks were started in the field initializers. The
				// concurrency exceptions are turned into the same message shown above.
				try
				{
					await (await _deploymentOptions.ConfigureAwait(true)).SaveAsync().ConfigureAwait(true);
					await (await _environmentSettings.ConfigureAwait(true)).SaveAsync().ConfigureAwait(true);
				}
				catch (Exception ex) when (ex is NoRowsAffectedException || ex is StaleDataException)
				{
					var errorMsg = string.Format(CultureInfo.CurrentCulture, FormResources.ConcurrencyErrorSavingOptions, PropertiesController.GetApplicationName());
					Trace.Out().Verbose(errorMsg);
					if (Canceled == false)
					{
						STMessageBox.ShowError(this, errorMsg, FormResources.Error);
					}
					return false;
				}
			}
			catch (TransactionException ex)
			{
				// Covers every step in the outer try, including the page saves and the shared
				// settings saves.
				Trace.Out().Error(ex);
				if (Canceled == false)
				{
					STMessageBox.ShowError(this, FormResources.SavingTimeOutTryAgain, FormResources.Error, FormResources.FailedToSaveSettings);
				}
				return false;
			}

			return true;
		}

		private async Task<bool> SaveDisplaySettingsAsync()
		{
			// A page that was never opened counts as a success. The same pattern is used in the
			// download, email, PowerShell and proxy helpers below.
			var saveSucceeded = uxDisplayOptions == null;

			if (!saveSucceeded)
				saveSucceeded = await uxDisplayOptions.SaveAsync().ConfigureAwait(true);
			return saveSucceeded;
		}

		private async Task<bool> SaveDownloadSourceSettingsAsync()
		{
			var saveSucceeded = uxDownloads == null;

			if (!saveSucceeded)
				saveSucceeded = await uxDownloads.SaveAsync().ConfigureAwait(true);
			return saveSucceeded;
		}

		private async Task<bool> SaveEmailOptionsAsync(CancellationToken cancellationToken)
		{
			var saveSucceeded = uxEmail == null;

			if (!saveSucceeded)
				saveSucceeded = await uxEmail.SaveAsync(cancellationToken).ConfigureAwait(true);
			return saveSucceeded;
		}

		/// <summary>
		/// Scheduling, patch and notifications are saved even if the display save failed.
		/// PowerShell remoting is saved only if the display save succeeded, and its result becomes
		/// the overall result.
		/// </summary>
		private async Task<bool> SaveOptionsAsync(CancellationToken cancellationToken)
		{
			var saveSucceeded = await SaveDisplaySettingsAsync().ConfigureAwait(true);

			if (uxScheduling != null)
				uxScheduling.Save();

			if (uxPatch != null)
				uxPatch.Save();

			if (uxNotifications != null)
				uxNotifications.Save();

			if (saveSucceeded)
				saveSucceeded = await SavePowerShellRemotingAsync(cancellationToken).ConfigureAwait(true);

			return saveSucceeded;
		}

		private async Task<bool> SavePowerShellRemotingAsync(CancellationToken cancellationToken)
		{
			var saveSucceeded = uxPowerShell == null;
			if(!saveSucceeded)
				saveSucceeded = await uxPowerShell.SaveAsync(cancellationToken).ConfigureAwait(true);

			return saveSucceeded;
		}
		private async Task<bool> SaveProxyCredentialsAsync(CancellationToken cancellationToken)
		{
			var saveSucceeded = uxProxy == null;

			if (!saveSucceeded)
				saveSucceeded = await uxProxy.SaveAsync(cancellationToken).ConfigureAwait(true);

			return saveSucceeded;
		}

		/// <summary>
		/// Short-circuits, so Save is called only when the page exists.
		/// </summary>
		private bool SaveRollupOptions()
		{
			return uxRollup == null || uxRollup.Save();
		}

		/// <summary>
		/// Pages that were never opened are null and are skipped by DisposeItem.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Called before the pages are disposed so that any save still in progress sees
			// Canceled and shows no message box.
			SetCanceled();
			DisposeItem(uxAgents);
			DisposeItem(uxApiOptions);
			DisposeItem(uxCloudSync);
			DisposeItem(uxDisplayOptions);
			DisposeItem(uxDistributionServers);
			DisposeItem(uxDownloads);
			DisposeItem(uxEmail);
			DisposeItem(uxLogging);
			DisposeItem(uxNotifications);
			DisposeItem(uxPatch);
			DisposeItem(uxPowerShell);
			DisposeItem(uxProxy);
			DisposeItem(uxRollup);
			DisposeItem(uxScheduling);
			DisposeItem(uxSnapshotMaintenance);

			base.Dispose(disposing);
		}

		private void DisposeItem(OptionsPageBase page)
		{
			if (page != null)
			{
				// Detaching the handler first keeps a disposed page from marking options as
				// changed.
				page.ChangeMade -= OnChangeMade;
				page.Dispose();
			}
		}

		/// <summary>
		/// The Save button is the accept button and Cancel is the cancel button. The
		/// SelectedTabPage set here is replaced by index 0 in OnLoadAsync. In the button bar, an
		/// 812-wide empty space pushes the two 79-wide buttons to x 812 and x 891, ending at 970.
		/// The group's right padding of 10 brings its width to 980, and its bottom padding of 10
		/// brings its height to 37 around the 27-high row.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationsContainer));
			btnSave = new STSimpleButton();
			pnlOperations = new STLayoutControl();
			btnCancel = new STSimpleButton();
			grpOperations = new STLayoutControlGroup();
			lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
			lcBtnSave = new DevExpress.XtraLayout.LayoutControlItem();
			emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			navOperations = new STTabControl();
			tpDownloads = new XtraTabPage();
			tpDisplay = new XtraTabPage();
			tpWarnings = new XtraTabPage();
			tpScan = new XtraTabPage();
			tpScheduling = new XtraTabPage();
			tpAgents = new XtraTabPage();
			tpEmail = new XtraTabPage();
			tpDataRollup = new XtraTabPage();
			tpDistributionServers = new XtraTabPage();
			lblNoServers = new STLabel();
			tpSnapshotMaintenance = new XtraTabPage();
			tpCloud = new XtraTabPage();
			tpLogging = new XtraTabPage();
			tpProxy = new XtraTabPage();
			tpCalmeRios = new XtraTabPage();
			tpApiOptions = new XtraTabPage();
			((System.ComponentModel.ISupportInitialize)pnlOperations).BeginInit();
			pnlOperations.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)grpOperations).BeginInit();
			((System.ComponentModel.ISupportInitialize)lcBtnCancel).BeginInit();
			((System.ComponentModel.ISupportInitialize)lcBtnSave).BeginInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
			((System.ComponentModel.ISupportInitialize)navOperations).BeginInit();
			navOperations.SuspendLayout();
			tpDistributionServers.SuspendLayout();
			SuspendLayout();
			// 
			// btnSave
			// 
			btnSave.AutoWidthInLayoutControl = true;
			resources.ApplyResources(btnSave, "btnSave");
			btnSave.Name = "btnSave";
			btnSave.StyleController = pnlOperations;
			btnSave.Click += BtnSaveClick;
			// 
			// pnlOperations
			// 
			pnlOperations.AllowCustomization = false;
			resources.ApplyResources(pnlOperations, "pnlOperations");
			pnlOperations.Controls.Add(btnSave);
			pnlOperations.Controls.Add(btnCancel);
			pnlOperations.Name = "pnlOperations";
			pnlOperations.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1726, 586, 636, 350);
			pnlOperations.Root = grpOperations;
			// 
			// btnCancel
			// 
			btnCancel.AutoWidthInLayoutControl = true;
			btnCancel.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.Name = "btnCancel";
			btnCancel.StyleController = pnlOperations;
			btnCancel.Click += BtnCancelClick;
			// 
			// grpOperations
			// 
			resources.ApplyResources(grpOperations, "grpOperations");
			grpOperations.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			grpOperations.GroupBordersVisible = false;
			grpOperations.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				lcBtnCancel,
				lcBtnSave,
				emptySpaceItem1});
			grpOperations.Name = "grpOperations";
			grpOperations.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 10, 0, 10);
			grpOperations.Size = new System.Drawing.Size(980, 37);
			grpOperations.TextVisible = false;
			// 
			// lcBtnCancel
			// 
			lcBtnCancel.Control = btnCancel;
			lcBtnCancel.Location = new System.Drawing.Point(891, 0);
			lcBtnCancel.Name = "lcBtnCancel";
			lcBtnCancel.Size = new System.Drawing.Size(79, 27);
			lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
			lcBtnCancel.TextVisible = false;
			// 
			// lcBtnSave
			// 
			lcBtnSave.Control = btnSave;
			lcBtnSave.Location = new System.Drawing.Point(812, 0);
			lcBtnSave.Name = "lcBtnSave";
			lcBtnSave.Size = new System.Drawing.Size(79, 27);
			lcBtnSave.TextSize = new System.Drawing.Size(0, 0);
			lcBtnSave.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			emptySpaceItem1.AllowHotTrack = false;
			emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new System.Drawing.Size(812, 27);
			emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// navOperations
			// 
			resources.ApplyResources(navOperations, "navOperations");
			navOperations.Name = "navOperations";
			navOperations.SelectedTabPage = tpDownloads;
			navOperations.TabPages.AddRange(new XtraTabPage[] {
				tpDisplay,
				tpWarnings,
				tpScan,
				tpScheduling,
				tpAgents,
				tpDownloads,
				tpEmail,
				tpDataRollup,
				tpDistributionServers,
				tpSnapshotMaintenance,
				tpCloud,
				tpLogging,
				tpProxy,
				tpCalmeRios,
				tpApiOptions});
			// 
			// tpDownloads
			// 
			resources.ApplyResources(tpDownloads, "tpDownloads");
			tpDownloads.Name = "tpDownloads";
			// 
			// tpDisplay
			// 
			tpDisplay.Name = "tpDisplay";
			resources.ApplyResources(tpDisplay, "tpDisplay");
			// 
			// tpWarnings
			// 
			tpWarnings.Name = "tpWarnings";
			resources.ApplyResources(tpWarnings, "tpWarnings");
			// 
			// tpScan
			// 
			tpScan.Name = "tpScan";
			resources.ApplyResources(tpScan, "tpScan");
			// 
			// tpScheduling
			// 
			tpScheduling.Name = "tpScheduling";
			resources.ApplyResources(tpScheduling, "tpScheduling");
			// 
			// tpAgents
			// 
			tpAgents.Name = "tpAgents";
			resources.ApplyResources(tpAgents, "tpAgents");
			// 
			// tpEmail
			// 
			tpEmail.Name = "tpEmail";
			resources.ApplyResources(tpEmail, "tpEmail");
			// 
			// tpDataRollup
			// 
			tpDataRollup.Name = "tpDataRollup";
			resources.ApplyResources(tpDataRollup, "tpDataRollup");
			// 
			// tpDistributionServers
			// 
			tpDistributionServers.Controls.Add(lblNoServers);
			tpDistributionServers.Name = "tpDistributionServers";
			resources.ApplyResources(tpDistributionServers, "tpDistributionServers");
			// 
			// lblNoServers
			// 
			lblNoServers.Appearance.FontSizeDelta = (int)resources.GetObject("lblNoServers.Appearance.FontSizeDelta");
			lblNoServers.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("lblNoServers.Appearance.FontStyleDelta");
			lblNoServers.Appearance.Options.UseFont = true;
			lblNoServers.Appearance.Options.UseTextOptions = true;
			lblNoServers.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			lblNoServers.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			resources.ApplyResources(lblNoServers, "lblNoServers");
			lblNoServers.Name = "lblNoServers";
			// 
			// tpSnapshotMaintenance
			// 
			tpSnapshotMaintenance.Name = "tpSnapshotMaintenance";
			resources.ApplyResources(tpSnapshotMaintenance, "tpSnapshotMaintenance");
			// 
			// tpCloud
			// 
			tpCloud.Name = "tpCloud";
			resources.ApplyResources(tpCloud, "tpCloud");
			// 
			// tpLogging
			// 
			tpLogging.Name = "tpLogging";
			resources.ApplyResources(tpLogging, "tpLogging");
			// 
			// tpProxy
			// 
			tpProxy.Name = "tpProxy";
			resources.ApplyResources(tpProxy, "tpProxy");
			// 
			// tpCalmeRios
			// 
			tpCalmeRios.Name = "tpCalmeRios";
			resources.ApplyResources(tpCalmeRios, "tpCalmeRios");
			// 
			// tpApiOptions
			// 
			tpApiOptions.Name = "tpApiOptions";
			resources.ApplyResources(tpApiOptions, "tpApiOptions");
			// 
			// OperationsContainer
			// 
			AcceptButton = btnSave;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			Controls.Add(navOperations);
			Controls.Add(pnlOperations);
			IconOptions.ShowIcon = false;
			MinimizeBox = false;
			Name = "OperationsContainer";
			ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)pnlOperations).EndInit();
			pnlOperations.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)grpOperations).EndInit();
			((System.ComponentModel.ISupportInitialize)lcBtnCancel).EndInit();
			((System.ComponentModel.ISupportInitialize)lcBtnSave).EndInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
			((System.ComponentModel.ISupportInitialize)navOperations).EndInit();
			navOperations.ResumeLayout(false);
			tpDistributionServers.ResumeLayout(false);
			tpDistributionServers.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
