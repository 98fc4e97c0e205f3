/*
 * Shows end-of-life and upgrade messages from the auto-update result and records which message
 * types the user chose to hide. FindCurrentMessage picks the message now in force, and
 * DisplayMessageAsync routes it by type: a taskbar alert for approaching end of life and for plain
 * notifications, an error box followed by the landing page once end of life is reached, and a
 * modal question for the modal type. The suppression list in configuration is both the filter
 * applied at the start of DisplayMessageAsync and the list that AddToSuppressionAsync extends, so
 * a hidden type is skipped from then on. Alert click handlers get the update result back from the
 * notification state, which holds either the result or a result and message pair.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using BusinessObjectsAutoUpdate = MELRERO.BusinessObjects.AutoUpdate;
using BusinessObjectsConfiguration = MELRERO.BusinessObjects.Configuration;
using XtraBarsAlerter = DevExpress.XtraBars.Alerter;

namespace MELRERO.Protect.Forms.Main
{
	using Forms = Protect.Forms;
	using STCore = MELRERO.Core;
	using STTrace = MELRERO.Core.Diagnostics;
	using UserControlsSTMessageBox = UI.UserControls.STMessageBox;
	using UserInterfaceControllers = UI.Controllers;
	using UserInterfaceControllersMachines = UI.Controllers.Machines;
	using UserInterfaceUserControls = UI.UserControls;

	internal static class UpdatePresenter
	{
		/// <summary>
		/// Close handler for pinned alerts: the suppression is recorded only when the alert tag's
		/// state is a result and message pair.
		/// </summary>
		internal static async void ClosePinnedNotification(object sender, EventArgs e)
		{
			// A plain result as state gives null here, so closing that alert records nothing and
			// only closes the alerts.
			var pair = ((UserInterfaceControllers.Notification)((XtraBarsAlerter.AlertButtonClickEventArgs)e).Info.Tag).State as Tuple<BusinessObjectsAutoUpdate.AutoUpdateResult, BusinessObjectsAutoUpdate.EndOfLifeMessage>;
			if (pair != null)
			{
				// Awaiting with ConfigureAwait(true) keeps the closing of alert forms below on the
				// captured UI context.
				await AddToSuppressionAsync(pair.Item2).ConfigureAwait(true);
			}

			// Every alert form of the control is closed before the control itself is disposed.
			if (sender is XtraBarsAlerter.AlertControl alertControl)
			{
				foreach (XtraBarsAlerter.AlertForm notification in alertControl.AlertFormList)
				{
					notification.Close();
				}

				alertControl.Dispose();
			}
		}

		internal static async Task DisplayMessageAsync(MainForm owner, BusinessObjectsAutoUpdate.AutoUpdateResult result, BusinessObjectsAutoUpdate.EndOfLifeMessage message)
		{
			// Suppression works by message type cast to int, so hiding one message hides every
			// later message of the same type.
			if (UserInterfaceControllers.Configuration.Protect.SuppressedEndOfLifeMessageIds.Contains((int)message.MessageType))
			{
				return;
			}

			var caption = string.Format(CultureInfo.CurrentCulture, FormResources.XSpaceY_2, UserInterfaceControllers.Configuration.PropertiesController.GetApplicationName(), FormResources.Updates);

			// Types outside these four cases show nothing, and the caption is only used by the two
			// dialog cases.
			switch (message.MessageType)
			{
				case BusinessObjectsAutoUpdate.UpdateMessage.ApproachingEndOfLife:
					DisplayApproaching(owner, result, message);
					break;

				case BusinessObjectsAutoUpdate.UpdateMessage.EndOfLifeReached:
					await DisplayEndOfLifeAsync(owner, result, caption).ConfigureAwait(true);
					break;

				case BusinessObjectsAutoUpdate.UpdateMessage.Modal:
					await DisplayModalAsync(owner, result, message, caption).ConfigureAwait(true);
					break;

				case BusinessObjectsAutoUpdate.UpdateMessage.Notification:
					Notifier.TaskbarNotification.ShowPinnedNotification(owner, Notifier.NotificationFactory.CreateUpgradeNotification(result), NavigateToUpgradeLink, ClosePinnedNotification);
					break;
			}
		}

		internal static BusinessObjectsAutoUpdate.EndOfLifeMessage FindCurrentMessage(BusinessObjectsAutoUpdate.AutoUpdateResult result)
		{
			var eol = result.Eol;
			if (eol == null)
			{
				return null;
			}

			// Picks the latest message that has already started; with messages starting 30 days
			// ago, 5 days ago and in 10 days, the one from 5 days ago is returned. The result is
			// null when there is no end-of-life data or no message has started yet.
			return eol.EolMessages.OrderByDescending(m => m.StartDate).FirstOrDefault(message => message.StartDate < DateTime.Now);
		}

		internal static void NavigateToUpgradeLink(object sender, EventArgs e)
		{
			var notification = (UserInterfaceControllers.Notification)((XtraBarsAlerter.AlertClickEventArgs)e).Info.Tag;

			// Notification state is either the result itself or a result and message pair, as set
			// by the two kinds of alert.
			BusinessObjectsAutoUpdate.AutoUpdateResult result = notification.State as BusinessObjectsAutoUpdate.AutoUpdateResult;
			if (result == null)
			{
				Tuple<BusinessObjectsAutoUpdate.AutoUpdateResult, BusinessObjectsAutoUpdate.EndOfLifeMessage> tuple = notification.State as Tuple<BusinessObjectsAutoUpdate.AutoUpdateResult, BusinessObjectsAutoUpdate.EndOfLifeMessage>;
				if (tuple != null)
				{
					result = tuple.Item1;
				}
			}

			if (result == null)
			{
				STTrace.Trace.Out().Error("No result when there should be; no update URL to open");
				return;
			}

			BusinessObjects.ProcessUtilities.OpenUrl(result.LandingPageUri);
		}

		private static async Task AddToSuppressionAsync(BusinessObjectsAutoUpdate.EndOfLifeMessage message)
		{
			string traceMessage = string.Format(CultureInfo.CurrentCulture, FormResources.HideEndOfLife_2, STCore.EnvironmentExtensions.GetUserName(STCore.UserNameFormat.DomainUser), message.MessageType);
			STTrace.Trace.Out().Information(traceMessage);
			var tracker = await BusinessObjects.OperationLogTracker.CreateAsync(traceMessage, Data.Services.Logging.OperationType.Configuration).ConfigureAwait(true);
			// The success step text is passed through Chop with a limit of 100 before it is
			// written to the operation log.
			await tracker.AddSuccessStepAsync(STCore.StringExtensions.Chop(traceMessage, 100)).ConfigureAwait(true);
			await tracker.CompleteAsync().ConfigureAwait(true);

			// The list is copied, extended and assigned back as a whole so that the configuration
			// setter receives the change; a type already in the list is added again.
			var ids = UserInterfaceControllers.Configuration.Protect.SuppressedEndOfLifeMessageIds.ToList();
			ids.Add((int)message.MessageType);
			UserInterfaceControllers.Configuration.Protect.SuppressedEndOfLifeMessageIds = ids;
		}

		private static void DisplayApproaching(Form owner, BusinessObjectsAutoUpdate.AutoUpdateResult result, BusinessObjectsAutoUpdate.EndOfLifeMessage message)
		{
			var notification = Notifier.NotificationFactory.CreateEndOfLifeNotification(result, message);
			// Only messages that allow disabling get a pinned alert, whose close handler can add
			// the type to the suppression list; the others get an ordinary alert.
			if (message.AllowDisable)
			{
				Notifier.TaskbarNotification.ShowPinnedNotification(owner, notification, NavigateToUpgradeLink, ClosePinnedNotification);
				return;
			}

			Notifier.TaskbarNotification.ShowNotification(owner, notification, NavigateToUpgradeLink);
		}

		private static async Task DisplayEndOfLifeAsync(UserInterfaceUserControls.ITaskForm owner, BusinessObjectsAutoUpdate.AutoUpdateResult result, string caption)
		{
			var text = string.Format(CultureInfo.CurrentCulture, FormResources.EndOfLifeReached_2, UserInterfaceControllers.Configuration.PropertiesController.GetApplicationName(), BusinessObjectsConfiguration.STEnvironment.ProductVersion);
			await BusinessObjects.ThreadingExtensions.RunOnSchedulerAsync(() => UserInterfaceUserControls.STMessageBox.ShowError(owner, text, caption), owner.UIScheduler).ConfigureAwait(true);
			// The landing page is opened after the error box returns, whatever the user clicked.
			BusinessObjects.ProcessUtilities.OpenUrl(result.LandingPageUri);
		}

		private static async Task DisplayModalAsync(UserInterfaceUserControls.ITaskForm owner, BusinessObjectsAutoUpdate.AutoUpdateResult result, BusinessObjectsAutoUpdate.EndOfLifeMessage message, string caption)
		{
			DialogResult response = DialogResult.None;

			if (message.AllowDisable)
			{
				var text = string.Format(CultureInfo.CurrentCulture, FormResources.EndOfLifeSoon_3, UserInterfaceControllers.Configuration.PropertiesController.GetApplicationName(), BusinessObjectsConfiguration.STEnvironment.ProductVersion, result.Eol.Date.ToShortDatePattern());
				// The option passed as true is the warn-next-time check box; unchecking it
				// suppresses this message type after the dialog closes.
				var state = new UserInterfaceUserControls.ContinueQuestionState(text, caption, string.Empty, FormResources.WarnNextTime, true);
				response = await BusinessObjects.ThreadingExtensions.RunOnSchedulerAsync(() => UserInterfaceUserControls.STMessageBox.ShowContinueQuestion(owner, state), owner.UIScheduler).ConfigureAwait(true);
				if (response == DialogResult.Yes)
				{
					BusinessObjects.ProcessUtilities.OpenUrl(result.LandingPageUri);
				}

				if (!state.OptionValue)
				{
					await AddToSuppressionAsync(message).ConfigureAwait(true);
				}
			}
			else
			{
				var text = string.Format(CultureInfo.CurrentCulture, FormResources.EndOfLifeSoon_3, UserInterfaceControllers.Configuration.PropertiesController.GetApplicationName(), BusinessObjectsConfiguration.STEnvironment.ProductVersion, result.Eol.Date.ToShortDatePattern());
				// The response is set inside the lambda because it runs on the UI scheduler, and
				// it is read once that call has finished.
				await BusinessObjects.ThreadingExtensions.RunOnSchedulerAsync(() => response = UserInterfaceUserControls.STMessageBox.Show(owner, text, caption), owner.UIScheduler).ConfigureAwait(true);
				if (response == DialogResult.Yes)
				{
					BusinessObjects.ProcessUtilities.OpenUrl(result.LandingPageUri);
				}
			}
		}
	}
}
