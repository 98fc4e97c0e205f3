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
				// Help.ShowHelp needs a parent control; a throwaway form fills that role and is
				// disposed once the viewer has been launched.
				using (Form form = new Form()) {
					//Launch the pre-installed help files
					Help.ShowHelp(form, PropertiesController.HelpFilePath, HelpNavigator.TopicId, helpId.ToString(CultureInfo.InvariantCulture)); 
				}
			}
		}
	}
}
