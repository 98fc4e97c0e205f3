/*
 * Reacts to a failed service subscription. For the Coordinator or Manager services, it asks the
 * user whether to restart the service or continue without it, and restarts it when asked. Events
 * for any other service produce no prompt.
 */
namespace MELRERO.Protect.Forms
{
    using System;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using MELRERO.Core;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.UserControls;
    using MELRERO.UI.BrandingResources;
    using MELRERO.UI.Controllers.Configuration;

    public static class ServiceFailedPrompts
    {
        public static async Task PromptUserAsync (IWin32Window owner, SubscriptionFailedEventArgs e)
        {
            Argument.NotNull (e, "e");

            if (e.Service == Service.Coordinator || e.Service == Service.Manager)
            {
                var restart = TaskDialogButtons.RestartTheService;

                var result = TaskDialog.ShowStandardButtons (owner, PropertiesController.GetApplicationName(),
                    FormResources.ServiceStopped, FormResources.ServiceStoppedAdvice, new [] {restart,
                    TaskDialogButtons.ContinueWithoutService}, TaskDialogIcon.Shield);

                // Only the restart button triggers a restart; choosing to continue, or closing the
                // dialog, returns without one.
                if (result == restart.ButtonId)
                {
                    using (new WaitCursor())
                    {
                        // ConfigureAwait(true) brings the code back to the captured context, so
                        // the wait cursor is disposed there after the restart finishes.
                        await ConsoleServiceController.RestartAsync (StateEventAggregator.Default, Array.Empty <string>()).ConfigureAwait (true);
                    }
                }
            }

            return;
        }
    }
}
