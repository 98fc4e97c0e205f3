/*
 * Drives the folder-selection step of the signature group wizard. It creates the page, loads the
 * folder and recursion choice from the parent wizard, stores them back on destroy, and reports
 * validity through PageValidEvent whenever the path changes or the page loads. Moving on runs the
 * file search inside the NextPageIndex getter, which locks the page, collects files with
 * executable-type extensions into the parent's ReviewFiles and names the review-files controller
 * as the next page. Cancel sets a flag that the recursive search polls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AM.Language;
using AM.WizardFramework.Controllers;

namespace AM.Dialogs.Wizards
{
   class SignatureGroupWizardBrowseFolderPageController : WizardPage
   {
      private readonly SignatureGroupWizard parent;

      /// <summary>
      /// Only ever set to true, by CancelButtonClick, and read by PopulateFiles, so once set it
      /// stays set for this controller's lifetime.
      /// </summary>
      private bool _cancelled;
      private readonly LanguageSupport language = new LanguageSupport();
      private SignatureGroupWizardBrowseFolderPage page;

      /// <summary>
      /// Backing delegates for the overridden events; the accessors below add to and remove from
      /// these fields directly.
      /// </summary>
      private EventHandler<EventArgs> pageBusyEventHandler;
      private EventHandler<PageValidEventArgs> pageValidEventHandler;

      public SignatureGroupWizardBrowseFolderPageController(SignatureGroupWizard parent)
      {
         this.parent = parent;
      }

      #region WizardPage members

      public override event EventHandler<EventArgs> PageBusyEvent
      {
         add { this.pageBusyEventHandler += value; }
         remove { this.pageBusyEventHandler -= value; }
      }

      public override event EventHandler<PageValidEventArgs> PageValidEvent
      {
         add { this.pageValidEventHandler += value; }
         remove { this.pageValidEventHandler -= value; }
      }

      /// <summary>
      /// Reading this property performs the whole search, clearing and refilling ReviewFiles on
      /// every read.
      /// </summary>
      public override Type NextPageIndex
      {
         get { return this.NextPage(); }
      }

      public override UserControl Page
      {
         get { return this.page; }
      }

      public override string PageSubTitle
      {
         get { return this.language.GetString("SignatureWizardSearchFolderSubTitle"); }
      }

      public override string PageTitle
      {
         get { return this.language.GetString("SignatureWizardSearchFolderTitle"); }
      }

      public override void CancelButtonClick()
      {
         this._cancelled = true;
      }

      /// <summary>
      /// Builds the page once and reuses it until DestroyPage; handlers are attached before the
      /// stored folder and recursion flag are copied in, and validity is then reported at once.
      /// </summary>
      public override UserControl CreatePage()
      {
         if (this.page == null)
         {
            this.page = new SignatureGroupWizardBrowseFolderPage();
            this.page.SearchButtonClicked += (this.page_SearchButtonClicked);
            this.page.FolderNameChanged += (this.page_FolderNameChanged);

            this.page.Load += (this.page_Load);

            this.page.FolderName = this.parent.SearchFolder;
            this.page.IsRecursive = this.parent.Recursive;
            this.CheckPageValidity();
         }

         return this.page;
      }

      /// <summary>
      /// Writes the path and check box state back to the parent before disposing, so a later
      /// CreatePage restores them.
      /// </summary>
      public override void DestroyPage()
      {
         if (this.page != null)
         {
            this.parent.SearchFolder = this.page.FolderName;
            this.parent.Recursive = this.page.IsRecursive;
            this.page.Dispose();
            this.page = null;
         }
      }

      #endregion

      #region Private methods

      /// <summary>
      /// A path is valid when it is non-empty, well formed as a folder and exists on disk, or
      /// failing that, when it is a well-formed drive string equal, ignoring case, to a drive name
      /// DriveInfo reports; e.g. "c:\" matches "C:\" but "C:" does not.
      /// </summary>
      private void CheckPageValidity()
      {
         var valid = false;

         if (this.page.FolderName.Length > 0
             && FolderFormatValidator.IsValidPath(this.page.FolderName, false)
             && Directory.Exists(this.page.FolderName))
            valid = true;

         if (!valid
             && this.page.FolderName.Length > 0
             && DriveFormatValidator.IsValidPath(this.page.FolderName))
         {
            foreach (var drive in DriveInfo.GetDrives())
            {
               var driveName = drive.Name;
               if (this.page.FolderName.Equals(driveName, StringComparison.CurrentCultureIgnoreCase))
               {
                  valid = true;
                  break;
               }
            }
         }

         if (valid)
            this.PageValid();
         else
            this.PageInvalid();

         // Returns the page to its editable state after every check.
         this.page.ResetControls();
      }

      /// <summary>
      /// The steps run in order: listeners learn the page is busy, the old list is cleared and the
      /// page is locked before the blocking search, and PageValid afterwards tells them the page
      /// may be left again. The folder is read once and passed down.
      /// </summary>
      private Type NextPage()
      {
         // Cache away the currently selected folder.
         var selectedFolder = this.page.FolderName;

         // Raise the page busy event, then search for files.
         this.PageBusy();

         this.parent.ReviewFiles.Clear();

         // Show the searching screen
         this.ShowPageSearching();

         // The search runs on the UI thread, so the wait cursor stays on until PopulateFiles
         // returns.
         this.page.UseWaitCursor = true;
         this.PopulateFiles(selectedFolder, "*.*", this.page.IsRecursive);
         this.page.UseWaitCursor = false;

         this.PageValid();

         return typeof(SignatureGroupWizardReviewFilesPageController);
      }

      private void page_FolderNameChanged(object sender, EventArgs e)
      {
         this.CheckPageValidity();
      }

      /// <summary>
      /// Repeats the check on Load so PageValidEvent handlers added after CreatePage still get the
      /// current state.
      /// </summary>
      private void page_Load(object sender, EventArgs e)
      {
         this.CheckPageValidity();
      }

      /// <summary>
      /// Only a confirmed dialog changes the path; cancelling it leaves the current text as it was.
      /// </summary>
      private void page_SearchButtonClicked(object sender, EventArgs e)
      {
         using (var folderBrowserDialog = new FolderBrowserDialog())
         {
            folderBrowserDialog.Description = this.language.GetString("SignatureWizardSelectFolderToSearch");

            if (folderBrowserDialog.ShowDialog(this.page) == DialogResult.OK)
               this.page.FolderName = folderBrowserDialog.SelectedPath;
         }
      }

      private void PageBusy()
      {
         var eventHandler = this.pageBusyEventHandler;
         if (eventHandler != null)
            eventHandler(this, new EventArgs());
      }

      private void PageInvalid()
      {
         var eventHandler = this.pageValidEventHandler;
         if (eventHandler != null)
            eventHandler(this, new PageValidEventArgs(false));
      }

      private void PageValid()
      {
         var eventHandler = this.pageValidEventHandler;
         if (eventHandler != null)
            eventHandler(this, new PageValidEventArgs(true));
      }

      /// <summary>
      /// Scans one folder, then each subfolder by recursion when asked. A file is kept when its
      /// name ends, ignoring case, with one of the listed extensions; e.g. "Setup.EXE" matches
      /// ".exe" and is added to ReviewFiles by its full path.
      /// </summary>
      private void PopulateFiles(string folder, string searchPattern, bool includeSubdirectories)
      {
         // The cancel flag is polled here, after each extension test and after each file;
         // returning keeps whatever was already added.
         if (this._cancelled)
            return;

         var exeExtensions = new List<string>();
         exeExtensions.Add(".dll");
         exeExtensions.Add(".exe");
         exeExtensions.Add(".bat");
         exeExtensions.Add(".cmd");
         exeExtensions.Add(".wsh");
         exeExtensions.Add(".csh");
         exeExtensions.Add(".scr");
         exeExtensions.Add(".ocx");
         exeExtensions.Add(".msi");
         exeExtensions.Add(".msp");
         exeExtensions.Add(".reg");
         exeExtensions.Add(".drv");
         exeExtensions.Add(".sys");
         exeExtensions.Add(".vbs");
         exeExtensions.Add(".vbe");
         exeExtensions.Add(".wsf");
         exeExtensions.Add(".com");
         exeExtensions.Add(".manifest");
         exeExtensions.Add(".config");
         exeExtensions.Add(".rll");
         exeExtensions.Add(".pif");
         exeExtensions.Add(".x32");
         exeExtensions.Add(".ime");
         exeExtensions.Add(".ps1");

         // Any of the three caught exceptions ends the scan of this folder only; files already
         // added from it stay in the list.
         try
         {
            var info = new DirectoryInfo(folder);

            // DoEvents is required for the UI to update, etc.
            Application.DoEvents();

            foreach (var file in info.GetFiles(searchPattern))
            {
               var exeFound = false;
               var i = 0;
               while (!exeFound
                      && i < exeExtensions.Count)
               {
                  exeFound = file.Name.EndsWith(exeExtensions[i], StringComparison.CurrentCultureIgnoreCase);
                  i++;

                  if (this._cancelled)
                     return;
               }

               if (exeFound)
                  this.parent.ReviewFiles.Add(new ReviewFile(file.FullName));

               if (this._cancelled)
                  return;
            }

            if (includeSubdirectories)
            {
               // Each subfolder call has its own try, so a subfolder that fails is skipped without
               // stopping its siblings.
               foreach (var dir in info.GetDirectories())
                  this.PopulateFiles(dir.FullName, searchPattern, true);
            }
         }
         catch (UnauthorizedAccessException)
         {
         }
         catch (ArgumentException)
         {
         }
         catch (IOException)
         {
         }
      }

      /// <summary>
      /// Swaps the label text for the searching message and locks the controls before the search
      /// begins.
      /// </summary>
      private void ShowPageSearching()
      {
         this.page.SearchText = this.language.GetString("SearchingText");
         this.page.StartSearching();
      }

      #endregion
   }
}
