namespace MELRERO.Activation
{
	using System;
	using System.Diagnostics;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using System.Windows.Forms;

	using MELRERO.BusinessObjects.Configuration;
	using MELRERO.Licensing.Client;
	using MELRERO.Licensing.Common;
	using MELRERO.Licensing.Protect;
	using MELRERO.UI.Controllers;
	using MELRERO.UI.UserControls;

	using ActivationKey = MELRERO.Licensing.Common.ActivationKey;

	/// <summary>
	/// Base class for license activation forms
	/// </summary>
	internal class STActivationFormBase : ActivationForm
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="STActivationFormBase"/> class.
		/// </summary>
		protected STActivationFormBase()
		{
			// Escape does not close the dialog, so an activation in progress cannot be dismissed
			// by a stray key press.
			this.AllowBuiltInCloseOnEscapeKey = false;
		}

		/// <summary>
		/// Gets the activation keys, trial keys etc.
		/// </summary>
		protected virtual STActivationItem[] CurrentItems => Array.Empty<STActivationItem>();

		/// <summary>
		/// Asynchronously activates the license.
		/// </summary>
		/// <param name="cancellationToken">The token that cancels the task.</param>
		/// <returns>A task that represents the asynchronous activation.</returns>
		protected async Task ActivateAsync(CancellationToken cancellationToken)
		{
			// Stops without touching the UI when proxy credentials were not confirmed.
			bool proxyCredentialsUpdated = await ConfigureProxyCredentialsAsync(STEnvironment.Activation.ValidationUri, true, cancellationToken).ConfigureAwait(true);
			if (!proxyCredentialsUpdated)
			{
				return;
			}

			// The UI is disabled for the whole round-trip and re-enabled in finally, even if
			// activation or commit throws.
			ToggleUIWhileLoading(false);
			try
			{
				// Derived classes must override ActivateStAsync; the base implementation throws.
				STActivationResultWithMessage result = await this.ActivateStAsync().ConfigureAwait(true);
				await this.ActivateKeysCompletedAsync(result, cancellationToken).ConfigureAwait(true);
			}
			finally
			{
				ToggleUIWhileLoading(true);
			}
		}

