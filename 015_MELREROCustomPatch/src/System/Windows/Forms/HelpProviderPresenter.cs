using System.Globalization;
using System.Windows.Forms;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.UI.Controllers.Configuration;

namespace MELRERO.CustomPatch {
	internal static class HelpProviderPresenter {
		internal static void ShowHelp(int helpId) {
			// Uses web help when configured or when the installed help file is absent.
			if (WebHelpController.UseWebHelpOrChmFileNotPresent) {
				//Launch the online help for supported languages
				WebHelpController.ShowHelp(helpId, UserRegistryConfigurationSettings.CurrentCulture);
			} else {
				// The viewer is shown without a parent control, so it is not tied to the throwaway
				// form, which is disposed once the viewer has been launched.
				using (Form form = new Form()) {
					//Launch the pre-installed help files
					Help.ShowHelp(null, PropertiesController.HelpFilePath, HelpNavigator.TopicId, helpId.ToString(CultureInfo.InvariantCulture)); 
				}
			}
		}
	}
}
