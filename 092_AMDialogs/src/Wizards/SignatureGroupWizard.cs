/*
 * Runs a six-page wizard that collects what a signature group is built from: the search method,
 * folder, recursion flag, selected process id, and the review and signature file lists. Show
 * resets the search settings and creates the page controllers. All but two of them receive this
 * object, so they read and write its properties directly. It then runs the wizard and disposes
 * every controller that was created. The examine-process page reports its choice through an event
 * instead. Choosing a different process empties both file lists so files gathered for another
 * process are not kept.
 */
namespace AM.Dialogs.Wizards
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using AM.WizardFramework.Controllers;

    public class SignatureGroupWizard
    {
        /// <summary>
        /// Starts empty so the lists can be cleared or filled before any page supplies one.
        /// </summary>
        private List<ReviewFile> reviewFiles = new List<ReviewFile>();

        private List<SignatureFile> signatureFiles = new List<SignatureFile>();

        public bool Recursive { get; set; }

        public List<ReviewFile> ReviewFiles { get => this.reviewFiles; set => this.reviewFiles = value; }

        public string SearchFolder { get; set; }

        public bool SearchingFolders { get; set; }

        /// <summary>
        /// Holds a process id, with 0 meaning no process chosen; both Show and the search-method
        /// page's CreatePage reset it to 0.
        /// </summary>
        public int SelectedRunningProcess { get; set; }

        public List<SignatureFile> SignatureFiles { get => this.signatureFiles; set => this.signatureFiles = value; }

        public System.Windows.Forms.DialogResult Show(AM.Configuration config)
        {
            DialogResult dialogResult;
            SignatureGroupWizardExamineProcessPageController signatureGroupWizardExamineProcessPageController = null;
            SignatureGroupWizardSearchMethodPageController signatureGroupWizardSearchMethodPageController = null;
            SignatureGroupWizardBrowseFolderPageController signatureGroupWizardBrowseFolderPageController = null;
            SignatureGroupWizardReviewFilesPageController signatureGroupWizardReviewFilesPageController = null;
            SignatureGroupWizardSigGenPageController signatureGroupWizardSigGenPageController = null;
            SignatureGroupWizardCompletePageController signatureGroupWizardCompletePageController = null;
            // Resets the search settings on every call so a reused object starts with no folder
            // search, folder, recursion or process; the file lists are left as they are.
            this.SelectedRunningProcess = 0;
            this.SearchingFolders = false;
            this.SearchFolder = string.Empty;
            this.Recursive = false;
            try
            {
                using (WizardController wizardController = new WizardController())
                {
                    AM.Language.LanguageSupport languageSupport = new AM.Language.LanguageSupport();
                    string windowTitle = languageSupport.GetString("SignatureWizardWindowTitle");
                    string wizardTitle = languageSupport.GetString("SignatureWizardTitle");
                    signatureGroupWizardExamineProcessPageController = new SignatureGroupWizardExamineProcessPageController();
                    // The examine page gets no reference to this object; it reports the chosen
                    // process id through NextPageRequested instead.
                    signatureGroupWizardExamineProcessPageController.NextPageRequested += this.examineProcessPage_NextPageRequested;
                    signatureGroupWizardSearchMethodPageController = new SignatureGroupWizardSearchMethodPageController(this);
                    signatureGroupWizardBrowseFolderPageController = new SignatureGroupWizardBrowseFolderPageController(this);
                    signatureGroupWizardReviewFilesPageController = new SignatureGroupWizardReviewFilesPageController(this);
                    signatureGroupWizardSigGenPageController = new SignatureGroupWizardSigGenPageController(this, config);
                    signatureGroupWizardCompletePageController = new SignatureGroupWizardCompletePageController();
                    // The search-method page comes first; its NextPageIndex returns the
                    // browse-folder or examine-process controller type depending on the checked
                    // radio button, so the next page is chosen by type rather than by the order
                    // added.
                    wizardController.AddPage(signatureGroupWizardSearchMethodPageController);
                    wizardController.AddPage(signatureGroupWizardBrowseFolderPageController);
                    wizardController.AddPage(signatureGroupWizardExamineProcessPageController);
                    wizardController.AddPage(signatureGroupWizardReviewFilesPageController);
                    wizardController.AddPage(signatureGroupWizardSigGenPageController);
                    wizardController.AddPage(signatureGroupWizardCompletePageController);
                    // Returning inside the using block disposes the wizard controller first; the
                    // finally block then disposes the pages.
                    dialogResult = wizardController.ShowWizard(windowTitle, wizardTitle, string.Empty);
                    return dialogResult;
                }
            }
            finally
            {
                // Each controller is checked for null because an exception during construction
                // leaves the later ones unassigned.
                if (signatureGroupWizardExamineProcessPageController != null)
                {
                    signatureGroupWizardExamineProcessPageController.Dispose();
                }
                if (signatureGroupWizardSearchMethodPageController != null)
                {
                    signatureGroupWizardSearchMethodPageController.Dispose();
                }
                if (signatureGroupWizardBrowseFolderPageController != null)
                {
                    signatureGroupWizardBrowseFolderPageController.Dispose();
                }
                if (signatureGroupWizardReviewFilesPageController != null)
                {
                    signatureGroupWizardReviewFilesPageController.Dispose();
                }
                if (signatureGroupWizardSigGenPageController != null)
                {
                    signatureGroupWizardSigGenPageController.Dispose();
                }
                if (signatureGroupWizardCompletePageController != null)
                {
                    signatureGroupWizardCompletePageController.Dispose();
                }
            }
        }

        /// <summary>
        /// Example: Show resets the id to 0. Picking pid 1234 differs from 0, so both lists are
        /// cleared and 1234 is stored. Returning and picking 1234 again keeps the lists, while
        /// picking 5678 clears them.
        /// </summary>
        private void examineProcessPage_NextPageRequested(object sender, ProcessEventArgs e)
        {
            if (this.SelectedRunningProcess != e.Pid)
            {
                this.ReviewFiles.Clear();
                this.SignatureFiles.Clear();
            }
            this.SelectedRunningProcess = e.Pid;
        }

    }
}
