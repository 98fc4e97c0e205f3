/*
 * Opens product help on the web or from the local help file, choosing by
 * WebHelpController.UseWebHelpOrChmFileNotPresent. ShowHelp opens one topic by id and records its
 * use as telemetry; ShowTableOfContents opens the contents without telemetry.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;
using MELRERO.Telemetry.Protect;

namespace MELRERO.Protect.Forms
{
    public static class HelpProviderPresenter
    {
        public static void ShowHelp(int helpId)
        {
            // Negative ids open nothing and publish no telemetry; zero is still accepted.
            if (helpId < 0)
            {
                return;
            }

            // This is published before the viewer is chosen, so both web and file help are
            // counted.
            StateEventAggregator.Publish(new TelemetryMessage(
                TelemetryCategory.FeatureUse,
                "help",
                new Dictionary<string, string>
                {
                    { "id",  helpId.ToString(CultureInfo.InvariantCulture) },
                }));

            if (WebHelpController.UseWebHelpOrChmFileNotPresent)
            {
                WebHelpController.ShowHelp(helpId, UserRegistryConfigurationSettings.CurrentCulture);
                return;
            }

            // The viewer is shown without a parent control, so it is not tied to the throwaway
            // control, which is disposed as soon as the call returns.
            using (var parent = new Control())
            {
                // The id is passed as an invariant-culture string, so the topic key does not vary
                // with locale.
                Help.ShowHelp(null, PropertiesController.HelpFilePath, HelpNavigator.TopicId, helpId.ToString(CultureInfo.InvariantCulture));
            }
        }

        internal static void ShowTableOfContents()
        {
            if (WebHelpController.UseWebHelpOrChmFileNotPresent)
            {
                // Passes -2 directly to WebHelpController, a value the public ShowHelp would
                // reject, since it stops on negative ids.
                WebHelpController.ShowHelp(-2, UserRegistryConfigurationSettings.CurrentCulture);
                return;
            }

            using (var parent = new Control())
            {
                Help.ShowHelp(null, PropertiesController.HelpFilePath, HelpNavigator.TableOfContents);
            }
        }
    }
}
