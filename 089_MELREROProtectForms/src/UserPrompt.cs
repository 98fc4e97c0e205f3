using Configuration = MELRERO.UI.Controllers.Configuration;
using MELRERO.Branding;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Patch;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Licensing.Protect;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms
{
	/// <summary>
	/// Central repository for messages to the user that don't
	/// have a pressing need to be placed closer to the area
	/// where they apply.
	/// </summary>
	internal static class UserPrompt
	{
		internal static void AssertValidConfiguration()
		{
			try
			{
				Configuration.Protect.ReadUIConfigurationSection();
			}
			catch (System.Configuration.ConfigurationErrorsException ex)
			{
				// If we got here, we want to "squash" this problem by deleting
				// the config file and use defaults (UserRoamingAndLocal settings).
				// THIS IS A BY DESIGN TRADE-OFF.
				Trace.Out().Warning(string.Format(CultureInfo.CurrentCulture, FormResources.InvalidConfiguration, PropertiesController.GetApplicationName(), Environment.NewLine));

				try
				{
					// The file named by the configuration exception is removed first so that the
					// per-user roaming and local save that follows starts from defaults instead of
					// re-reading the broken section.
					File.Delete(ex.Filename);
					Configuration.Protect.SavePerUserRoamingAndLocal();
				}
				catch (Exception)
				{
					// The rethrow decision looks at the original configuration exception, not at
					// the exception raised while cleaning up.
					if (ex.IsCritical())
						throw;

					// Any other failure while deleting or re-saving is only logged, and startup
					// continues with default settings.
					Trace.Out().Warning("Failed to load configuration, main form continues on, using a clean, default config: {0}", ex);
				}
			}
		}

		/// <summary>
		/// User prompt for background tasks, asking the user if they want to continue
		/// working, or see their background tasks.
		/// </summary>
		/// <returns>The action to perform as the result of dialog.</returns>
		internal static BackgroundTasksAction BackgroundTasksBlockingConsoleAliasChange(IWin32Window owner)
		{
			var promptTitle = FormResources.BackgroundTasksInProgress;
			var promptContent = FormResources.ConsoleAliasChangeWarning;
			var viewButton = TaskDialogButtons.ViewBackgroundTasks;
			var cancelButton = TaskDialogButtons.Cancel;

			// Only the view button leads to background tasks. Cancel or closing the dialog means
			// continue working.
			if (TaskDialog.ShowStandardButtons(owner, FormResources.ConsoleAliasEditor, promptTitle, promptContent, viewButton, cancelButton)
				== viewButton.ButtonId)
				return BackgroundTasksAction.ViewBackgroundTasks;

			return BackgroundTasksAction.ContinueWorking;
		}

		/// <summary>
		/// User prompt for background tasks, asking the user if they want to continue
		/// working, or see their background tasks before deciding.
		/// </summary>
		/// <returns>The action to perform as the result of dialog.</returns>
		internal static BackgroundTasksAction BackgroundTasksPending(IWin32Window owner)
		{
			var promptTitle = FormResources.BackgroundTasksInProgress;
			var promptContent = FormResources.ExitPrompt;
			var continueButton = TaskDialogButtons.ContinueWorking;
			var viewButton = TaskDialogButtons.ViewBackgroundTasksContinueWorking;
			var exitButton = TaskDialogButtons.Exit;
			var cancelButton = TaskDialogButtons.Cancel;

			var result = TaskDialog.ShowCommandButtons(
				owner, PropertiesController.GetApplicationName(), promptTitle, promptContent,
				new[] { continueButton, viewButton, exitButton, cancelButton },
				TaskDialogIcon.Warning);

			if (result == continueButton.ButtonId)
				return BackgroundTasksAction.ContinueWorking;

			if (result == viewButton.ButtonId)
				return BackgroundTasksAction.ViewBackgroundTasks;

			if (result == exitButton.ButtonId)
				return BackgroundTasksAction.Exit;

			return BackgroundTasksAction.ContinueWorking;
		}

		/// <summary>
		/// User prompt for bad license, asking the user if they want to
		/// enter an new license key.
		/// </summary>
		/// <returns>True if the user decides to enter a license key, otherwise, false.</returns>
		internal static bool BadLicenseDetected(IWin32Window owner)
		{
			// Yes here means the user chose to enter a license key.
			return DialogResult.Yes == STMessageBox.ShowActionCancelQuestion(
				owner,
				FormResources.LicenseBadDialogText,
				PropertiesController.GetApplicationName(),
				TaskDialogButtons.EnterLicenseKey);
		}

		/// <summary>
		/// User prompt for remote desktops, asking the user if they want to
		/// close the open connections.
		/// </summary>
		internal static bool CancelRemoteDesktopClose(IWin32Window owner)
		{
			var disconnectButton = new TaskDialogButton(ButtonId.Disconnect, HotKeys.Disconnect);
			var cancelButton = TaskDialogButtons.Cancel;


			// This returns true when the user picks Cancel, meaning the close of the open
			// connections should be abandoned.
			return TaskDialog.ShowStandardButtons(
				owner,
				FormResources.RemoteDesktopConnection,
				FormResources.PromptRdpClose,
				string.Empty,
				disconnectButton,
				cancelButton)
				== cancelButton.ButtonId;
		}

		/// <summary>
		/// User prompt for software distribution warning
		/// </summary>
		internal static bool ConfirmUseOfSoftwareDistribution(IWin32Window owner, string message)
		{
			var buttons = new[]
			{
				new TaskDialogButton(customButtonId: ButtonId.ConfirmOperation, buttonText: FormResources.ConfirmUseOfSoftwareDistributionPatch),
				new TaskDialogButton(customButtonId: ButtonId.Cancel, buttonText: FormResources.Cancel)
			};

			return TaskDialog.ShowCommandButtons(owner: owner, title: FormResources.Warning,
					mainInstruction: message, noteContent: string.Empty, buttons: buttons)
				== ButtonId.ConfirmOperation;
		}

		/// <summary>
		/// Informs the user that a constraint was violated during a save operation.
		/// </summary>
		/// <param name="owner">Window requesting notification.</param>
		/// <param name="itemType">What type of item.</param>
		/// <param name="proposedName">Name of the item.</param>
		internal static void ConstraintNotification(IWin32Window owner, string itemType, string proposedName)
		{
			// Ampersands are escaped so the name shows literally in the message box instead of
			// being read as a mnemonic marker.
			var sanitizedName = proposedName.EscapeAmpersand();
			var firstLine = string.Format(CultureInfo.CurrentCulture, FormResources.ConstraintError, itemType, sanitizedName);

			Trace.Out().Warning(firstLine);
			STMessageBox.ShowError(owner, firstLine, FormResources.SaveFailed);
		}

		internal static bool ContinueWithSoftwareDistributionCheck(IWin32Window owner, string message, IReadOnlyCollection<DetectedPatchDetailComposite> selectedPatches)
		{
			// The confirmation appears only when at least one selected patch is of the Software
			// type. An empty selection returns true without a prompt.
			return !selectedPatches.Any(p => p.PatchType == KnownPatchType.Software)
				|| ConfirmUseOfSoftwareDistribution(owner, message);
		}

		internal static bool ContinueWithSoftwareDistributionCheck(IWin32Window owner, string message, IReadOnlyCollection<PatchComposite> selectedPatches)
		{
			// The confirmation appears only when at least one selected patch is of the Software
			// type. An empty selection returns true without a prompt.
			return !selectedPatches.Any(patch => patch.PatchType == KnownPatchType.Software)
				|| ConfirmUseOfSoftwareDistribution(owner, message);
		}

		/// <summary>
		/// Inform the user that the data they were wanting to deploy was deleted while
		/// they were filling out their search criteria. We also log the details of this.
		/// Since this name is combined with the following text:
		/// "This item (--itemType--, --proposedName--) no longer exists.\n\nPlease correct the error and try again."
		/// we will sanitize the proposedName.
		/// </summary>
		/// <param name="owner">Window requesting notification.</param>
		/// <param name="itemType">What type of item.</param>
		/// <param name="proposedName">Name of the item.</param>
		internal static void DeletedItemNotification(IWin32Window owner, string itemType, string proposedName)
		{
			// Ampersands are escaped so the name shows literally in the message box instead of
			// being read as a mnemonic marker.
			var sanitizedName = proposedName.EscapeAmpersand();
			var message = string.Format(CultureInfo.CurrentCulture, FormResources.DeletedItem_2, itemType, sanitizedName);

			Trace.Out().Warning(message);
			// The escaped item name is used as the caption of the error box.
			STMessageBox.ShowError(owner, message, sanitizedName);
		}

		/// <summary>
		/// Gets confirmation from the user that they wish to
		/// permanently delete downloaded files.
		/// </summary>
		internal static bool DeleteDownloadedPatches(
			IWin32Window owner,
			IEnumerable<PatchBase> patches)
		{
			// Only patches that are already downloaded are counted. When none are downloaded, an
			// information box is shown and false is returned.
			int count = patches.Count(p => p.IsDownloaded);

			if (count == 0)
			{
				STMessageBox.Show(owner, FormResources.NoFilesToDelete, FormResources.DeleteSelectedFiles);

				return false;
			}

			// A count of one uses the singular text. Zero never reaches this point.
			string itemCount = count > 1
				? FormResources.XFiles_1
				: FormResources.XFile_1;

			itemCount = string.Format(CultureInfo.CurrentCulture, itemCount, count);

			var title = FormResources.DeleteSelectedFiles;
			var instruction = string.Format(CultureInfo.CurrentCulture, FormResources.YouHaveSelectedXToDelete_1, itemCount);
			var patchPhrase = count > 1
				? FormResources.ThesePatches
				: FormResources.ThisPatch;
			var note = string.Format(CultureInfo.CurrentCulture, FormResources.AllLanguagesWillBeDeleted, patchPhrase);
			var deleteButton = TaskDialogButtons.DeleteNoUndo;

			var answer = TaskDialog.ShowStandardButtons(owner, title, instruction, note, deleteButton, TaskDialogButtons.Cancel);

			return answer == deleteButton.ButtonId;
		}

		/// <summary>
		/// Gets confirmation from the user that they wish to
		/// delete downloaded patch/package file (for one language).
		/// </summary>
		/// <param name="owner">Owner of the dialog</param>
		/// <param name="languageBasedFileName">Patch/package file name</param>
		internal static bool DeleteFile(IWin32Window owner, string languageBasedFileName)
		{
			var deleteButtonText = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteFile_1, languageBasedFileName);
			var keepButtonText = string.Format(CultureInfo.CurrentCulture, FormResources.KeepFile, languageBasedFileName);
			var deleteButton = new TaskDialogButton(ButtonId.Delete, deleteButtonText);
			var keepButton = new TaskDialogButton(ButtonId.Keep, keepButtonText);

			var instruction = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteFilePrompt_1, languageBasedFileName);

			var answer = TaskDialog.ShowStandardButtons(
				owner, title: FormResources.DeleteFileTitle,
				mainInstruction: instruction, noteContent: string.Empty,
				deleteButton, keepButton);

			return answer == deleteButton.ButtonId;
		}

		/// <summary>
		/// User prompt for deleting machines that have agents.
		/// </summary>
		internal static AgentDeleteAction DeleteMachinesWithAgents(IWin32Window owner)
		{
			var deleteBothButton = TaskDialogButtons.DeleteMachinesAndUninstallAgents;
			var content = string.Format(
				CultureInfo.CurrentCulture,
				FormResources.XSpaceY_2,
				FormResources.DeleteMachineAgentWarning,
				FormResources.DeleteMachineWarning);

			// Confirm if they really want to do this.
			if (STMessageBox.ShowActionCancelQuestion(
				owner,
				content,
				FormResources.DeleteSelectedMachinesQuestion,
				deleteBothButton) != DialogResult.Yes)
			{
				return AgentDeleteAction.None;
			}

			return AgentDeleteAction.DeleteMachineAndUninstallAgent;
		}

		/// <summary>
		/// Informs the user that an existing item has caused a conflict during a save operation.
		/// </summary>
		/// <param name="owner">Window requesting notification.</param>
		/// <param name="itemType">What <paramref name="proposedName"/> is.</param>
		/// <param name="proposedName">Name of the item.</param>
		internal static void DuplicateNameNotification(IWin32Window owner, string itemType, string proposedName)
		{
			var message = string.Format(CultureInfo.CurrentCulture, FormResources.DuplicateName_2, itemType, proposedName);

			Trace.Out().Warning(message);
			STMessageBox.ShowError(owner, message, FormResources.SaveFailed);
		}

		/// <summary>
		/// Ask the user if using a future operation is really what he or she want to do.
		/// </summary>
		/// <param name="owner">UI requesting confirmation</param>
		/// <param name="stageTime">Indicate when will stage happen.</param>
		/// <param name="executeTime">Indicate when will this happen if no changes occur.</param>
		/// <param name="title">Dialog box title text</param>
		/// <param name="operationTypeSingular">Operation name, such as Scan, Remediation or AX Send.</param>
		/// <returns>Indicate whether to continue.</returns>
		internal static bool FutureOperationWarning(IWin32Window owner, // NOSONAR Complex (The sonar lint complexity on this one seems incorrect) // NOSONAR
			DateTime? stageTime, DateTime? executeTime, string title, string operationTypeSingular)
		{
			DateTime? executeTimeInUtc = executeTime?.ToUniversalTime();

			var now = DateTime.Now;
			var realTime = now.ToUniversalTime();

			// This runs before the warning setting is read, so an execute time more than one day
			// in the past is always rejected. For example, with now at 10:00 UTC, an execute time
			// of 08:00 UTC the day before is 26 hours ago and is blocked. A null execute time
			// makes the lifted comparison false and passes.
			if (executeTimeInUtc < realTime.AddDays(-1))
			{
				var message = string.Format(CultureInfo.CurrentCulture, FormResources.ScheduleAXWarningPast_1, FormResources.Deployment);

				STMessageBox.ShowError(owner, message, title);
				return false;
			}

			// When the user has turned the warning off, no further prompt is shown. The past-day
			// check above still applies.
			if (!Configuration.Protect.ScheduledDeploymentWarning)
				return true;

			// No execute time given, nothing to warn about.
			if (executeTime == null)
				return true;

			var explanation = string.Format(CultureInfo.CurrentCulture,
				FormResources.OtherwiseWillRunAtX, executeTime.Value.ToGeneralDateString());

			ContinueQuestionState state = null;

			// stageTime is compared with local now, while the execute time is compared in UTC. If
			// stageTime is null, the lifted comparison is false and this branch is skipped. The
			// branches are tried in order: stage and execute both within the next day, then
			// execute already past, then execute within the next day. For example, with now at
			// 10:00 UTC, an execute time of 09:30 UTC and no stage time, the second branch
			// applies.
			if ((stageTime < now.AddDays(1)) && (executeTimeInUtc < realTime.AddDays(1)))
			{
				// stage/execute is near now
				state = new ContinueQuestionState(
					FormResources.ScheduledStageAndExecuteAreClose,
					title,
					explanation,
					FormResources.WarnNextTime,
					Configuration.Protect.ScheduledDeploymentWarning);
			}
			else if (executeTimeInUtc < realTime)
			{
				state = new ContinueQuestionState(
					string.Format(CultureInfo.CurrentCulture, FormResources.ScheduledXPastContinue, operationTypeSingular),
					title,
					explanation,
					FormResources.WarnNextTime,
					Configuration.Protect.ScheduledDeploymentWarning);
			}
			else if (executeTimeInUtc < realTime.AddDays(1))
			{
				state = new ContinueQuestionState(
					string.Format(CultureInfo.CurrentCulture, FormResources.ScheduledXFutureContinue, operationTypeSingular),
					title,
					explanation,
					FormResources.WarnNextTime,
					Configuration.Protect.ScheduledDeploymentWarning);
			}

			// An execute time more than a day ahead builds no state, so the operation proceeds
			// with no prompt. For example, with now at 10:00 UTC, an execute time of 11:00 UTC the
			// next day returns true here.
			if (state == null)
				return true;

			var answer = STMessageBox.ShowContinueQuestion(owner, state);

			// The "warn next time" choice is saved whatever the user answers, including No.
			Configuration.Protect.ScheduledDeploymentWarning = state.OptionValue;

			return answer == DialogResult.Yes;
		}

		/// <summary>
		/// Ask the user if they would like to overwrite their existing machine group or not.
		/// </summary>
		/// <param name="owner">Window requesting notification</param>
		/// <param name="groupName">The name of the group being imported.</param>
		/// <returns>The <see cref="ImportMachineGroupConflictAction"/> for the user's choice, otherwise <see cref="ImportMachineGroupConflictAction.None"/>.</returns>
		internal static ImportMachineGroupConflictAction ImportingMachineGroupConflict(IWin32Window owner, string groupName)
		{
			var overwriteButton = new TaskDialogButton(ButtonId.Merge,
				string.Format(CultureInfo.CurrentCulture, FormResources.OverwriteExistingGroupX, groupName));
			var importNewButton = new TaskDialogButton(ButtonId.CreateNew, FormResources.ImportUnderNewMachineGroupName);
			var cancelButton = TaskDialogButtons.Cancel;
			var buttons = new[] { overwriteButton, importNewButton, cancelButton };

			// Make sure that each button has a unique button id, since the TaskDialog doesn't do that validation for us
			// when the buttons are passed in as TaskDialogButton[].
			if (buttons.Length != buttons.Select(b => (int)b.ButtonId).ToHashSet().Count)
			{
				throw new InvalidOperationException("Button values aren't unique.");
			}

			var result = TaskDialog.ShowCommandButtons(
				owner: owner,
				title: FormResources.ImportMachineGroupTitle,
				mainInstruction: FormResources.ImportMachineGroupMerge,
				noteContent: FormResources.ImportMachineGroupMerge2,
				buttons: buttons);

			if (result == overwriteButton.ButtonId)
			{
				return ImportMachineGroupConflictAction.OverwriteExisting;
			}

			return result == importNewButton.ButtonId ? ImportMachineGroupConflictAction.ImportWithNewName : ImportMachineGroupConflictAction.None;
		}

		/// <summary>
		/// Inform user that operation about to be requested is not allowed.
		/// </summary>
		/// <param name="owner">Dialog that owns the warning window</param>
		/// <param name="objectType">Type of object in question</param>
		/// <param name="caption">Dialog title</param>
		/// <param name="content">First line of the dialog text</param>
		/// <param name="affectedPolicies">Policies affected by the change</param>
		internal static void InformPolicyActionNotAllowed(IWin32Window owner, string objectType, string caption,
			string content, IEnumerable<Policy> affectedPolicies)
		{
			var policyString = affectedPolicies.Select(x => x.Name).FormatAsBulletedList();
			var message = string.Format(CultureInfo.CurrentCulture,
				FormResources.XUsedByTType_4, objectType, FormResources.AgentPolicies, Environment.NewLine, policyString);

			STMessageBox.ShowError(owner, message, caption, content);
		}

		/// <summary>
		/// Inform user that the product cannot communicate with the service.
		/// </summary>
		/// <param name="owner">Window requesting notification</param>
		/// <param name="title">Dialog title</param>
		internal static void InformServiceCannotBeReach(IWin32Window owner, string title)
		{
			STMessageBox.ShowWarning(
				owner,
				// *This* instance has been disconnected
				// from a service...  Please be careful.
				string.Format(CultureInfo.CurrentCulture,
					FormResources.ProductCannotCommunicateWithConsoleServiceWarning, PropertiesController.GetApplicationName(), Environment.NewLine),
				title);
		}

		internal static bool IsDeploymentAllowed(IWin32Window owner)
		{
			// Users with deploy permission pass without any message being shown.
			if (ClientPermissions.CanDeploy)
				return true;

			STMessageBox.Show(owner, FormResources.NotLicensedToDeploy, FormResources.NoPatchesToDeploy, MessageBoxIcon.Asterisk);

			return false;
		}

		internal static void NoScriptsApproved(IWin32Window owner)
		{
			var approveButton = new TaskDialogButton(ButtonId.Approve, HotKeys.ApproveScriptsNow);
			var cancelButton = TaskDialogButtons.Cancel;

			var result = TaskDialog.ShowStandardButtons(
				owner,
				FormResources.RunScript,
				FormResources.PromptNoApprovedScripts,
				string.Empty,
				new[] { approveButton, cancelButton },
				TaskDialogIcon.Error);

			// Navigate to script library manager to approve scripts.
			if (result == approveButton.ButtonId)
			{
				// A message is published so the script catalog manager opens where scripts can be
				// approved.
				StateEventAggregator.Publish(new NavigateToScriptCatalogManagerMessage());
			}
		}

		internal static bool OpenBulletins(IWin32Window owner, int bulletinCount)
		{
			return OpenLinkInternal(owner, bulletinCount, FormResources.OpenBulletins, FormResources.BulletinsLowercase);
		}

		internal static bool OpenEOL(IWin32Window owner, int eolCount)
		{
			return OpenLinkInternal(owner, eolCount, FormResources.OpenEndOfLifeInformation, FormResources.EndOfLifePagesLowercase);
		}

		/// <summary>
		/// Initiates a dialog asking the user what to do with entities affecting agent policies.
		/// </summary>
		/// <param name="owner">Owner of the dialog.</param>
		/// <param name="objectType">What the user is editing.</param>
		/// <param name="caption">Title of the dialog box.</param>
		/// <param name="affectedPolicies">List of policies affected by this change.</param>
		/// <returns>An appropriate <see cref="PolicyComponentSaveOption"/> value.</returns>
		internal static PolicyComponentSaveOption PolicyEntitySaveDecision(
			IWin32Window owner,
			string objectType,
			string caption,
			IEnumerable<INamedEntity> affectedPolicies)
		{
			var content = string.Format(
				CultureInfo.CurrentCulture, FormResources.AgentPoliciesWillBeUpdated_4,
				FormResources.AgentPolicies, objectType, Environment.NewLine, affectedPolicies.Select(x => x.Name).FormatAsBulletedList());

			var updatePoliciesButton = new TaskDialogButton(ButtonId.SaveUpdatePoliciesAndAgents, FormResources.SaveAndUpdatePoliciesAndAgents,
				FormResources.UpdateListeningAgents);
			var dontUpdatePoliciesButton = new TaskDialogButton(ButtonId.SaveUpdatePolicies, FormResources.SaveAndUpdatePolicies,
				FormResources.DontUpdateListeningAgents);

			var result = TaskDialog.ShowCommandButtons(owner, caption, content, string.Empty, updatePoliciesButton, dontUpdatePoliciesButton, TaskDialogButtons.Cancel);
			if (result == updatePoliciesButton.ButtonId)
			{
				return PolicyComponentSaveOption.SaveAndUpdatePolicyAndAgents;
			}

			if (result == dontUpdatePoliciesButton.ButtonId)
			{
				return PolicyComponentSaveOption.SaveAndUpdatePolicy;
			}

			return PolicyComponentSaveOption.None;
		}

		internal static async Task<bool> PromptAndDeleteDeploymentAsync(
			IWin32Window owner, EventSummary summary, string promptMessage, Action<SummaryMessage> notification)
		{
			// The prompt message passed in is used as the item type in the delete text.
			if (PromptToDeleteDeployment(owner, promptMessage, summary) == false)
				return false;

			// ConfigureAwait(true) resumes on the UI thread, so the notification below runs where
			// it can update controls.
			await ScanItemsController.DeleteDeploymentByIdAsync(summary.Id, ScanItemsController.DeploymentResultDocumentTypeFromScanType(summary.ScanType), CancellationToken.None).ConfigureAwait(true);
			Trace.Out().Verbose("Type: Scan, Name: {0}, Id: {1} -- has been deleted", summary.Name, summary.UniqueId);
			notification(new SummaryMessage(summary, SummaryType.Deployment, Operation.Delete));
			return true;
		}

		/// <summary>
		/// Prepare and initiate prompt window to delete a summary object.
		/// </summary>
		/// <param name="owner">Window requesting prompt</param>
		/// <param name="summary">Summary item (id and name)</param>
		/// <param name="itemType">What the user is editing (lower case)</param>
		/// <param name="notification">Causes UI to update to reflect item removal.</param>
		/// <returns>Indicates if a Scan was deleted.</returns>
		internal static async Task<bool> PromptAndDeleteScanAsync(
			IWin32Window owner, EventSummary summary, string itemType, Action<SummaryMessage> notification)
		{
			if (PromptToDelete(owner, itemType, summary) == false)
				return false;

			await ScanItemsController.DeleteScanByIdAsync(summary.Id, summary.ScanType, CancellationToken.None).ConfigureAwait(true);
			Trace.Out().Verbose("Type: Scan, Name: {0}, Id: {1} -- has been deleted", summary.Name, summary.UniqueId);
			notification(new SummaryMessage(summary, SummaryType.Scan, Operation.Delete));
			return true;
		}

		/// <summary>
		/// Prepare and initiate prompt window to delete a summary object.
		/// </summary>
		/// <typeparam name="TRelated">Type of object that might reference <paramref name="summary"/>.</typeparam>
		/// <param name="owner">Window requesting prompt</param>
		/// <param name="summary">Summary item (id and name)</param>
		/// <param name="deleteMethodAsync">A method to perform the intended deletion.</param>
		/// <param name="findRelatedEntitiesAsync">A method to find other entities that might reference
		/// <paramref name="summary"/>.</param>
		/// <param name="itemType">What the user is editing (lower case)</param>
		/// <param name="relatedType">Type name of <see cref="TRelated"/>.</param>
		/// <param name="notification">Causes UI to update to reflect item removal.</param>
		/// <param name="referencedByPolicy">An optional method to find that the <paramref name="summary"/> is used in a policy.
		/// The method returns null if no validation is necessary.</param>
		internal static async Task<bool> PromptAndDeleteSummaryAsync<TRelated>(
			IWin32Window owner,
			ISummary summary,
			Func<Task> deleteMethodAsync,
			Func<CancellationToken, Task<IReadOnlyList<TRelated>>> findRelatedEntitiesAsync,
			string itemType,
			string relatedType,
			Action<SummaryMessage> notification,
			Func<Task<IReadOnlyList<Policy>>> referencedByPolicy)
			where TRelated : INamedEntity
		{
			// Do not check for affected entities (e.g. policies) if no way was supplied.
			if ((await PromptIfUsedByPolicyAsync(owner, itemType, referencedByPolicy).ConfigureAwait(true) == Operation.BlockOperation)
				|| await PromptToDeleteAsync(owner, itemType, summary, findRelatedEntitiesAsync, relatedType).ConfigureAwait(true) == false
				|| await DeleteAndNotifyAsync(owner, itemType, summary, deleteMethodAsync, notification).ConfigureAwait(true) == false)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Prepare and initiate prompt window to rename a scan object.
		/// </summary>
		/// <param name="owner">Window requesting prompt</param>
		/// <param name="summary">Summary item (id and name)</param>
		/// <param name="itemType">What the user is editing (lower case)</param>
		/// <param name="notification">Causes UI to update to reflect item removal.</param>
		/// <returns>True if Scan was renamed.</returns>
		internal static async Task<bool>PromptAndRenameScanAsync(
			IWin32Window owner, EventSummary summary, string itemType, Action<SummaryMessage> notification)
		{
			bool renamed = false;
			bool promptUser = true;
			string userText = string.Empty;

			// The loop ends after a cancel or a successful rename, and shows the box again only
			// after a duplicate-name exception. The entered text is passed to the rename without
			// trimming.
			while (promptUser)
			{
				try
				{
					var result = InputBox.ShowDialog(owner, FormResources.EnterUniqueName,
						string.Format(CultureInfo.CurrentCulture, FormResources.RenameX, itemType),
						summary.Name, s => !string.IsNullOrWhiteSpace(s),
						FormResources.NameMustBeNonEmptyAndNotBlank);

					if (!(result is null) && (result.Canceled == false))
					{
						userText = result.UserText;
						string newName = userText;

						await ScanItemsController.RenameScanAsync(summary.Id, newName, CancellationToken.None).ConfigureAwait(true);
						renamed = true;
						notification(new SummaryMessage(summary, SummaryType.Scan, Operation.RenameComplete));
					}
					promptUser = false;
				}
				catch (DuplicateNameException)
				{
					DuplicateNameNotification(owner, itemType, userText);
				}
				catch (DuplicatePolicyNameException)
				{
					DuplicateNameNotification(owner, itemType, userText);
				}
			}

			return renamed;
		}

		/// <summary>
		/// Prepare and initiate prompt window to rename a summary object.
		/// </summary>
		/// <param name="owner">Window requesting prompt</param>
		/// <param name="summary">Summary item (id and name)</param>
		/// <param name="renameMethodAsync">A method to perform the intended rename.</param>
		/// <param name="maxInputLength">Field maximum length</param>
		/// <param name="itemType">What the user is editing (lower case)</param>
		/// <param name="notification">Causes UI to update to reflect item renamed.</param>
		internal static Task PromptAndRenameSummaryAsync(
			IWin32Window owner,
			ISummary summary,
			Func<string, Task> renameMethodAsync,
			int maxInputLength,
			string itemType,
			Action<SummaryMessage> notification)
		{
			return PromptAndRenameSummaryAsync(owner, summary, renameMethodAsync, s => !string.IsNullOrWhiteSpace(s),
				maxInputLength, ForbiddenItemNames.None, itemType, notification);
		}

		/// <summary>
		/// Prepare and initiate prompt window to rename a summary object.
		/// </summary>
		/// <param name="owner">Window requesting prompt</param>
		/// <param name="summary">Summary item (id and name)</param>
		/// <param name="renameMethodAsync">A method to perform the intended rename.</param>
		/// <param name="inputValidator">Method to validate input</param>
		/// <param name="maxInputLength">Field maximum length</param>
		/// <param name="forbiddenNames">Names that will not work, when rename</param>
		/// <param name="itemType">What the user is editing (lower case)</param>
		/// <param name="notification">Causes UI to update to reflect item renamed.</param>
		internal static async Task PromptAndRenameSummaryAsync(
			IWin32Window owner,
			ISummary summary,
			Func<string, Task> renameMethodAsync,
			Func<string, bool> inputValidator,
			int maxInputLength,
			HashSet<string> forbiddenNames,
			string itemType,
			Action<SummaryMessage> notification)
		{
			bool promptUser = true;
			string userText = string.Empty;

			while (promptUser)
			{
				try
				{
					var result = InputBox.ShowDialog(owner, FormResources.EnterUniqueName,
						string.Format(CultureInfo.CurrentCulture, FormResources.RenameX, itemType),
						summary.Name, inputValidator, maxInputLength,
						FormResources.NameMustBeNonEmptyAndNotBlank);

					// We need to further protect against the user doing something like entering
					// one or two spaces, and get it as valid by virtue of InputBox.
					if (!(result is null) && (result.Canceled == false))
					{
						userText = result.UserText;
						// The forbidden-name check uses the trimmed text, the name the save below
						// uses. The continue statement shows the input box again.
						if (forbiddenNames.Contains(userText.Trim()))
						{
							DuplicateNameNotification(owner, itemType, userText);
							continue;
						}

						// The validator can accept text made only of spaces, so the name is
						// trimmed before it is saved.
						var newName = userText.Trim(); // trim whitespace
						await MultiUserPresenter.TrySaveAsync(owner, () => renameMethodAsync(newName),
							string.Format(CultureInfo.CurrentCulture, FormResources.RenameX, itemType), newName).ConfigureAwait(true);
						notification(new SummaryMessage(summary, Operation.RenameComplete));
					}
					// This is reached on a successful save or a cancel and ends the loop. The loop
					// repeats only when a duplicate-name exception is caught below.
					promptUser = false;
				}
				catch (DuplicateNameException)
				{
					DuplicateNameNotification(owner, itemType, userText);
				}
				catch (DuplicatePolicyNameException)
				{
					DuplicateNameNotification(owner, itemType, userText);
				}
			}
		}

		/// <summary>
		/// Prompt to inquire if the form should save what has been entered, when prompted to Cancel.
		/// </summary>
		/// <param name="owner">Window requesting prompt.</param>
		/// <param name="thingBeingCancelled">The proper noun, title-case, describing what's being created.</param>
		/// <returns>What user selected.</returns>
		internal static CancelSaveAction PromptToAbortCancel(IWin32Window owner, string thingBeingCancelled)
		{
			var answer = STMessageBox.ShowSaveCancelQuestion(owner,
				string.Format(CultureInfo.CurrentCulture, FormResources.WarningCancelWhenModified_1, thingBeingCancelled),
				Branded.ProductNameBase);

			// Yes maps to Save, and any answer other than Cancel or Yes maps to DoNotSave.
			if (answer == DialogResult.Cancel)
				return CancelSaveAction.Cancel;

			if (answer == DialogResult.Yes)
				return CancelSaveAction.Save;

			return CancelSaveAction.DoNotSave;
		}

		/// <summary>
		/// Prompt on delete item.
		/// </summary>
		/// <param name="owner">UI requesting prompt.</param>
		/// <param name="itemType">Print "Delete itemType?".</param>
		/// <param name="summary">Thing to delete.</param>
		/// <returns>Indicate whether to Yes/Delete file.</returns>
		internal static bool PromptToDelete(IWin32Window owner, string itemType, INamedEntity summary)
		{
			// Trim removes edge whitespace left by the format, for example when the item type is
			// empty.
			var deleteItemPrompt = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteItemPrompt_2, itemType, summary.Name).Trim();
			return STMessageBox.ShowDeleteQuestion(owner, deleteItemPrompt, FormResources.DeleteQuestion) == DialogResult.Yes;
		}

		/// <summary>
		/// Prepare and initiate prompt window to delete a summary object.
		/// </summary>
		/// <typeparam name="TRelated">Type of object that might reference <paramref name="summary"/>.</typeparam>
		/// <param name="owner">Window requesting prompt</param>
		/// <param name="summary">Summary item (id and name)</param>
		/// <param name="itemType">What the user is editing (lower case)</param>
		/// <param name="findRelatedEntitiesAsync">A method to find other entities that might reference
		/// <paramref name="summary"/>.</param>
		/// <param name="affectedEntityType">Type name of <see cref="TRelated"/>.</param>
		/// <returns>Indicates if a item was deleted.</returns>
		/// <summary>
		/// Prompts to delete an item that nothing else references.
		/// </summary>
		internal static Task<bool> PromptToDeleteAsync(IWin32Window owner, string itemType, INamedEntity summary)
		{
			return PromptToDeleteAsync<INamedEntity>(owner, itemType, summary, null, null);
		}

		internal static async Task<bool> PromptToDeleteAsync<TRelated>(
			IWin32Window owner, string itemType, INamedEntity summary,
			Func<CancellationToken, Task<IReadOnlyList<TRelated>>> findRelatedEntitiesAsync,
			string affectedEntityType)
			where TRelated : INamedEntity
		{
			// When no finder is supplied, there are no related entities, and the plain delete
			// prompt is shown.
			var affectingEntities = findRelatedEntitiesAsync is null
				? Array.Empty<ISummary>()
				: (IReadOnlyList<INamedEntity>)(await findRelatedEntitiesAsync(CancellationToken.None).ConfigureAwait(true));

			return PromptToDeleteCore(owner, itemType, summary, affectedEntityType,
				FormResources.ItemIsReferencedPrompt, affectingEntities);
		}

		/// <summary>
		/// Prepare and initiate prompt window to delete a summary object.
		/// </summary>
		/// <param name="owner">Window requesting prompt</param>
		/// <param name="itemType">Print "Delete itemType?".</param>
		/// <param name="summary">Thing to delete.</param>
		/// <returns>Indicate whether to Yes/Delete file.</returns>
		internal static bool PromptToDeleteDeployment(IWin32Window owner, string itemType, EventSummary summary)
		{
			// "G" formats the event time as a general date and time. Ampersands are escaped
			// because the text becomes dialog content.
			var eventTime = EventSummaryController.GetEventSummaryDisplayText(summary, "G");
			var eventName = eventTime.EscapeAmpersand();
			var deleteItemPrompt = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteItemPrompt_2, itemType, eventName).Trim();

			return STMessageBox.ShowDeleteQuestion(owner, deleteItemPrompt, FormResources.DeleteQuestion) == DialogResult.Yes;
		}

		internal static void PromptToDeleteVirtualServer(
			IWin32Window owner,
			IReadOnlyList<string> referencingGroups,
			CancelEventArgs e)
		{
			var deleteVirtualServersButton = new TaskDialogButton(ButtonId.Delete,
				FormResources.DeleteVirtualServers, FormResources.DeleteVirtualServersFromAllGroups); // NOSONAR Bug as of 8 May 2014
			var cancelButton = new TaskDialogButton(ButtonId.Cancel,
				FormResources.Cancel, FormResources.KeepVirtualServer);
			// Only the first five referencing groups are listed. A group name longer than 45
			// characters is cut to 42 and followed by "...", so it shows as exactly 45. For
			// example, a 50-character name becomes 42 characters plus "...".
			var maxNumberToDisplay = 5;
			var referencingGroupsList = referencingGroups.Select(group =>
			{
				return group.Length > 45 ? string.Format(CultureInfo.CurrentCulture, "{0}...", group.Chop(42)) : group;
			}).Take(maxNumberToDisplay).JoinNonNull(string.Format(CultureInfo.CurrentCulture, "{0}    ", Environment.NewLine));
			var response = TaskDialog.ShowCommandButtons(
				owner: owner,
				title: FormResources.DeleteVirtualServerCaption,
				mainInstruction:
					string.Format(CultureInfo.CurrentCulture, FormResources.DeleteVirtualServerWithGroups, Environment.NewLine, referencingGroupsList)
					, noteContent: string.Empty,
				buttons: new[] { deleteVirtualServersButton, cancelButton },
				icon: TaskDialogIcon.Error);

			// Only the cancel button's id cancels the event. Any other result lets the deletion go
			// ahead.
			if (response == cancelButton.ButtonId)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Prompts to confirm restart or shutdown action.
		/// </summary>
		/// <param name="owner">Window requesting the action.</param>
		/// <param name="receivedEvent">Message received from UI Command invocator or server.</param>
		/// <returns>True if the operation should proceed, otherwise false.</returns>
		internal static bool PromptToRestartOrShutdown(IWin32Window owner, MachineActionMessage receivedEvent)
		{
			// Actions other than Restart and Shutdown proceed with no confirmation.
			string mainInstruction, buttonContent;

			if (receivedEvent.Action == MachineAction.Restart)
			{
				mainInstruction = FormResources.PromptRestartMachines_1;
				buttonContent = FormResources.PowerRestartNow;
			}
			else if (receivedEvent.Action == MachineAction.Shutdown)
			{
				mainInstruction = FormResources.PromptShutdownMachines_1;
				// The power-off note is added only when a virtual machine collection is supplied,
				// even if that collection is empty.
				if (receivedEvent.VirtualMachines != null)
				{
					mainInstruction = string.Format(CultureInfo.CurrentCulture, "{0}{1}{1}{2}", mainInstruction, Environment.NewLine, FormResources.PowerOffVirtualMachinesNote);
				}
				buttonContent = FormResources.PowerShutDownNow;
			}
			else
			{
				return true;
			}

			// The virtual machine note is appended before this Format call, so the note text also
			// goes through Format along with the machine count.
			var message = string.Format(CultureInfo.CurrentCulture, mainInstruction, receivedEvent.MachineCount);
			var proceedButton = new TaskDialogButton(ButtonId.Shutdown, buttonContent);
			var cancelButton = TaskDialogButtons.Cancel;
			var result = TaskDialog.ShowStandardButtons(
				owner, buttonContent, message, FormResources.ThisIsTheLastChanceToCancel, new[] { proceedButton, cancelButton }, TaskDialogIcon.Error);

			return (result == proceedButton.ButtonId);
		}

		internal static bool PromptToStartPowerState(IWin32Window owner)
		{
			var performPowerStateButton = new TaskDialogButton(ButtonId.Shutdown, HotKeys.PerformPowerStateChange);
			var cancelButton = TaskDialogButtons.Cancel;

			var result = TaskDialog.ShowStandardButtons(
				owner,
				FormResources.PowerStateTemplate,
				string.Empty,
				FormResources.LastChancePowerStateTemplate,
				new[] { performPowerStateButton, cancelButton },
				TaskDialogIcon.Warning);

			return result == performPowerStateButton.ButtonId;
		}

		/// <summary>
		/// Prompt to ask for new item's name and copy the details of the existing one.
		/// Works for items that have a 'Copy' button in user interface.
		/// </summary>
		/// <typeparam name="TDetails">Type of item for which to prompt</typeparam>
		/// <param name="owner">Window requesting prompt.</param>
		/// <param name="originalDetails">Item details from user interface.</param>
		/// <param name="maxInputLength">Maximum length of item's name</param>
		/// <param name="copyAndSave">Function that performs copy/paste and returns summary object with proposed name and affected Id.
		/// If null is returned, Duplicate Name exception is displayed.</param>
		/// <param name="forbiddenNames">Names that already exist in Database, so not allowed for a new object.</param>
		/// <param name="itemType">Display name of the type of item that is being copied</param>
		/// <param name="refreshType">Type of the item that is passed with RefreshItemMessage.
		/// This should normally be the one of ScheduleType, PatchType, SynchronizationType, etc
		/// May *not* apply for types like UserCredential and Script</param>
		internal static void PromptUserForCopyInformation<TDetails>(IWin32Window owner, TDetails originalDetails, Func<string, TDetails> copyAndSave, int maxInputLength,
			HashSet<string> forbiddenNames, string itemType, NamedItem refreshType)
			where TDetails : class, ISummary
		{
			bool promptUser = true;
			string userText = string.Empty;

			while (promptUser)
			{
				try
				{
					// Audit run viewer reports and chart reports take the "An" form of the label.
					var label = (refreshType == NamedItem.AuditRunViewerReport || refreshType == NamedItem.ChartReport)
						? FormResources.DuplicateAnLabel // Use 'An' for Audit Run Viewer Report and Chart Report
						: FormResources.DuplicateLabel;
					var dialogName = string.Format(CultureInfo.CurrentCulture, FormResources.XSpaceY_2, label, itemType);
					// The prefix is added to the original name to suggest a default name for the
					// copy.
					var proposedName = FormResources.DuplicateOf + originalDetails.Name;
					var result = InputBox.ShowDialog(owner, FormResources.EnterUniqueName,
						dialogName,
						proposedName, s => !string.IsNullOrWhiteSpace(s),
						FormResources.NameMustBeNonEmptyAndNotBlank);

					if (result.Canceled == false)
					{
						// The text is trimmed and then cut to maxInputLength before the
						// forbidden-name check, so the name that is checked is the name that is
						// saved. For example, with a maximum of 10, "  Copy of Scan A " becomes
						// "Copy of Sc".
						userText = result.UserText.Trim().Chop(maxInputLength);
						if (forbiddenNames.Contains(userText))
						{
							DuplicateNameNotification(owner, itemType, userText);
							continue;
						}
						var saveResult = copyAndSave(userText);
						StateEventAggregator.Publish(
							new RefreshItemsMessage(refreshType, new SummaryMessage(saveResult, saveResult.SummaryType, Operation.Create)));
					}
					else
					{
						userText = originalDetails.Name;
					}

					promptUser = false;
				}
				catch (DuplicateKeyException)
				{
					DuplicateNameNotification(owner, itemType, userText);
				}
			}
		}

		internal static async Task PromptUserForCopyInformationAsync<TDetails>(IWin32Window owner,
			TDetails originalDetails, Func<string, Task<TDetails>> copyAndSaveAsync, int maxInputLength,
			HashSet<string> forbiddenNames, string itemType, NamedItem refreshType)
			where TDetails : class, ISummary
		{
			bool promptUser = true;
			var proposedName = string.Empty;

			while (promptUser)
			{
				try
				{
					var label = (refreshType == NamedItem.AuditRunViewerReport || refreshType == NamedItem.ChartReport)
						? FormResources.DuplicateAnLabel // Use 'An' for Audit Run Viewer Report and Chart Report
						: FormResources.DuplicateLabel;
					var dialogName = string.Format(CultureInfo.CurrentCulture, FormResources.XSpaceY_2, label, itemType);
					// The prefix is added to the original name to suggest a default name for the
					// copy.
					var copyName = FormResources.DuplicateOf + originalDetails.Name;
					var result = InputBox.ShowDialog(owner, FormResources.EnterUniqueName,
						dialogName,
						copyName, s => !string.IsNullOrWhiteSpace(s),
						FormResources.NameMustBeNonEmptyAndNotBlank);

					if (result.Canceled == false)
					{
						// The text is trimmed and cut to maxInputLength before the forbidden-name
						// check, so the name that is checked is the name that is saved.
						proposedName = result.UserText.Trim().Chop(maxInputLength);
						if (forbiddenNames.Contains(proposedName))
						{
							DuplicateNameNotification(owner, itemType, proposedName);
							continue;
						}
						var saveResult = await copyAndSaveAsync(proposedName).ConfigureAwait(true);
						StateEventAggregator.Publish(
							new RefreshItemsMessage(refreshType, new SummaryMessage(saveResult, saveResult.SummaryType, Operation.Create)));
					}
					else
					{
						proposedName = originalDetails.Name;
					}

					promptUser = false;
				}
				catch (DuplicateKeyException)
				{
					// A duplicate key raised by the save reports the name and then shows the input
					// box again.
					DuplicateNameNotification(owner, itemType, proposedName);
				}
			}
		}

		internal static void PromptUserForPolicySyncWarning(IWin32Window owner)
		{
			var okButton = TaskDialogButtons.Ok;
			var state = new ContinueQuestionState(FormResources.PolicySyncMultiConsoleWarning1, FormResources.AgentPolicyCloudSynchronization,
				FormResources.PolicySyncMultiConsoleWarning2, FormResources.WarnNextTime,
				Configuration.Protect.MultipleConsolePolicySyncWarning);

			TaskDialog.ShowStandardButtons(owner, state, new[] { okButton }, TaskDialogIcon.Warning);
			// The "warn next time" choice is saved after the dialog closes.
			Configuration.Protect.MultipleConsolePolicySyncWarning = state.OptionValue;
		}

		internal static CredentialAction SharedCredentialOverwrite(IWin32Window owner)
		{
			var overwriteSharedButton = new TaskDialogButton(ButtonId.OverwriteConflicts, HotKeys.OverwriteSharedCredential);
			var dontShareButton = new TaskDialogButton(ButtonId.DontShareCredential, HotKeys.SaveCredentialWithoutSharing);
			var response = TaskDialog.ShowCommandButtons(
				owner,
				FormResources.SaveCredential, FormResources.SharedCredentialOverwriteWarning, string.Empty,
				new[] { overwriteSharedButton, dontShareButton, TaskDialogButtons.Cancel }, TaskDialogIcon.Error);

			// Any result other than the two action buttons, including Cancel, maps to Cancel.
			return response switch
			{
				var r when r == overwriteSharedButton.ButtonId => CredentialAction.OverwriteShared,
				var r when r == dontShareButton.ButtonId => CredentialAction.SaveWithoutSharing,
				_ => CredentialAction.Cancel,
			};
		}

		internal static bool ShouldOverwriteCredentialUsages(IWin32Window owner)
		{
			var overwriteButton = new TaskDialogButton(ButtonId.OverwriteConflicts, HotKeys.OverwriteCredentialAssignments);
			var dontShareButton = new TaskDialogButton(ButtonId.DontShareCredential, HotKeys.ShareCredentialWithoutAssignments);
			var response = TaskDialog.ShowCommandButtons(
				owner,
				FormResources.OverwriteCredentialAssignments, FormResources.ConflictingCredentialAssignmentsExist,
				FormResources.AlreadyHasUsageDetailPrompt,
				new[] { overwriteButton, dontShareButton }, TaskDialogIcon.Error);

			// Only the overwrite button returns true. Any other result leaves the existing
			// assignments as they are.
			return response == overwriteButton.ButtonId;
		}


		internal static bool CopyOverwriteCredentialUsages(IWin32Window owner)
		{
			var overwriteButton = new TaskDialogButton(ButtonId.OverwriteConflicts, HotKeys.OverwriteCredentialAssignments);
			var cancelButton = new TaskDialogButton(ButtonId.DontShareCredential, HotKeys.Cancel);
			var response = TaskDialog.ShowCommandButtons(
				owner,
				FormResources.OverwriteCredentialAssignments, FormResources.ConflictingCredentialAssignmentsExist,
				FormResources.AlreadyHasUsageDetailPrompt,
				new[] { overwriteButton, cancelButton }, TaskDialogIcon.Error);

			// Only the overwrite button returns true. The cancel button reuses the
			// DontShareCredential id.
			return response == overwriteButton.ButtonId;
		}

		internal static void ShowNagDialog(IWin32Window owner, string caption, string timeoutMessage, Uri actionLink)
		{
			var productName = PropertiesController.GetApplicationName();
			var continueText = string.Format(CultureInfo.CurrentCulture, FormResources.ContinueUsingX_1, productName);
			var buttons = new[]
			{
				new TaskDialogButton(ButtonId.Refresh, HotKeys.RefreshNow),
				new TaskDialogButton(ButtonId.Close, HotKeys.NotNow, continueText),
			};

			// The renewal button is added only when a link is supplied.
			if (!(actionLink is null))
			{
				buttons = buttons.Append(new TaskDialogButton(ButtonId.OK, FormResources.OpenRenewalsSite)).ToArray();
			}

			var choice = TaskDialog.ShowCommandButtons(owner, caption, timeoutMessage, string.Empty, buttons);
			if (choice == ButtonId.Refresh)
			{
				LicensingController.RunActivation();
			}
			else if (choice == ButtonId.OK)
			{
				// The browser is opened on the thread pool without waiting, so the dialog returns
				// at once.
				Task.Run(() => ProcessUtilities.OpenUrlAsync(actionLink));
			}
		}

		/// <summary>
		/// Informs the user that an existing item is out of date and has caused a conflict during a save operation.
		/// </summary>
		/// <param name="owner">Window requesting notification.</param>
		/// <param name="itemType">What <paramref name="proposedName"/> is.</param>
		/// <param name="proposedName">Name of the item.</param>
		internal static void StaleVersionNotification(IWin32Window owner, string itemType, string proposedName)
		{
			// Ampersands are escaped so the name shows literally in the message box instead of
			// being read as a mnemonic marker.
			var sanitizedName = proposedName.EscapeAmpersand();
			var message = string.Format(CultureInfo.CurrentCulture, FormResources.StaleVersion_2, itemType, sanitizedName);

			Trace.Out().Warning(message);
			STMessageBox.ShowError(owner, message, FormResources.SaveFailed);
		}

		/// <summary>
		/// Informs the user that an existing item is out of date and has caused a conflict during a save operation.
		/// </summary>
		internal static DialogResult StaleVersionWithOption(IWin32Window owner, string itemType)
		{
			var message = string.Format(CultureInfo.CurrentCulture, FormResources.StaleVersionSaveFailed_1, itemType);

			return STMessageBox.ShowSaveFailedWithOption(owner, message, FormResources.SaveFailed);
		}

		/// <summary>
		/// Delete entity by id and notify objects who care.
		/// Optionally can prompt user to see if it is valid to proceed.
		/// </summary>
		/// <param name="owner">Window requesting deletion.</param>
		/// <param name="entityTypeSingular">The proper noun, singular form, describing what's being created.</param>
		/// <param name="summary">Selected object.</param>
		/// <param name="deleteMethodAsync">A method to perform the intended deletion.</param>
		/// <param name="notification">Callback to notify everyone if the entity was deleted.</param>
		/// <returns>Indicates if the <paramref name="summary"/> was deleted.</returns>
		private static async Task<bool> DeleteAndNotifyAsync(IWin32Window owner, string entityTypeSingular, ISummary summary, Func<Task> deleteMethodAsync, Action<SummaryMessage> notification)
		{
			// When the save reports failure, listeners receive DeleteFailed instead of Delete.
			if ((await MultiUserPresenter.TrySaveAsync(owner, deleteMethodAsync, entityTypeSingular, summary.Name).ConfigureAwait(true)) == false)
			{
				notification(new SummaryMessage(summary, Operation.DeleteFailed));
				return false;
			}

			Trace.Out().Verbose("Type: {0}, Name: {1}, Id: {2} -- has been deleted",
				entityTypeSingular, summary.Name, (summary as IKeyedType<int>)?.UniqueId);
			notification(new SummaryMessage(summary, Operation.Delete));
			return true;
		}

		private static bool OpenLinkInternal(IWin32Window owner, int itemCount, string title, string itemsInLowerCase)
		{
			var cancelButton = TaskDialogButtons.Cancel;
			var continueButton = TaskDialogButtons.Continue;
			var continueAndNeverAskButton = TaskDialogButtons.ContinueAndDoNotAskAgain;
			var question = string.Format(CultureInfo.CurrentCulture, FormResources.OpenPrompt_2, itemCount, itemsInLowerCase);

			var result = TaskDialog.ShowStandardButtons(owner, title, question, string.Empty, continueButton, continueAndNeverAskButton, cancelButton);

			// Both continue buttons proceed. Only the "do not ask again" button also saves the
			// setting to skip this prompt.
			var continueOperation = result == continueButton.ButtonId || result == continueAndNeverAskButton.ButtonId;
			if (result == continueAndNeverAskButton.ButtonId)
			{
				// Persisted, so later calls of this prompt are governed by the saved setting.
				Configuration.Protect.IgnoreBrowserOpenWarning = true;
			}

			return continueOperation;
		}

		private static async Task<Operation> PromptIfUsedByPolicyAsync(IWin32Window owner, string itemType, Func<Task<IReadOnlyList<Policy>>> findReferencedByPolicy)
		{
			// Do not check for affecting entities (e.g. policies) if no way was supplied.
			if (findReferencedByPolicy is null)
			{
				return Operation.DoOperation;
			}

			var policies = await findReferencedByPolicy().ConfigureAwait(true);
			// Any referencing policy blocks the delete outright; the user is offered no override.
			// The item type is lower-cased in the body but keeps its casing in the title.
			if (policies.Count > 0)
			{
				var content = string.Format(
					CultureInfo.CurrentCulture,
					FormResources.DeleteAgentComponentMessage_3, CultureInfo.CurrentCulture.TextInfo.ToLower(itemType),
					policies.Select(f => "    " + f.Name).JoinNonNull(Environment.NewLine),
					Environment.NewLine);
				var instruction = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteAgentComponentErrorTitle_1, itemType);

				STMessageBox.ShowError(owner, content, instruction);
				return Operation.BlockOperation;
			}

			return Operation.DoOperation;
		}

		/// <summary>
		/// Prepare and initiate prompt window to delete a summary object.
		/// </summary>
		/// <typeparam name="TRelated">Type of object that might reference <paramref name="summary"/>.</typeparam>
		/// <param name="owner">Window requesting prompt</param>
		/// <param name="itemType">What the user is editing (lower case)</param>
		/// <param name="summary">Summary item (id and name)</param>
		/// <param name="itemsReferencePrompt">Pattern explaining that the other <paramref name="affectedEntities"/>
		/// have been found to use <paramref name="summary"/>.</param>
		/// <param name="affectedEntityType">Type name of <see cref="TRelated"/>.</param>
		/// <param name="affectedEntities">Other affecting entities (such as Relays, Policies, etc).</param>
		/// <returns>Indicates if the user confirmed the deletion of <paramref name="summary"/>.</returns>
		private static bool PromptToDeleteCore(IWin32Window owner, string itemType, INamedEntity summary, string affectedEntityType,
			string itemsReferencePrompt, IEnumerable<INamedEntity> affectedEntities)
		{
			// Ampersands in entity names are escaped so they show literally instead of being read
			// as mnemonic markers.
			var needsList = affectedEntities.Select(ae => ae.Name.EscapeAmpersand()).ToList();

			string userPrompt;
			if (needsList.Count > 0)
			{
				var entityList = new StringBuilder();

				// Getting a list of entities that reference this entity.
				entityList.AppendLine().AppendLine();
				needsList.ForEach(name => entityList.AppendLine(name));
				entityList.AppendLine();

				var itemsRef = string.Format(CultureInfo.CurrentCulture, itemsReferencePrompt, itemType, summary.Name, affectedEntityType, entityList);
				var deleteInstruction = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteItemPrompt_2, itemType, summary.Name).Trim();

				userPrompt = string.Format(CultureInfo.CurrentCulture, FormResources.XSpaceY_2, itemsRef, deleteInstruction);
			}
			else
			{
				userPrompt = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteItemPrompt_2, itemType, summary.Name).Trim();
			}

			return STMessageBox.ShowDeleteQuestion(owner, userPrompt, FormResources.DeleteQuestion) == DialogResult.Yes;
		}
	}
}
