/*
 * Shows a wait dialog while a BackgroundWorker runs, then reports how the work ended. Callers
 * attach work through DoWork or the BackgroundWorker property, which share one lazily created
 * worker, set the text and cancel options, and then call ShowDialog. ShowDialog builds a fresh
 * WaitingView, starts the worker and waits in the view's ShowDialog. The worker's completion
 * handler records the result, cancellation or error and closes the view, after which DestroyView
 * unhooks the handlers and disposes the view. The cancel button only disables itself and forwards
 * to the OnCancelPress handlers, so the run counts as cancelled only if the worker's completion
 * reports Cancelled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace UIFramework.Dialogs
{
    public sealed class WaitDialogController : IDisposable
    {
        private FormStartPosition formStartPosition = FormStartPosition.CenterParent;
        /// <summary>
        /// Holds e.Result from a run that finished without cancellation or error; it is not cleared
        /// when a new dialog is shown, so it can keep an earlier run's value.
        /// </summary>
        private object m_backgroundResult;
        private BackgroundWorker m_bgWorker;
        private string m_Description = string.Empty;
        private string m_DisplayTitle = string.Empty;
        /// <summary>
        /// When true, a worker error is rethrown from the completion handler after the view is
        /// closed; when false it is only stored in WorkerException.
        /// </summary>
        private bool m_bPropagateWorkerException = true;
        /// <summary>
        /// Outcome returned by ShowDialog. It is reset to OK on each call and changed only to
        /// Cancel, so an error that is not propagated still yields OK.
        /// </summary>
        private DialogResult m_result = DialogResult.OK;
        private bool m_ShowCancel = true;
        private string m_WindowTitle = string.Empty;
        private System.EventHandler m_CancelHandler;
        private System.Exception m_eWorkerException;
        private WaitingView m_View;

        public event DoWorkEventHandler DoWork
        {
            // The worker is created on first use and is the same instance the BackgroundWorker
            // property returns, so handlers added either way run on one worker.
            add
            {
                if (m_bgWorker == null)
                {
                    m_bgWorker = new BackgroundWorker();
                }
                m_bgWorker.DoWork += value;
            }
            remove => m_bgWorker.DoWork -= value;
        }

        /// <summary>
        /// Handlers run on the cancel button's click with this controller as sender; ShowDialog
        /// refuses to show the button when none is attached.
        /// </summary>
        public event EventHandler OnCancelPress
        {
            add
            {
                m_CancelHandler += value;
            }
            remove
            {
                m_CancelHandler -= value;
            }
        }

        /// <summary>
        /// Disposes the worker if one was created, and any view that DestroyView has not yet
        /// released.
        /// </summary>
        public void Dispose()
        {
            if (m_bgWorker != null)
            {
                m_bgWorker.Dispose();
            }
            DestroyView();
        }

        public BackgroundWorker BackgroundWorker
        {
            get
            {
                if (m_bgWorker == null)
                {
                    m_bgWorker = new BackgroundWorker();
                }
                return m_bgWorker;
            }
        }

        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }

        public string DisplayTitle
        {
            get
            {
                return m_DisplayTitle;
            }
            set
            {
                m_DisplayTitle = value;
            }
        }

        public bool PropagateWorkerException
        {
            get
            {
                return m_bPropagateWorkerException;
            }
            set
            {
                m_bPropagateWorkerException = value;
            }
        }

        public object Result
        {
            get
            {
                return m_backgroundResult;
            }
        }

        public bool ShowCancel
        {
            get
            {
                return m_ShowCancel;
            }
            set
            {
                m_ShowCancel = value;
            }
        }

        public FormStartPosition StartPosition
        {
            get
            {
                return formStartPosition;
            }
            set
            {
                formStartPosition = value;
            }
        }

        public string WindowTitle
        {
            get
            {
                return m_WindowTitle;
            }
            set
            {
                m_WindowTitle = value;
            }
        }

        /// <summary>
        /// Set only by the completion handler when the worker fails, and kept across later runs
        /// like Result.
        /// </summary>
        public System.Exception WorkerException
        {
            get
            {
                return m_eWorkerException;
            }
            private set
            {
                m_eWorkerException = value;
            }
        }

        /// <summary>
        /// Closing the view lets ShowDialog return; does nothing when no dialog is showing.
        /// </summary>
        public void Close()
        {
            if (m_View != null)
            {
                m_View.Close();
            }
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            return ShowDialog(owner, null);
        }

        public DialogResult ShowDialog(IWin32Window owner, object workerArg)
        {
            // A new view is built for every call and disposed by DestroyView once the dialog
            // returns.
            m_View = new WaitingView();
            m_result = DialogResult.OK;
            m_View.Text = this.WindowTitle;
            m_View.TitleLabel.Text = this.DisplayTitle;
            m_View.DescriptionLabel.Text = Description;
            m_View.WindowStartPosition = formStartPosition;
            m_View.Cancel.Enabled = true;
            // Showing the cancel button requires at least one OnCancelPress handler; with
            // ShowCancel false the button is hidden whether or not handlers exist.
            if (ShowCancel && m_CancelHandler == null)
            {
                throw new System.InvalidOperationException("You cannot show the cancel button without adding a handler.");
            }
            if (ShowCancel && m_CancelHandler != null)
            {
                m_View.Cancel.Click += new System.EventHandler(Cancel_Click);
            }
            else
            {
                m_View.Cancel.Visible = false; // remove the button
            }
            // Without a worker nothing here closes the view, so the dialog ends only through Close
            // or the view itself.
            if (m_bgWorker != null)
            {
                // Hooked on every call and unhooked in DestroyView, so repeated ShowDialog calls
                // on one controller do not stack completion handlers.
                m_bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_bgWorker_RunWorkerCompleted);
                // A null workerArg starts the worker without an argument, so DoWork sees
                // e.Argument as null in both cases.
                if (workerArg == null)
                {
                    m_bgWorker.RunWorkerAsync();
                }
                else
                {
                    m_bgWorker.RunWorkerAsync(workerArg);
                }
            }
            if (ShowCancel)
            {
                m_View.Cursor = Cursors.Default;
            }
            else
            {
                m_View.Cursor = Cursors.WaitCursor; // show hour glass on view
            }
            // RunWorkerAsync was called on this thread, so BackgroundWorker posts completion back
            // to it, and the completion handler runs while this call waits and ends it through
            // Close.
            m_View.ShowDialog(owner);
            DestroyView();
            return m_result;
        }

        /// <summary>
        /// The button is disabled first so that repeated clicks do not call the handlers again; the
        /// controller does not stop the worker itself.
        /// </summary>
        private void Cancel_Click(object sender, System.EventArgs e)
        {
            if (m_CancelHandler != null)
            {
                m_View.Cancel.Enabled = false;
                m_CancelHandler.Invoke(this, e);
            }

        }

        private void DestroyView()
        {
            if (m_View != null)
            {
                // Removing a new delegate instance works because delegates for the same method and
                // target compare equal.
                m_View.Cancel.Click -= new System.EventHandler(Cancel_Click);
                if (m_bgWorker != null)
                {
                    m_bgWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(m_bgWorker_RunWorkerCompleted);
                }
                m_View.Dispose();
                m_View = null;
            }
        }

        /// <summary>
        /// Outcome mapping: cancelled gives DialogResult.Cancel; an error with
        /// PropagateWorkerException false gives OK with WorkerException set and Result untouched;
        /// success gives OK and stores e.Result.
        /// </summary>
        private void m_bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                m_result = DialogResult.Cancel;
            }
            else if (e.Error != null)
            {
                this.WorkerException = e.Error;
                if (PropagateWorkerException)
                {
                    // Raised in the completion handler during the modal loop, so the dialog is
                    // closed before this call.
                    this.Close();
                    throw e.Error;
                }
            }
            else
            {
                m_backgroundResult = e.Result;
            }
            // Reached on the paths that do not rethrow.
            this.Close();
        }
    }
}