		/// <summary>
		/// Template method responsible for activating ST.
		/// </summary>
		/// <returns>The result of the ST activation as an <see cref="STActivationResultWithMessage"/>.</returns>
		protected virtual Task<STActivationResultWithMessage> ActivateStAsync()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Creates an offline activation request XML file.
		/// </summary>
		/// <param name="trial">When <c>true</c>, creates a trial request without activation keys.</param>
		protected void CreateOfflineActivationRequest(bool trial)
		{
			// Both request files are written to the desktop under fixed names, overwriting any
			// earlier request.
			string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "LicenseInfo.xml");
			string isolatedNetworkFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "DisconnectedLicenseInfo.txt");
			try
			{
				// A trial request carries no keys. Otherwise every current item's key is included,
				// whatever its state.
				ActivationKey[] activationKeys = trial ? Array.Empty<ActivationKey>() : this.CurrentItems.Select(info => new STActivationKey(info.Key)).ToArray();
				ProductSpecification productSpec = ActivationManager.CreateProductSpec();
				ActivationRequestBuilder.CreateOfflineActivationRequest(activationKeys, trial, filePath, productSpec);
				ActivationRequestBuilder.CreateIsolatedNetworkActivationRequest(activationKeys, trial, isolatedNetworkFilePath, productSpec);

				string instructions = string.Format(
					CultureInfo.CurrentCulture,
					Properties.Resources.ActivationLicenseInfo_1,
					Branding.Features.AllowManualActivation ? Branding.Branded.ManualActivationUri.AbsoluteUri : Branding.Branded.UpdateLicenseEmailAddress);

				STMessageBox.ShowInformation(this, Properties.Resources.CreateRequest, instructions);
			}
			catch (IOException ex)
			{
				// Only IO failures are reported here; any other exception propagates to the
				// caller.
				STMessageBox.ShowError(this, ex.Message, Properties.Resources.CreateManualRequestTitle);
			}
		}

		/// <summary>
		/// Loads and commits an offline license file selected by the user.
		/// </summary>
		/// <param name="cancellationToken">The token that cancels the task.</param>
		protected async Task LoadOfflineLicenseAsync(CancellationToken cancellationToken)
		{
			string tempPath = ActivationPresenter.PromptUserForXmlFile("QuameniaISeCLicense.xml");
			// An empty or null path means the user cancelled the file prompt.
			if (string.IsNullOrEmpty(tempPath))
			{
				return;
			}

			using (new WaitCursor())
			{
				try
				{
					ActivationController.ActivateSTOffline(tempPath);
					// The registry is reread after import so the grid reflects the keys the
					// offline file actually activated.
					this.RefreshActivationKeysFromRegistry();
				}
				catch (LicensingException ex)
				{
					Trace.Out().Error("{0}", ex);
					this.SetStatus(Properties.Resources.InvalidManualActivationFile, Operation.Error);
					STMessageBox.ShowError(this, Properties.Resources.InvalidManualActivationFile, Properties.Resources.ImportManualLicense);
					// Returns before committing, so an invalid file never reaches
					// CommitActivationAsync.
					return;
				}

				var registrationWasSuccessful = await CommitActivationAsync(cancellationToken).ConfigureAwait(true);
				this.HandleRegistrationStatus(registrationWasSuccessful);
			}
		}

		/// <summary>
		/// Reads from the registry the valid activation keys
		/// </summary>
		/// <returns>The valid activation keys found in the registry.</returns>
		protected static STActivationItem[] ReadActivationItemsFromRegistry()
		{
			return ActivationController.SelectValidActivationKeyInfos().Select(STActivationItem.Create).ToArray();
		}

		/// <summary>
		/// Refreshes the UI with the new activation items
		/// </summary>
		/// <param name="activationItems">The new activation items</param>
		protected virtual void RefreshActivationItems(STActivationItem[] activationItems)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Refreshes the activation keys from the registry and updates the UI
		/// </summary>
		protected void RefreshActivationKeysFromRegistry()
		{
			this.RefreshActivationItems(ReadActivationItemsFromRegistry());
		}

		private async Task ActivateKeysCompletedAsync(STActivationResultWithMessage result, CancellationToken cancellationToken)
		{
			if (result.ErrorMessage != null)
			{
				// Joins errored keys to the displayed items by key text. Keys not shown in the
				// list are ignored, and duplicate items with the same key are all marked.
				foreach (var activationKey in result.ErroredKeys.Join(
					CurrentItems,
					key => key,
					item => item.Key,
					(erroredKey, item) => item))
				{
					activationKey.SetErrored(result.ErrorMessage);
				}

				// Close stays disabled after a failed activation and is re-enabled only on the
				// success path.
				this.CloseButton.Enabled = false;
				this.ShowErrorAfterActivation(result);
			}
			else
			{
				this.CloseButton.Enabled = true;
				try
				{
					var registrationWasSuccessful = await CommitActivationAsync(cancellationToken).ConfigureAwait(true);
					this.HandleRegistrationStatus(registrationWasSuccessful);
				}
				catch (LicensingException ex)
				{
					// An exception occurred while persisting the activation to tables.
					// This is probably caused by incorrect database configuration or an invalid profile.
					Trace.Out().Error(ex, "Unable to commit the license activation to the database.");
					this.SetStatus(ex.Message, Operation.Error);

					// The form closes only when the user chose to launch the configuration tool,
					// after that tool has exited.
					if (this.HandleDatabaseConfigurationError(ex))
					{
						this.Close();
					}
				}
			}
		}

		private bool HandleDatabaseConfigurationError(LicensingException ex)
		{
			var button = new TaskDialogButton(ButtonId.Retry, Properties.Resources.LaunchDBConfigUtility);

			if (STMessageBox.ShowActionCancelQuestion(this, ex.Message, this.Text, button) == DialogResult.Cancel)
			{
				return false;
			}

			// The tool is resolved by its bare file name. UseShellExecute is false, so the name is
			// not passed through shell file associations.
			var info = new ProcessStartInfo("ST.DatabaseConfiguration.exe")
			{
				UseShellExecute = false,
				WindowStyle = ProcessWindowStyle.Normal
			};
			using (var process = Process.Start(info))
			{
				// Blocks the UI thread until the tool exits. Process.Start can return null, hence
				// the null check.
				process?.WaitForExit();
			}

			return true;
		}

		private void HandleRegistrationStatus(bool registrationWasSuccessful)
		{
			if (registrationWasSuccessful)
			{
				// Expired-license status takes precedence; the non-expired status is set only when
				// no expiry was handled.
				if (!this.HandleAndSetExpiredLicenseStatus())
				{
					(string stStatusInformation, Operation stStatusOperation) = ActivationController.GetSTNonExpiredLicenseStatus(this.CurrentItems);
					this.SetStatus(stStatusInformation, stStatusOperation);
				}
			}
			else
			{
				this.SetStatus(Properties.Resources.ActivationErrorContactSupport, Operation.Error);
			}
		}

		private void ShowErrorAfterActivation(STActivationResultWithMessage result)
		{
			// A connection error, when present, is shown in preference to the server error number.
			string showError = result.ConnectionError != STLicensingConnectionError.None
				? result.ConnectionError.ToLocalizedString()
				: result.ErrorNumber.ToLocalizedString();

			this.SetStatus(showError ?? Properties.Resources.ErrorServerUnavailable, Operation.Error);

			// Details are logged only when no localized text exists; the user then sees the
			// generic server-unavailable message instead.
			if (showError == null)
			{
				// Example: message "Bad key" with errored keys A and B logs "Bad key (A | B)".
				string logError = result.ErroredKeys.Count == 0
					? result.ErrorMessage
					: string.Format(CultureInfo.CurrentCulture, "{0} ({1})", result.ErrorMessage, string.Join(" | ", result.ErroredKeys));

				Trace.Out().Error(logError);
			}
		}
	}
}
