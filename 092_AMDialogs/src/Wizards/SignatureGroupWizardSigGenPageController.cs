/*
 * Drives the wizard page that computes a hash signature for each file the parent wizard holds in
 * ReviewFiles, appending the results to the parent's SignatureFiles on a BackgroundWorker. Loading
 * the page starts a run, and the stop button toggles between pausing and resuming. Pausing cancels
 * the worker, and resuming starts a new run that continues from the count of signatures already
 * made. If the cancelled run is still finishing, restartPending defers the restart until its
 * completion handler fires. Progress reports update the bar, the percentage and an estimated time
 * remaining. The wizard is told the page is busy or valid through the PageBusyEvent and
 * PageValidEvent events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using AM.Controls;
using AM.Dialogs.Helper_Classes;
using AM.Dialogs.Wizards;
using AM.Language;
using AM.WizardFramework.Controllers;
using DevExpress.XtraEditors;

namespace AM.Dialogs.Wizards
{
    /// <summary>
    /// The controller for the input page for the generation
    /// </summary>
    internal class SignatureGroupWizardSigGenPageController : WizardPage
    {
        #region Instance Variables

        private readonly LanguageSupport language = new LanguageSupport();
        private readonly Configuration m_config;
        private readonly SignatureGroupWizard parent;
        /// <summary>
        /// Set only when the page loads, so the time estimate after a resume also counts the time
        /// spent paused.
        /// </summary>
        private DateTime generationStartTime;
        /// <summary>
        /// Set when any file yields an empty hash; cleared only when a run starts with no
        /// signatures made yet.
        /// </summary>
        private bool invalidSig;
        private SignatureGroupWizardSigGenPage page;
        private EventHandler<EventArgs> pageBusyEventHandler;
        private EventHandler<PageValidEventArgs> pageValidEventHandler;
        /// <summary>
        /// Toggled by the stop button; true means the user has paused generation.
        /// </summary>
        private bool paused;
        /// <summary>
        /// Set when a run is requested while the worker is still busy; RunWorkerCompleted reads and
        /// clears it and, if it was set, starts the run then.
        /// </summary>
        private bool restartPending;
        private BackgroundWorker workerThread;

        #endregion Instance Variables

        #region Constructors

        public SignatureGroupWizardSigGenPageController(SignatureGroupWizard parent, Configuration config)
        {
            this.parent = parent;
            m_config = config;
        }

        #endregion Constructors

        #region Public Properties

        public override event EventHandler<EventArgs> PageBusyEvent
        {
            add => pageBusyEventHandler = (EventHandler<EventArgs>) Delegate.Combine(pageBusyEventHandler, value);
            remove => pageBusyEventHandler = (EventHandler<EventArgs>) Delegate.Remove(pageBusyEventHandler, value);
        }

        /// <summary>
        /// Subscribing also raises PageBusyEvent at once, so the wizard sees the page as busy as
        /// soon as it starts listening for validity.
        /// </summary>
        public override event EventHandler<PageValidEventArgs> PageValidEvent
        {
            add
            {
                pageValidEventHandler = (EventHandler<PageValidEventArgs>) Delegate.Combine(pageValidEventHandler,
                    value);
                PageBusy();
            }
            remove => pageValidEventHandler = (EventHandler<PageValidEventArgs>) Delegate.Remove(pageValidEventHandler,
                value);
        }

        /// <summary>
        /// Always leads to the completion page, whatever the outcome of generation.
        /// </summary>
        public override Type NextPageIndex => NextPage();

        public override UserControl Page => page;

        public override string PageSubTitle => language.GetString("SignatureWizardSigGenPageSubTitle");

        public override string PageTitle => language.GetString("SignatureWizardSigGenPageTitle");

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Clears any pending restart first, so the completion handler does not relaunch a run the
        /// user has cancelled.
        /// </summary>
        public override void CancelButtonClick()
        {
            restartPending = false;
            if( workerThread.IsBusy )
                workerThread.CancelAsync();
        }

        /// <summary>
        /// Builds the page and the worker only once, so their handlers are attached a single time
        /// however often the wizard calls this.
        /// </summary>
        public override UserControl CreatePage()
        {
            if( page == null )
            {
                page = new SignatureGroupWizardSigGenPage();

                page.PageLoading += page_Loading;
                page.StopButtonClick += page_StopButtonClick;

                if( workerThread == null )
                {
                    workerThread = new BackgroundWorker();
                    workerThread.WorkerReportsProgress = true;
                    workerThread.WorkerSupportsCancellation = true;

                    workerThread.DoWork += workerThread_DoWork;
                    workerThread.RunWorkerCompleted += workerThread_RunWorkerCompleted;
                    workerThread.ProgressChanged += workerThread_ProgressChanged;
                }
            }
            return page;
        }

        /// <summary>
        /// After the page is set to null, the completion handler of the cancelled run finds no page
        /// and does nothing.
        /// </summary>
        public override void DestroyPage()
        {
            if( page != null )
            {
                restartPending = false;
                workerThread.CancelAsync();

                page.Dispose();
                page = null;
            }
        }

        /// <summary>
        /// Runs on the worker thread and resumes from the number of signatures already made. For
        /// example, with 10 review files and 4 signatures, hashing starts at index 4.
        /// </summary>
        private void GenerateHashes(BackgroundWorker worker, DoWorkEventArgs e)
        {
            var numSigs = parent.ReviewFiles.Count;
            var index = parent.SignatureFiles.Count;

            if( index == 0 )
                invalidSig = false;

            // Cancellation is checked between files, so the file being hashed when a pause is
            // requested still finishes and is added.
            while( workerThread.CancellationPending == false && index < numSigs )
            {
                var rf = parent.ReviewFiles[index];

                // Create the new Signature File
                var sig = SignatureFile.ManufactureInstance();
                sig.Path = rf.FileName;
                // Uses the configured default signature algorithm; an empty result flags the run
                // as having an invalid signature but the entry is still added.
                sig.SHA1Hash = SignatureGeneratorHelpers.CalculateHash(sig.Path,
                    m_config.DefaultRules.SignatureAlgorithmDefault);

                if( sig.SHA1Hash.Length == 0 )
                    invalidSig = true;

                // Version and description come from the file's version resource.
                var signatureDetails = FileVersionInfo.GetVersionInfo(sig.Path);
                sig.Version = signatureDetails.FileVersion;
                sig.Description = signatureDetails.FileDescription;

                parent.SignatureFiles.Add(sig);

                index += 1;
                // Progress is measured over all review files, not just those in this run; for
                // example, 3 of 8 gives 37.5, which becomes 37.
                var percentageValue = (int) ((System.Convert.ToDouble(index) / numSigs) * 100);
                worker.ReportProgress(System.Convert.ToInt32(percentageValue));

                if( workerThread.CancellationPending )
                {
                    e.Cancel = true;
                    break;
                }
            }

            // Also marks the run cancelled when cancellation arrives after the last file, so the
            // completion handler treats it as a pause.
            if( workerThread.CancellationPending )
                e.Cancel = true;
        }

        #endregion Public Methods

        #region Private Methods

        private static Type NextPage()
        {
            return typeof (SignatureGroupWizardCompletePageController);
        }

        #endregion Private Methods

        #region Page methods

        /// <summary>
        /// Marks the page busy before starting, so the wizard does not offer to move on while
        /// hashes are being made.
        /// </summary>
        private void page_Loading(object sender, EventArgs e)
        {
            PageBusy();
            generationStartTime = DateTime.Now;
            StartRun();

            page.StopButtonEnabled = true;
            paused = false;
        }

        /// <summary>
        /// Starts a run, or, if a cancelled run has not completed yet, starts it when that run
        /// completes.
        /// </summary>
        private void StartRun()
        {
            // A busy worker means a cancelled run has not finished yet; calling RunWorkerAsync now
            // would throw, so the start is deferred instead.
            if( workerThread.IsBusy )
                restartPending = true;
            else
                workerThread.RunWorkerAsync();
        }

        /// <summary>
        /// Resuming restarts generation and relabels the button as Pause. Pausing cancels the run,
        /// relabels the button as Resume and marks the page valid so the wizard can continue with
        /// the signatures made so far.
        /// </summary>
        private void page_StopButtonClick(object sender, EventArgs e)
        {
            paused = !paused;

            if( paused == false )
            {
                StartRun();
                page.StopButtonText = language.GetString("SigGroupWizardPauseText");
                PageBusy();
            }
            else
            {
                restartPending = false;
                workerThread.CancelAsync();
                page.StopButtonText = language.GetString("SigGroupWizardResumeText");
                PageValid();
            }
        }

        #endregion Page methods

        #region PageBusy Events

        private void PageBusy()
        {
            pageBusyEventHandler?.Invoke(this, new EventArgs());
        }

        #endregion PageBusy Events

        #region PageValid Events

        private void PageValid()
        {
            pageValidEventHandler?.Invoke(this, new PageValidEventArgs(true));
        }

        #endregion PageValid Events

        #region WorkerThread

        /// <summary>
        /// Only calls GenerateHashes when the sender is a BackgroundWorker.
        /// </summary>
        private void workerThread_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;

            if( worker != null )
                GenerateHashes(worker, e);
        }

        /// <summary>
        /// Ignores reports after the page has been destroyed. Below 100 percent the page is marked
        /// busy again and the percentage shown; at 100 the final count is shown and the pause
        /// button disabled.
        /// </summary>
        private void workerThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if( page != null )
            {
                page.ProgressBarPosition = e.ProgressPercentage;

                var completed = false;

                if( page.ProgressBarPosition < 100 )
                {
                    PageBusy();

                    page.ProgressLabelText = page.ProgressBarPosition.ToString(NumberFormatInfo.CurrentInfo) +
                                             language.GetString("PercentCompleteText");
                }
                else
                {
                    page.ProgressLabelText = language.GetString("SignatureWizardGenerationComplete") +
                                             parent.SignatureFiles.Count.ToString(NumberFormatInfo.CurrentInfo);
                    page.TimeRemainingText = language.GetString("CompletedText");

                    page.DisablePauseButton();

                    completed = true;
                }

                // Projects the remaining time from the elapsed time; for example, 30 seconds at 25
                // percent gives 100 / 25 × 30 − 30 = 90 seconds left.
                if( completed == false && page.ProgressBarPosition > 0 )
                {
                    var d = DateTime.Now - generationStartTime;
                    var secondsSoFar = d.TotalSeconds;
                    var seconds =
                        TimeSpan.FromSeconds(
                            System.Convert.ToInt32(((100.0 / System.Convert.ToDouble(page.ProgressBarPosition))
                                                    * secondsSoFar) -
                                                   secondsSoFar));
                    page.TimeRemainingText = string.Format(CultureInfo.CurrentCulture,
                        language.GetString("EstimatedTimeRemainingText_Time"), seconds);
                }
            }
        }

        /// <summary>
        /// Does nothing if the page is gone or disposed. Otherwise a pending restart is taken and
        /// cleared first, and a new run starts only if this one ended without an error.
        /// </summary>
        private void workerThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if( page != null && !page.IsDisposed )
            {
                var restart = restartPending;
                restartPending = false;
                if( restart && e.Error == null )
                {
                    workerThread.RunWorkerAsync();
                    return;
                }

                // A cancelled run, meaning a pause, just clears the time text. An error is shown
                // to the user, and a normal finish forces the bar to 100, which covers runs with
                // no files to hash.
                if( e.Cancelled )
                    page.TimeRemainingText = string.Empty;
                else if( e.Error != null )
                {
                    page.TimeRemainingText = string.Empty;
                    XtraMessageBox.Show(e.Error.Message,
                        language.GetString("SigWizardInvalidSignatureCaption"), MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                else
                {
                    page.ProgressBarPosition = 100;
                    // Warns if any file produced an empty hash during any run since generation
                    // last started from zero.
                    if( invalidSig )
                        XtraMessageBox.Show(language.GetString("SigWizardInvalidSignatureMessage"),
                            language.GetString("SigWizardInvalidSignatureCaption"), MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                }

                // Every outcome that does not restart leaves the page valid, so the wizard can
                // move on.
                PageValid();
            }
        }

        #endregion WorkerThread
    }
}
