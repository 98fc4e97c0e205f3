/*
 * Shows how many event history entries exist since a start date, with the count coloured by size.
 * Loading begins only when a ReloadMainPanelStatisticsMessage arrives after OnLoadAsync
 * subscribes. Until a load finishes, the panel stays hidden. Each reload holds a one-permit
 * semaphore, so loads never overlap.
 */
using Configuration = MELRERO.UI.Controllers.Configuration;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.LookAndFeel;
using MELRERO.Core.Messaging;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Logging;
using MELRERO.UI.UserControls;
using MELRERO.BusinessObjects;
using MELRERO.Telemetry.Protect;
using UserLookAndFeel = DevExpress.LookAndFeel.UserLookAndFeel;

namespace MELRERO.Protect.Forms.Main
{
	public sealed partial class MainPanelRecentEventsSmall : STUserControl, IListener<ReloadMainPanelStatisticsMessage>
	{
		/// <summary>
		/// Shared by all reloads; Dispose disposes and nulls it.
		/// </summary>
		private SemaphoreSlim _oneRefreshGuard = new SemaphoreSlim(initialCount: 1, maxCount: 1);

		public MainPanelRecentEventsSmall()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Set by each load; the button passes the same date on, so the history view starts where
		/// the count did.
		/// </summary>
		internal DateTime StartTime { get; private set; }

		protected override Task OnLoadAsync()
		{
			StartLoadingIndicator();

			StateEventAggregator.Subscribe<ReloadMainPanelStatisticsMessage>(this);

			UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged += ActiveLookAndFeelStyleChanged;

			return Task.CompletedTask;
		}

		protected override void SetResources()
		{
			lcBtnEventHistory.AppearanceItemCaption.FontSizeDelta = 20;
			lcBtnEventHistory.AppearanceItemCaption.Options.UseFont = true;

			btnEventHistory.ApplyFlatButtonStyle();

			helpProvider.ConfigureSource();
			helpProvider.Bind(this, 99);

			btnEventHistory.Click += BtnEventHistoryClick;
		}

		public void StopListening()
		{
			StateEventAggregator.Unsubscribe<ReloadMainPanelStatisticsMessage>(this);
		}

		/// <summary>
		/// Because this is async void, a non-recoverable exception rethrown by ReloadAsync reaches
		/// the synchronization context, not the publisher.
		/// </summary>
		public async void Receive(ReloadMainPanelStatisticsMessage receivedEvent)
		{
			await ReloadAsync().ConfigureAwait(true);
		}

		private void ActiveLookAndFeelStyleChanged(object sender, EventArgs e)
		{
			btnEventHistory.ApplyFlatButtonStyle();
		}

		private void BtnEventHistoryClick(object sender, EventArgs e)
		{
			StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.General, "mainPanel.click.view.recentErrors"));
			StateEventAggregator.Publish(new NavigateToEventHistoryMessage(StartTime));
		}

		private async Task LoadStatisticsAsync()
		{
			StartTime = DateTime.Today.AddDays(-1 * Configuration.Protect.DaysInRecentErrors);

			// After ConfigureAwait(false) the rest may run off the UI thread, which is why the
			// control updates go through Post.
			IReadOnlyList<EventHistoryLogItem> items = await MainPanelPresenter.FindEventsAsync(StartTime, CancellationToken.None).ConfigureAwait(continueOnCapturedContext: false);

			Post(() =>
			{
				lblPossible.Text = string.Format(CultureInfo.CurrentCulture, FormResources.PossibleIssuesSince_1, StartTime.ToLocalTime().ToString("d", DateTimeFormatInfo.CurrentInfo));
				lcBtnEventHistory.Text = string.Format(CultureInfo.CurrentCulture, "{0}", items.Count);

				// Colour bands: zero is success, 1 to 100 is warning, and above 100 is danger. For
				// example, 100 items shows warning and 101 shows danger.
				if (items.Count == 0)
				{
					lcBtnEventHistory.AppearanceItemCaption.ForeColor = DXSkinColors.FillColors.Success;
				}
				else if (items.Count > 100)
				{
					lcBtnEventHistory.AppearanceItemCaption.ForeColor = DXSkinColors.FillColors.Danger;
				}
				else
				{
					lcBtnEventHistory.AppearanceItemCaption.ForeColor = DXSkinColors.FillColors.Warning;
				}

				// Shows the panel again, ending the hidden state set before the load; if the query
				// throws, this is not reached.
				StopLoadingIndicator();
			});
		}

		private async Task ReloadAsync()
		{
			// Waits at most two seconds for a running reload; if the permit is still held, this
			// request is dropped rather than queued.
			if (await _oneRefreshGuard.WaitAsync(TimeSpan.FromSeconds(2)).ConfigureAwait(true))
			{
				try
				{
					StartLoadingIndicator();
					await LoadStatisticsAsync().ConfigureAwait(true);
				}
				catch (Exception e)
				{
					// Recoverable failures are logged and published as an error message; others
					// propagate to Receive.
					CheckedExceptionResult result = RecoverableExceptionChecker.Check(e);
					if (!result.Recoverable)
					{
						throw;
					}
					Trace.Out().Warning(e.Message);
					RecoverableExceptionChecker.PublishError(result, StateEventAggregator.Default);
				}
				finally
				{
					// Null-conditional because Dispose may have nulled the semaphore while the
					// load was awaited.
					_oneRefreshGuard?.Release();
				}
			}
			else
			{
				Trace.Out().Information("reload still in progress");
			}
		}

		/// <summary>
		/// Hiding the whole panel serves as the loading state.
		/// </summary>
		private void StartLoadingIndicator()
		{
			pnlRecentEvents.Hide();
		}

		private void StopLoadingIndicator()
		{
			pnlRecentEvents.Show();
		}
	}
}
