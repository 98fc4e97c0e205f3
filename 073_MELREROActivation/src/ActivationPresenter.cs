/*
 * Groups small activation UI helpers: confirmation and proxy dialogs, modal launchers for three
 * activation forms, CSV export of the key grid, an XML file picker and status label styling. The
 * methods keep no state and act on the owner window or control passed in. Each form launcher shows
 * its form modally and reads ChangeLicenseMethod before the form is disposed.
 */
using System;
using System.Globalization;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using MELRERO.Branding;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;
using Trace = MELRERO.Core.Tracing.Logger;

namespace MELRERO.Activation
{
	internal static class ActivationPresenter
	{
		internal static bool ContinueChangeActivationPrompt(IWin32Window owner)
		{
			// Environment.NewLine fills the warning's {0}; only a Yes answer returns true, so
			// closing the box counts as no.
			var reason = string.Format(CultureInfo.CurrentCulture, Properties.Resources.ChangeActivationTypeWarning_1, Environment.NewLine);
			return STMessageBox.ShowContinueQuestion(owner, reason, Properties.Resources.ChangeActivationTypeTitle) == DialogResult.Yes;
		}

		internal async static Task<bool> EditProxySettingsAsync(IWin32Window owner, CancellationToken cancellationToken)
		{
			// The wait cursor covers both controller creation and the open dialog, since this
			// using block encloses both.
			using (new WaitCursor())
			{
				// Resuming on the captured context returns to the UI thread, which ShowDialog
				// needs.
				EnvironmentSettingsController controller = await EnvironmentSettingsController.CreateAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: true);
				using (ProxyConfiguration proxyConfiguration = new ProxyConfiguration())
				{
					proxyConfiguration.ShowDialog(owner, controller);

					return proxyConfiguration.DialogResult == DialogResult.OK;
				}
			}
		}

		internal static void ExportKeys(IWin32Window owner, STLicenseActivationGrid grid)
		{
			STGridView.ExportCsv(owner, grid.MainGridView, GridExportType.Visible, Properties.Resources.ExportKeyInformation);
		}

		internal static string GetHtmlFormattedActivationAssistanceString()
		{
			// For example, message "Need help?" and URL u give "Need help? <href=u>u</href><br>",
			// so the URL is both the link target and its text.
			return string.Format(CultureInfo.InvariantCulture, "{0} <href={1}>{1}</href><br>", string.Format(CultureInfo.CurrentCulture, Properties.Resources.ActivationAssistance_1, Branded.ProductBrand), Branded.TechSupportUrl);
		}

		internal static bool LaunchLeaForm(IWin32Window owner)
		{
			using (LeaActivationForm activationForm = new LeaActivationForm())
			{
				activationForm.ShowDialog(owner);

				// Read after ShowDialog returns but before Dispose runs at the end of the using
				// block.
				return activationForm.ChangeLicenseMethod;
			}
		}

		internal static bool LaunchSTForm(IWin32Window owner)
		{
			using (STActivationForm stActivationForm = new STActivationForm())
			{
				stActivationForm.ShowDialog(owner);

				return stActivationForm.ChangeLicenseMethod;
			}
		}

		internal static bool LaunchTrialForm(IWin32Window owner)
		{
			using (STTrialForm stTrialForm = new STTrialForm())
			{
				stTrialForm.ShowDialog(owner);

				return stTrialForm.ChangeLicenseMethod;
			}
		}

		internal static string PromptUserForXmlFile(string initialFileName)
		{
			string filter = FileDialogExtensions.GetFilterItem(string.Empty, "*.xml");
			string title = Properties.Resources.OpenLicenseInfo;

			// Starts in the desktop folder and filters on *.xml with an empty description.
			return FileDialogExtensions.OpenFile(true, filter, 0, title, Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), initialFileName);
		}

		internal static void SetStatus(STLabel control, string text, SvgImage defaultImage, Operation operation)
		{
			// Null or empty text shows as a single space, while the tooltip keeps the text as
			// given.
			control.Text = string.IsNullOrEmpty(text) ? " " : text;
			control.ToolTip = text;

			switch (operation)
			{
				case Operation.Error:
					control.ApplyErrorStyle();
					break;

				case Operation.Success:
					control.ApplyAffirmationStyle();
					break;

				case Operation.Warning:
					control.ApplyWarningStyle();
					break;

				default:
					control.ApplyDefaultStyle(defaultImage);
					break;
			}

			// Set after the style call, so the 32 by 32 size and full colorization hold whichever
			// style ran.
			control.ImageOptions.SvgImageColorizationMode = SvgImageColorizationMode.Full;
			control.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
			control.SetFontSizeToAlignWithImage32();
		}
	}
}
