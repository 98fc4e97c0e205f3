/*
 * Controller for the wizard step where the user picks a running process. CreatePage builds the
 * page once and subscribes to its events. Page load and the refresh button both rebuild the
 * process list, and focusing a row marks the step valid; subscribing to PageValidEvent first marks
 * it invalid. Reading NextPageIndex raises NextPageRequested with the selected process id and
 * always leads to the review-files step. DestroyPage disposes the page, so a later CreatePage
 * starts fresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using AM.WizardFramework.Controllers;
using AM.Language;

namespace AM.Dialogs.Wizards
{
    /// <summary>
    /// Carries the process id of the selected row when NextPageRequested is raised.
    /// </summary>
    internal class ProcessEventArgs : EventArgs
    {
        #region Constructor, Destructor

        public ProcessEventArgs(int id)
        {
            pid = id;
        }

        #endregion

        #region Properties

        public int Pid
        {
            get
            {
                return pid;
            }
        }

        #endregion

        #region Member Variables

        private readonly int pid;

        #endregion

    }

    internal class SignatureGroupWizardExamineProcessPageController : WizardPage
    {
        #region Events

        public override event EventHandler<AM.WizardFramework.Controllers.PageValidEventArgs> PageValidEvent
        {
            add
            {
                pageValidEventHandler += value;
                // A new subscriber is told at once that the step is invalid, so moving on stays
                // blocked until a grid row is focused.
                PageInvalid();
            }
            remove
            {
                pageValidEventHandler -= value;
            }
        }

        public override event EventHandler<EventArgs> PageBusyEvent
        {
            add
            {
                pageBusyEventHandler += value;
            }
            remove
            {
                pageBusyEventHandler -= value;
            }
        }

        public event NextPageRequestedHandler NextPageRequested;

        #endregion

        #region Properties

        /// <summary>
        /// Reading this has a side effect: NextPage raises NextPageRequested each time the property
        /// is read.
        /// </summary>
        public override System.Type NextPageIndex
        {
            get
            {
                return NextPage();
            }
        }

        public override System.Windows.Forms.UserControl Page
        {
            get
            {
                return page;
            }
        }

        public override string PageSubTitle
        {
            get
            {
                return language.GetString( "SignatureWizardExamineProcessSubTitle" );
            }
        }

        public override string PageTitle
        {
            get
            {
                return language.GetString( "SignatureWizardExamineProcessTitle" );
            }
        }

        #endregion

        #region WizardPage Members

        public override System.Windows.Forms.UserControl CreatePage()
        {
            if ( page == null )
            {
                page = new SignatureGroupWizardExamineProcessPage();
                page.FocusedRowChanged += new FocusedRowChangedHandler( page_FocusedRowChanged );
                page.PageLoaded += new EventHandler( page_Loaded );
                page.RefreshButtonClicked += new EventHandler( page_RefreshButtonClicked );
            }
            return page;
        }

        public override void DestroyPage()
        {
            if ( page != null )
            {
                page.Dispose();
                page = null;
            }
        }

        #endregion

        /// <summary>
        /// Builds one RunningProcess per running process and replaces the grid's data source with
        /// the new list. It is called on page load and on each refresh.
        /// </summary>
        private void LoadDataSource()
        {
            List<RunningProcess> gridData = new List<RunningProcess>();

            Process[] processes = Process.GetProcesses();
            using ( WindowsSecurityInterop security = new WindowsSecurityInterop() )
            {
                List<string> privileges = new List<string>();
                privileges.Add( "SeDebugPrivilege" );
                // SeDebugPrivilege is requested before the loop because the loop opens other
                // processes' modules and handles.
                security.ElevatePrivileges( true, privileges );

                foreach ( Process proc in processes )
                {
                    RunningProcess process = new RunningProcess();
                    // Fields are filled in order, so when a read throws, the fields set before it
                    // keep their values and the rest stay as RunningProcess leaves them.
                    try
                    {
                        process.ProcessId = proc.Id;
                        process.FileName = proc.MainModule.ModuleName;
                        process.FullPath = proc.MainModule.FileName;
                        process.User = WindowsSecurityInterop.GetProcessOwner( proc.Handle );
                        process.Description = proc.MainModule.FileVersionInfo.FileDescription;
                    }
                    catch ( ArgumentException )
                    {
                        // On an ArgumentException, a full path carrying the \??\ prefix is
                        // stripped of it, and the description is read again from the version info
                        // of the cleaned path.
                        string fullPath = process.FullPath;
                        if ( fullPath.Contains( "\\??\\" ) )
                        {
                            fullPath = fullPath.Replace( "\\??\\", "" );
                            process.FullPath = fullPath;
                            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo( fullPath );
                            process.Description = fvi.FileDescription;
                        }
                    }
                    catch (Exception)
                    {

                    }

                    // Rows with process id 0 or 4, or with an empty file name, are left out of the
                    // grid.
                    if ( process.ProcessId != 0 && 
                         process.ProcessId != 4 &&
                         process.FileName.Length > 0 )
                    {
                        gridData.Add( process );
                    }
                }
            }

            // Assigning a new list replaces the previous one entirely, so a refresh never merges
            // old and new rows.
            page.GridDataSource = gridData;
        }

        private System.Type NextPage()
        {
            if ( NextPageRequested != null )
            {
                // The cast yields null if no list of RunningProcess is bound yet, and then no
                // event is raised.
                List<RunningProcess> processes = page.GridDataSource as List<RunningProcess>;
                if ( processes != null )
                {
                    // SelectedRow is a data-source index, so it picks the same entry in this list
                    // that the user focused in the grid.
                    NextPageRequested( this, new ProcessEventArgs( processes[page.SelectedRow].ProcessId ) );
                }
            }
            return typeof( SignatureGroupWizardReviewFilesPageController );
        }

        /// <summary>
        /// Any focus change marks the step valid, without checking which row is focused.
        /// </summary>
        private void page_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            PageValid();
        }

        private void page_Loaded(object sender, EventArgs e)
        {
            LoadDataSource();
        }

        private void page_RefreshButtonClicked(object sender, EventArgs e)
        {
            LoadDataSource();
        }

        private void PageInvalid()
        {
            if ( pageValidEventHandler != null )
            {
                pageValidEventHandler( this, new WizardFramework.Controllers.PageValidEventArgs( false ) );
            }
        }

        private void PageValid()
        {
            if ( pageValidEventHandler != null )
            {
                pageValidEventHandler( this, new WizardFramework.Controllers.PageValidEventArgs( true ) );
            }
        }

        #region Member Variables

        private readonly LanguageSupport language = new LanguageSupport();
        private SignatureGroupWizardExamineProcessPage page;
        private EventHandler<EventArgs> pageBusyEventHandler;
        private EventHandler<WizardFramework.Controllers.PageValidEventArgs> pageValidEventHandler;

        #endregion

    }
}
