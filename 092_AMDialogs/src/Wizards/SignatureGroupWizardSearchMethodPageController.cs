namespace AM.Dialogs.Wizards
{
    using AM.Language;
    using AM.WizardFramework.Controllers;
    using AM.WizardFramework.Interfaces;

    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Displays a page which allows the user to choose between 
    /// searching folders for compatible files and obtaining signatures
    /// from a running process.
    /// </summary>
    internal class SignatureGroupWizardSearchMethodPageController : WizardPage
    {
        /// <summary>
        /// Shared wizard state. This page reads SearchingFolders and writes SearchingFolders and
        /// SelectedRunningProcess.
        /// </summary>
        private readonly SignatureGroupWizard parent;

        private readonly LanguageSupport language = new LanguageSupport();

        private SignatureGroupWizardSearchMethodPage page;

        #region event handler definitions

        private EventHandler<EventArgs> pageBusyEventHandler;

        #endregion

        private EventHandler<PageValidEventArgs> pageValidEventHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="SignatureGroupWizardSearchMethodPageController"/> class. 
        /// </summary>
        /// <param name="parent">
        /// The parent object. This object will manipulate the parent
        /// object directly as well as return control to the parent object
        /// when the page is done.
        /// </param>
        public SignatureGroupWizardSearchMethodPageController(SignatureGroupWizard parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Occurs when the page is busy.
        /// </summary>
        public override event EventHandler<EventArgs> PageBusyEvent
        {
            add
            {
                this.pageBusyEventHandler += value;
            }

            remove
            {
                this.pageBusyEventHandler -= value;
            }
        }

        /// <summary>
        /// Gets or sets the PageValidEvent method.
        /// </summary>
        /// <value>
        /// The PageValidEvent method.
        /// </value>
        public override event EventHandler<PageValidEventArgs> PageValidEvent
        {
            add
            {
                // The wizard learns validity only at the moment it subscribes. This page has no
                // input that can be invalid, so it reports valid right away.
                this.pageValidEventHandler += value;
                this.PageValid();
            }

            remove
            {
                this.pageValidEventHandler -= value;
            }
        }

        /// <summary>
        /// Gets the next page that will be displayed, optional PageIndex.
        /// </summary>
        /// <value>
        /// The next page index.
        /// </value>
        public override Type NextPageIndex
        {
            // Computed on each read from the live radio button, so the page must still exist when
            // the wizard asks for the next page.
            get
            {
                return this.NextPage();
            }
        }

        /// <summary>
        /// Gets the UserControl that will be displayed granting the ability for the
        /// wizard to be placed onscreen.
        /// </summary>
        /// <value>
        /// The Page or the formatted control.
        /// </value>
        public override UserControl Page
        {
            get
            {
                return this.page;
            }
        }

        /// <summary>
        /// Gets the subtitle of the page.
        /// </summary>
        /// <value>
        /// The subtitle of the page.
        /// </value>
        public override string PageSubTitle
        {
            get
            {
                return this.language.GetString("SignatureWizardSearchMethodSubTitle");
            }
        }

        /// <summary>
        /// Gets the title of the page.
        /// </summary>
        /// <value>
        /// The page title.
        /// </value>
        public override string PageTitle
        {
            get
            {
                return this.language.GetString("SignatureWizardSearchMethodTitle");
            }
        }

        /// <summary>
        /// Creates the page.
        /// </summary>
        /// <returns>The UserControl to be displayed.</returns>
        public override UserControl CreatePage()
        {
            // The control is kept between visits, so a return to this page shows the choice the
            // user made last time.
            if (this.page == null)
            {
               this.page = new SignatureGroupWizardSearchMethodPage();
                
               this.page.SearchFoldersControl.Checked = this.parent.SearchingFolders;
                
               // Exactly one of the two radio buttons is checked. When SearchingFolders is false,
               // examining a process is the default.
               this.page.ExamineProcessControl.Checked = !this.page.SearchFoldersControl.Checked;
            }

            // Runs on every visit, including a return from a later page. Any process chosen
            // earlier is forgotten. Because the pid becomes 0, the examine page handler will see a
            // change the next time a real process is picked, and the file lists will be cleared.
            this.parent.SelectedRunningProcess = 0;

            return this.page;
        }

        /// <summary>
        /// Used by the wizard control to destroy the current UserControl when the page is finished.
        /// </summary>
        public override void DestroyPage()
        {
            if (this.page != null)
            {
                // The choice is copied to the shared state before the control is disposed, because
                // the page is no longer there to read it afterwards.
                this.parent.SearchingFolders = this.page.SearchFoldersControl.Checked;
                this.page.Dispose();
                this.page = null;
            }
        }

        /// <summary>
        /// Determines which page should be loaded next based on the state of the
        /// parent object.
        /// </summary>
        /// <returns>
        /// A Type object that represents the type of the next WizardPage
        /// to be displayed.
        /// </returns>
        private Type NextPage()
        {
            // If the radio box for search folders is checked, then
            // the next page is the Browse Folder page.
            if (this.page.SearchFoldersControl.Checked)
            {
                // Returns the controller type, not an instance. The wizard matches it against the
                // pages that were added.
                return typeof(SignatureGroupWizardBrowseFolderPageController);
            }

            // Otherwise, it is the Examine Process page.
            return typeof(SignatureGroupWizardExamineProcessPageController);
        }

        /// <summary>
        /// Signals the parent object that this page is valid, allowing
        /// the controller to go to more pages.
        /// </summary>
        private void PageValid()
        {
            // Nothing happens if nobody has subscribed yet.
            if (this.pageValidEventHandler != null)
            {
                this.pageValidEventHandler(this, new PageValidEventArgs(true));
            }
        }
    }
}
