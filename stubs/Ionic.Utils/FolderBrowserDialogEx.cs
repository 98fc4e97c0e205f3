// Stand-in for Ionic.Utils.FolderBrowserDialogEx (an extended folder browser dialog), which no
// package registry serves. A small working replacement over the Windows Forms dialogs: the folder
// browser for folders, the file dialog when files are to be shown and picked as well.
using System;
using System.IO;
using System.Windows.Forms;

namespace Ionic.Utils
{
    /// <summary>Stand-in: asks the user for a folder (or, with ShowBothFilesAndFolders, a file or folder).</summary>
    public class FolderBrowserDialogEx : IDisposable
    {
        public FolderBrowserDialogEx()
        {
            SelectedPath = string.Empty;
            Description = string.Empty;
            ShowNewFolderButton = true;
        }

        public string Description { get; set; }

        public string SelectedPath { get; set; }

        public bool NewStyle { get; set; }

        public bool ShowBothFilesAndFolders { get; set; }

        public bool ShowFullPathInEditBox { get; set; }

        public bool ShowNewFolderButton { get; set; }

        public DialogResult ShowDialog()
        {
            return ShowDialog(null);
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            if (ShowBothFilesAndFolders)
            {
                using (var dialog = new OpenFileDialog())
                {
                    dialog.Title = Description;
                    dialog.CheckFileExists = false;
                    dialog.ValidateNames = false;
                    // A folder is picked by confirming its name with no file chosen.
                    dialog.FileName = Directory.Exists(SelectedPath) ? string.Empty : Path.GetFileName(SelectedPath);
                    dialog.InitialDirectory = Directory.Exists(SelectedPath) ? SelectedPath : Path.GetDirectoryName(SelectedPath ?? string.Empty);
                    var result = dialog.ShowDialog(owner);
                    if (result == DialogResult.OK)
                    {
                        SelectedPath = dialog.FileName;
                    }
                    return result;
                }
            }
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = Description;
                dialog.ShowNewFolderButton = ShowNewFolderButton;
                dialog.SelectedPath = SelectedPath;
                var result = dialog.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    SelectedPath = dialog.SelectedPath;
                }
                return result;
            }
        }

        public void Dispose()
        {
        }
    }
}
