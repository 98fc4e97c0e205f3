/*
 * Builds help addresses of the form base/culture/path and opens them in the browser, choosing
 * between web help and a local CHM help file. Web help is used when the help source is set to web
 * or the user culture is not en-US.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Core;

namespace MELRERO.UI.Controllers.Configuration
{
	public static class WebHelpController
	{
		public static bool UseWebHelp
		{
			get
			{
				// Example: with a de-DE user culture, web help is chosen even when the help source
				// is local.
				return PropertiesController.HelpSource == HelpSource.Web ||
				       !UserRegistryConfigurationSettings.CurrentCulture.Equals(CultureInfo.GetCultureInfo("en-US"));
			}
		}

		public static bool UseWebHelpOrChmFileNotPresent
		{
			// Also falls back to the web when the configured CHM file does not exist on disk.
			get { return UseWebHelp || !File.Exists(PropertiesController.HelpFilePath); }
		}

		public static Uri GetHelpChmUri(CultureInfo cultureInfo)
		{
			Uri helpUri = ProtectCatalog.BaseHelpUri;
			// Returns null without a catalog base address; the culture formats as its name, such
			// as "en-US", and defaults to the thread's current culture.
			return helpUri == null
				? null
				: new Uri(string.Format(CultureInfo.InvariantCulture, "{0}/{1}/{2}", helpUri,
					(cultureInfo ?? Thread.CurrentThread.CurrentCulture), Branding.Branded.HelpFileName));
		}

		public static Uri GetWebHelpUri(CultureInfo culture, int index)
		{
			return GetWebHelpUri(culture, index.ToString(CultureInfo.InvariantCulture));
		}

		public static Uri GetWebHelpUri(CultureInfo cultureInfo, string relativePath)
		{
			Argument.NotNull(cultureInfo, "cultureInfo");
			Argument.NotNullOrEmpty(relativePath, "relativePath");

			// The catalog base is used only when its manifest file exists; otherwise the
			// environment's base is used.
			Uri helpUri = File.Exists(ProtectCatalog.ManifestPath) ? ProtectCatalog.BaseHelpUri : STEnvironment.BaseHelpUri;

			// Example: base B, culture fr-FR and index 42 give B/fr-FR/42.
			return new Uri(string.Format(CultureInfo.InvariantCulture, "{0}/{1}/{2}", helpUri,
				(cultureInfo ?? Thread.CurrentThread.CurrentCulture), relativePath));
		}

		public static void OpenRelativeUrl(string relativePath)
		{
			ProcessUtilities.OpenUrl(GetWebHelpUri(UserRegistryConfigurationSettings.CurrentCulture, relativePath));
		}

		public static void ShowHelp(int index, CultureInfo culture)
		{
			Argument.NotNull(culture, "culture");

			ProcessUtilities.OpenUrl(GetWebHelpUri(culture, index));
		}
	}
}
