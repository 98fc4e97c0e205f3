/*
 * Attaches a form to the HelpProvider so that F1 opens the configured help file at topic helpId.
 * The id is turned into its keyword text with the invariant culture.
 */
using System.Globalization;
using System.Windows.Forms;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.CustomPatch {
	/// <summary>
	/// Extension methods for pure HelpProvider
	/// </summary>
	internal static class HelpProviderExtensions {
		internal static void Register(this HelpProvider provider, STForm form, int helpId) {
			provider.HelpNamespace = PropertiesController.HelpFilePath;
			form.SetHelpId(helpId);
			provider.SetHelpNavigator(form, HelpNavigator.TopicId);
			provider.SetHelpKeyword(form, helpId.ToString(CultureInfo.InvariantCulture));
			provider.SetShowHelp(form, true);
		}
 	}
}
