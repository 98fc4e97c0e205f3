/*
 * Lays out six chart widgets in a table view and builds each widget's chart on demand. When the
 * view raises QueryControl, the document's Tag picks a ChartPresenter factory, a new
 * ChartUserControl is returned at once, and the presenter task is kept. Later refreshes, whether
 * requested through RefreshInternalAsync or caused by a look-and-feel change, rerun those
 * presenters one at a time inside an async lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Widget;
using MELRERO.Core;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main.Charts
{
    public sealed partial class ChartsPanel : EmbeddedUserControl
    {
        /// <summary>
        /// Holds one entry per widget created so far, in creation order. Tasks are stored so
        /// QueryControl need not wait for the first data load.
        /// </summary>
        private readonly List<Task<ChartPresenter>> _chartPresenters = new List<Task<ChartPresenter>>();
        private IContainer components = null;
        private AsyncLock _asyncLock = new AsyncLock(continueOnCapturedContext: true, ignoreCancellation: true);
        private HelpProvider helpProvider;
        private STDocumentManager dm;
        private STWidgetView wv;
        private ColumnDefinition columnDefinition1;
        private ColumnDefinition columnDefinition2;
        private ColumnDefinition columnDefinition3;
        private RowDefinition rowDefinition1;
        private RowDefinition rowDefinition2;
        private Document TopTenMissingPatches;
        private Document TopTenVulnerableMachines;
        private Document OSDistribution;
        private Document AgentVsAgentless;
        private Document MissingPatchesBySeverity;
        private Document MissingPatchesByAgeRange;

        public ChartsPanel()
        {
            InitializeComponent();
            TraceVerbose = true;
        }

        protected override void LoadLayout()
        {
            wv.LoadLayout(LayoutConfigurationStore.Charts);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The designer skips the subscription, so the global style event never holds a
            // design-time instance.
            if (!this.IsActuallyDesignMode())
            {
                // The event is static, so Dispose must remove this handler or the panel stays
                // reachable after it closes.
                UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged += ActiveLookAndFeelStyleChanged;
            }
        }

        protected override void SaveLayout()
        {
            wv.SaveLayout();
        }

        protected override void SetResources()
        {
            helpProvider.ConfigureSource();
            helpProvider.Bind(this, 100);
        }

        protected override Task RefreshInternalAsync()
        {
            return _asyncLock.RunAsync(async () =>
               {
                   // Awaiting each creation task first ensures its initial load has finished. A
                   // faulted creation task rethrows here, which ends the loop and skips the later
                   // presenters.
                   foreach (Task<ChartPresenter> chartPresenter in _chartPresenters)
                   {
                       await (await chartPresenter.ConfigureAwait(continueOnCapturedContext: false)).RefreshAsync().ConfigureAwait(continueOnCapturedContext: false);
                   }
               }, CancellationToken.None);
        }

        /// <summary>
        /// Chart colours are read from STUserLookAndFeel inside each Display, so redrawing picks up
        /// whatever those values now hold.
        /// </summary>
        private async void ActiveLookAndFeelStyleChanged(object sender, EventArgs e)
        {
            await RefreshInternalAsync().ConfigureAwait(continueOnCapturedContext: true);
        }

        private void CreateChart(Func<ChartUserControl, Task<ChartPresenter>> makePresenterAsync, QueryControlEventArgs e)
        {
            ChartUserControl chartControl = null;
            // If creating the control or calling the factory throws synchronously, the half-built
            // control is disposed and the exception is rethrown. e.Control is set only after the
            // task is recorded.
            try
            {
                chartControl = new ChartUserControl();
                _chartPresenters.Add(makePresenterAsync(chartControl));
                e.Control = chartControl;
            }
            catch (Exception)
            {
                chartControl?.Dispose();
                throw;
            }
        }

        private void WvQueryControl(object sender, QueryControlEventArgs e)
        {
            if (e.Document.Tag != null)
            {
                // Cases compare the designer's Tag strings with field names through nameof, so
                // renaming a Document field breaks the match unless its Tag is changed too.
                switch (e.Document.Tag.ToString())
                {
                    case nameof(TopTenMissingPatches):
                        CreateChart(ChartPresenter.CreateTop10MissingPatchesChartAsync, e);
                        break;

                    case nameof(TopTenVulnerableMachines):
                        CreateChart(ChartPresenter.CreateTop10VulnerableMachinesChartAsync, e);
                        break;

                    case nameof(OSDistribution):
                        CreateChart(ChartPresenter.CreateOSDistributionChartAsync, e);
                        break;

                    case nameof(AgentVsAgentless):
                        CreateChart(ChartPresenter.CreateAgentVsAgentlessChartAsync, e);
                        break;

                    case nameof(MissingPatchesByAgeRange):
                        CreateChart(ChartPresenter.CreateMissingPatchesByAgeRangeChartAsync, e);
                        break;

                    case nameof(MissingPatchesBySeverity):
                        CreateChart(ChartPresenter.CreateMissingPatchesBySeverityChartAsync, e);
                        break;
                }
            }

            // A null or unrecognised Tag leaves e.Control null, and that is reported as an error.
            if (e.Control == null)
            {
                throw new InvalidOperationException("Invalid WvQueryControl handler in ChartsPanel");
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -= ActiveLookAndFeelStyleChanged;
            // The lock is waited on before disposal and then set to null, so a second Dispose call
            // skips this block.
            if (_asyncLock != null)
            {
                _asyncLock.Wait();
                _asyncLock.Dispose();
                _asyncLock = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
        }
    }
}
