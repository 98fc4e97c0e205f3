using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace MELRERO.UI.UserControls
{
  public static class FileDialogExtensions
  {
    /// <summary>
    /// One-based filter indexes of the file dialogs, for a filter of a single item.
    /// </summary>
    public static class FilterType
    {
      /// <summary>PowerShell scripts (*.ps1).</summary>
      public const int Psh = 1;

      /// <summary>Any file: the dialog's first filter.</summary>
      public const int Generic = 0;
    }

    /// <summary>
    /// Creates a new Browse For Folder Dialog.
    /// </summary>
    /// <param name="dialogTitle">The dialog title.</param>
    /// <param name="showNewFolderButton">if set to <c>true</c> shows the new folder button.</param>
    /// <param name="selectedFolder">The selected folder.</param>
    public static string BrowseForFolder(this string dialogTitle, bool showNewFolderButton, string selectedFolder)
    {
      using (var dialog = new DevExpress.XtraEditors.XtraFolderBrowserDialog())
      {
        dialog.Description = dialogTitle;
        dialog.ShowNewFolderButton = showNewFolderButton;
        if (!string.IsNullOrEmpty(selectedFolder))
        {
          dialog.SelectedPath = selectedFolder;
        }

        return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : string.Empty;
      }
    }


    /// <summary>
    /// Returns a filter item suitable for the filter parameters of a Dialog.
    /// </summary>
    /// <param name="description">The description.</param>
    /// <param name="varItem">The variable item.</param>
    public static string GetFilterItem(this string description, string varItem)
    {
      // An empty pattern matches all files, so ("Logs", "") gives "Logs|*.*" and ("Logs", "*.log")
      // gives "Logs|*.log".
      return string.IsNullOrEmpty(varItem) ? description + "|*.*" : description + "|" + varItem;
    }


    /// <summary>
    /// Opens the file.
    /// </summary>
    /// <param name="filter">The filter.</param>
    public static string OpenFile(string filter)
    {
      // Shows the does-not-exist warning and passes filter index 0 with an empty title; the result
      // is an empty string on cancel.
      return OpenFile(true, filter, 0, string.Empty);
    }


    /// <summary>
    /// Opens the file.
    /// </summary>
    /// <param name="filter">The filter.</param>
    /// <param name="filterIndex">Index of the filter.</param>
    public static string OpenFile(string filter, int filterIndex)
    {
      return OpenFile(true, filter, filterIndex, string.Empty);
    }    

    /// <summary>
    /// Using the specified filter and title opens the file.
    /// </summary>
    /// <param name="filter">The filter.</param>
    /// <param name="filterIndex">Index of the filter.</param>
    /// <param name="title">The title.</param>
    public static string OpenFile(bool fileDoesNotExistWarning, string filter, int filterIndex, [Localizable(true)] string title)
    {
      return OpenFile(fileDoesNotExistWarning, filter, filterIndex, title, string.Empty, string.Empty);
    }


    /// <summary>
    /// Using the specified filter, title and initial directory opens the file.
    /// </summary>
    /// <param name="filter">The filter.</param>
    /// <param name="filterIndex">Index of the filter.</param>
    /// <param name="title">The title.</param>
    /// <param name="initialDirectory">The initial directory.</param>
    /// <param name="initialFileName">Name of the initial file.</param>
    public static string OpenFile(bool fileDoesNotExistWarning, string filter, int filterIndex, [Localizable(true)] string title, string initialDirectory, string initialFileName)
    {
      using (var ofd = new DevExpress.XtraEditors.XtraOpenFileDialog())
      {
        Configure(ofd, fileDoesNotExistWarning, filter, filterIndex, title, initialDirectory, initialFileName);
        return ofd.ShowDialog() == DialogResult.OK ? ofd.FileName : string.Empty;
      }
    }


    /// <summary>
    /// Opens a file whose filter patterns may name multi-dotted extensions (e.g. *.config.xml).
    /// No caller gives a registry path yet; it is taken and left unused.
    /// </summary>
    public static string OpenFile(string filter, int filterIndex, [Localizable(true)] string title, string initialDirectory, string registryPath, bool supportMultiDottedExtensions)
    {
      using (var ofd = new DevExpress.XtraEditors.XtraOpenFileDialog())
      {
        Configure(ofd, true, filter, filterIndex, title, initialDirectory, string.Empty);
        ofd.SupportMultiDottedExtensions = supportMultiDottedExtensions;
        return ofd.ShowDialog() == DialogResult.OK ? ofd.FileName : string.Empty;
      }
    }


    /// <summary>
    /// Opens the files.
    /// </summary>
    /// <param name="filter">The filter.</param>
    /// <param name="filterIndex">Index of the filter.</param>
    /// <param name="title">The title.</param>
    /// <param name="initialDirectory">The initial directory.</param>
    /// <param name="initialFileName">Name of the initial file.</param>
    public static string[] OpenFiles(bool fileDoesNotExistWarning, string filter, int filterIndex, string title, string initialDirectory, string initialFileName)
    {
      using (var ofd = new DevExpress.XtraEditors.XtraOpenFileDialog())
      {
        Configure(ofd, fileDoesNotExistWarning, filter, filterIndex, title, initialDirectory, initialFileName);
        ofd.Multiselect = true;
        // A cancelled dialog returns an empty array rather than null.
        return ofd.ShowDialog() == DialogResult.OK ? ofd.FileNames : new string[0];
      }
    }


    /// <summary>
    /// Saves the file.
    /// </summary>
    /// <param name="filter">The filter.</param>
    /// <param name="title">The title.</param>
    public static string SaveFile(this string filter, [Localizable(true)] string title)
    {
      return SaveFile(filter, 0, title, string.Empty, string.Empty);
    }


    /// <summary>
    /// Saves the file.
    /// </summary>
    /// <param name="filter">The filter.</param>
    /// <param name="filterIndex">Index of the filter.</param>
    /// <param name="title">The title.</param>
    /// <param name="initialDirectory">The initial directory.</param>
    /// <param name="initialFileName">Name of the initial file.</param>
    public static string SaveFile(string filter, int filterIndex, [Localizable(true)] string title, string initialDirectory = "", string initialFileName = "")
    {
      using (var sfd = new DevExpress.XtraEditors.XtraSaveFileDialog())
      {
        // Passes true so Configure also turns on the path check; the file check is turned off on
        // the next line.
        Configure(sfd, true, filter, filterIndex, title, initialDirectory, initialFileName);

        // The file to save does not need to exist yet
        sfd.CheckFileExists = false;
        return sfd.ShowDialog() == DialogResult.OK ? sfd.FileName : string.Empty;
      }
    }

    /// <summary>
    /// With fileDoesNotExistWarning set, both the file and its folder must exist. RestoreDirectory
    /// puts the process working directory back after the dialog closes.
    /// </summary>
    private static void Configure(FileDialogBase ofd, bool fileDoesNotExistWarning, string filter, int filterIndex, string title, string initialDirectory, string initialFileName)
    {
      ofd.ShowHelp = false;
      ofd.CheckFileExists = fileDoesNotExistWarning;
      ofd.CheckPathExists = fileDoesNotExistWarning;
      ofd.Filter = filter;
      ofd.FilterIndex = filterIndex;
      ofd.Title = title;
      ofd.InitialDirectory = initialDirectory;
      ofd.FileName = initialFileName;
      ofd.RestoreDirectory = true;
      ofd.StartPosition = FormStartPosition.CenterParent;
    }
  }
}
