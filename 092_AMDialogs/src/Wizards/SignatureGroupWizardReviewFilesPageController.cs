/*
 * Controller for the wizard step that lists the files a chosen process has loaded. When the page
 * loads, it reads the modules of the process id held by the parent wizard, shows their paths and
 * stores the same list back on the parent as ReviewFiles. With no positive id, it shows the
 * parent's existing list instead. The next step depends on whether that list is empty, and the
 * step is marked valid on subscription and after a successful load.
 */
using System;
using AM.WizardFramework.Controllers;
using AM.Language;
using System.Collections.Generic;
using System.Diagnostics;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace AM.Dialogs.Wizards
{
    internal class SignatureGroupWizardReviewFilesPageController : WizardPage
    {
        #region Events

        public override event EventHandler<AM.WizardFramework.Controllers.PageValidEventArgs> PageValidEvent
        {
            add
            {
                pageValidEventHandler += value;
                // Unlike the process step, a new subscriber is told at once that this step is
                // valid.
                PageValid();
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

        #endregion

        #region Constructor, Destructor

        public SignatureGroupWizardReviewFilesPageController( SignatureGroupWizard parent )
        {
            this.parent = parent;
        }

        #endregion

        #region Properties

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
                return language.GetString( "SignatureWizardReviewFilesSubTitle" );
            }
        }

        public override string PageTitle
        {
            get
            {
                return language.GetString( "SignatureWizardReviewFilesTitle" );
            }
        }

        #endregion

        #region WizardPage Members

        public override System.Windows.Forms.UserControl CreatePage()
        {
            if ( page == null )
            {
                page = new SignatureGroupWizardReviewFilesPage();
                page.Loading += new System.EventHandler( page_Loading );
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
        /// An empty ReviewFiles list skips ahead to the completion step, and any files lead to
        /// SignatureGroupWizardSigGenPageController's step.
        /// </summary>
        private System.Type NextPage() 
        {
            if ( parent.ReviewFiles.Count == 0 )
            {
                return typeof( SignatureGroupWizardCompletePageController );
            }
            return typeof( SignatureGroupWizardSigGenPageController );
        }

        private void page_Loading( object sender, EventArgs e )
        {
            // A positive id means a process was chosen and its modules must be read; zero or below
            // falls back to whatever ReviewFiles the parent already holds.
            int selectedPid = parent.SelectedRunningProcess;
            if ( selectedPid > 0 )
            {
                List<ReviewFile> startDataSource = new List<ReviewFile>();
                try
                {
                    // GetProcessById throws if no process with that id is running, and that, like
                    // any error while reading modules, lands in the catch below.
                    using ( Process process = Process.GetProcessById( selectedPid ) )
                    {
                        ProcessModuleCollection modules = process.Modules;
                        startDataSource.Clear();
                        foreach ( ProcessModule module in modules )
                        {
                            if ( module.FileName.Length > 0 )
                            {
                                // trim off any DOS-path prefix;
                                string fullPath = module.FileName;
                                // Removing the prefix leaves a plain file path, for example
                                // \??\C:\x\a.dll becomes C:\x\a.dll.
                                if ( fullPath.Contains( "\\??\\" ) )
                                {
                                    fullPath = fullPath.Replace( "\\??\\", "" );
                                }
                                startDataSource.Add( new ReviewFile( fullPath ) );
                            }
                        }
                    }
                }
                catch ( Exception )
                {
                    // On failure the user is told, the step is marked invalid, and the method
                    // returns before the grid or the parent's ReviewFiles change, so both keep
                    // their previous contents.
                    XtraMessageBox.Show( Phrase.SigWizardNoProcessMessage, Phrase.SigWizardNoProcessCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand );
                    PageInvalid();
                    return;
                }

                page.GridDataSource = startDataSource;
                // The same list instance is both shown and handed to the parent, which NextPage
                // later checks for emptiness.
                parent.ReviewFiles = startDataSource;
            }
            else
            {
                page.GridDataSource = parent.ReviewFiles;
            }
            // Reached on both branches that did not fail, re-enabling Next after a successful
            // load.
            PageValid();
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

        private readonly SignatureGroupWizard parent;
        private SignatureGroupWizardReviewFilesPage page;
        private EventHandler<EventArgs> pageBusyEventHandler;
        private EventHandler<WizardFramework.Controllers.PageValidEventArgs> pageValidEventHandler;
        private readonly LanguageSupport language = new LanguageSupport();

        #endregion

    }
}
