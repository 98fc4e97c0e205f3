/*
 * Fills a language combo box with the cultures the program supports and selects the culture stored
 * in the user's registry settings. If that culture is not in the list, US English (LCID 1033) is
 * selected instead. If no supported culture has LCID 1033, First throws.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
	internal static class FormConfigurationExtensions
	{
		private const int EnglishUSLcid = 1033;

		internal static void FillInstalledCultures(this STComboBox comboBox)
		{
			// BeginUpdate and EndUpdate bracket the fill and selection, so the list is rebuilt as
			// one update and not item by item.
			comboBox.BeginUpdate();

			var availableCultures = ViewExtensions.FindSupportedProtectCultures();

			comboBox.Fill(availableCultures);

			var currentCultureItem = comboBox.Items.OfType<CultureInfoItem>()
				                         .FirstOrDefault(language => UserRegistryConfigurationSettings.CurrentCulture.Equals(language.Culture));

			comboBox.SelectedItem = currentCultureItem ?? availableCultures.First(c => c.Culture.LCID == EnglishUSLcid);

			comboBox.EndUpdate();
		}
	}
}
