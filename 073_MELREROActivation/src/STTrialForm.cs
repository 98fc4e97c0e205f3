/*
 * A trial-activation dialog that lets the user choose an online or offline method and then shows
 * the resulting trial details. Shared activation work lives in STActivationFormBase; this form
 * supplies its close, proxy and status controls, its current items and the trial activation call.
 * The online path runs ActivateAsync, then rebinds the view from the registry. The offline path
 * creates a request or loads a license file. Both paths end in UpdateControlsPostActivation, which
 * locks the method choice once a trial key is present.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using MELRERO.Activation.Properties;
using MELRERO.Protect;
using MELRERO.Protect.Forms;
using MELRERO.UI.UserControls;

namespace MELRERO.Activation;

internal sealed partial class STTrialForm : STActivationFormBase
{
	internal STTrialForm()
	{
		InitializeComponent();
	}

	protected override Task OnShownAsync()
	{
		ClearStatus();
		ToggleUIWhileLoading(true);
		BringToFront();
		return Task.CompletedTask;
	}

	protected override void SetResources()
	{
		lblSupportIntro.Text = ActivationPresenter.GetHtmlFormattedActivationAssistanceString();
		// Giving both radio editors the same group index makes them mutually exclusive, so
		// checking one clears the other.
		rbOnline.Properties.RadioGroupIndex = 1;
		rbOffline.Properties.RadioGroupIndex = 1;
		btnHelp.SetImage(SvgImages.Help);
		SetHelpId(107);
	}

	protected override STSimpleButton CloseButton => btnClose;
	protected override STSimpleButton ProxyButton => btnProxy;
	protected override STLabel StatusLabel => lblStatus;

	protected override Task<STActivationResultWithMessage> ActivateStAsync() => ActivationController.ActivateTrialAsync();

	protected override STActivationItem[] CurrentItems => uxActivationView.Items.ToArray();

	protected override void RefreshActivationItems(STActivationItem[] activationItems)
	{
		uxActivationView.Bind(activationItems);
	}

	/// <summary>
	/// Both radio buttons raise this, including the one being unchecked. Because the branch reads
	/// only rbOnline.Checked, either call leaves the same state: online enables the activate row,
	/// and offline enables the request-file buttons.
	/// </summary>
	private void ActivationMethodChanged(object sender, EventArgs e)
	{
		if (rbOnline.Checked)
		{
			lcLblActivateInstructions.Enabled = btnActivate.Enabled = true;
			lcBtnCreateRequest.Enabled = lcBtnSelectRequestFile.Enabled = false;
		}
		else
		{
			lcLblActivateInstructions.Enabled = btnActivate.Enabled = false;
			lcBtnCreateRequest.Enabled = lcBtnSelectRequestFile.Enabled = true;
		}
	}

	private async void BtnActivateClick(object sender, EventArgs e)
	{
		ClearStatus();
		await ActivateAsync(CancellationToken.None).ConfigureAwait(true);
		// Rebinding from the registry after activation makes the view show the stored items rather
		// than the ones bound before.
		uxActivationView.Bind(ReadActivationItemsFromRegistry());
		UpdateControlsPostActivation();
	}

	private void BtnChangeActivationTypeClick(object sender, EventArgs e)
	{
		SetChangeActivationType();
	}

	private void BtnCloseClick(object sender, EventArgs e)
	{
		Close();
	}

	private void BtnCreateRequestClick(object sender, EventArgs e)
	{
		CreateOfflineActivationRequest(true);
	}

	private void BtnHelpClick(object sender, EventArgs e)
	{
		HelpProviderPresenter.ShowHelp(107);
	}

	private async void BtnProxyClick(object sender, EventArgs e)
	{
		await ActivationPresenter.EditProxySettingsAsync(this, CancellationToken.None).ConfigureAwait(true);
	}

	private async void BtnSelectRequestFile(object sender, EventArgs e)
	{
		await LoadOfflineLicenseAsync(CancellationToken.None).ConfigureAwait(true);
		UpdateControlsPostActivation();
	}

	private void LblSupportIntroHyperlinkClick(object sender, HyperlinkClickEventArgs e)
	{
		Process.Start(e.Link);
	}

	private void UpdateControlsPostActivation()
	{
		STActivationItem activationItem = uxActivationView.Items.FirstOrDefault();
		// When there is no item or no key info, the method logs and returns, so the
		// activation-method group stays enabled for another attempt.
		if (activationItem?.ActivationKeyInfo == null)
		{
			Trace.Out().Error("Trial activation key information not found!");
			return;
		}

		grpActivation.Enabled = false;
		// The first item's seat count and expiration date fill the trial format string.
		lblActivateInstructions.Text = string.Format(CultureInfo.CurrentCulture, Resources.TrialInformation_2, activationItem.ActivationKeyInfo.SeatCount, activationItem.ExpirationDate);
	}

	protected override void Dispose(bool disposing)
	{
		// SetCanceled is called before the components container is disposed.
		SetCanceled();
		if (components != null)
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}
}
