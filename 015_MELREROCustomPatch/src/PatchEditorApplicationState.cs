/*
 * Holds the editing session for one custom patch file at a time, on top of a catalog of Windows
 * patch data passed in at construction. LoadData has to run first: it builds the model wrapper
 * that creating a new file needs. Creating, loading and closing a file all swap the current file
 * through the same path, which subscribes to the file's change event so edits set the save-needed
 * flag. Both save routes validate first, and then record the written path in a set of changed
 * files. Listeners are notified when a file closes and when the catalog data loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.CustomPatch.Data;
using MELRERO.Data.CatalogData;
using MELRERO.UI.UserControls;

namespace MELRERO.CustomPatch
{
    internal sealed class PatchEditorApplicationState
    {
        #region Fields

        private readonly WindowsPatchCatalog _windowsPatchData;
        /// <summary>
        /// A set, so saving the same path many times records it once; the default string comparer
        /// is case-sensitive, so paths that differ only in case count twice.
        /// </summary>
        private readonly HashSet<string> _changedFiles = new HashSet<string>();
        private CustomPatchFile _currentFile;
        /// <summary>
        /// Set when a file is assigned and never cleared, even when the file closes.
        /// </summary>
        private bool _fileLoaded;
        private bool _fileSaved;
        private bool _fileSaveNeeded;
        private WindowsPatchCatalogModelWrapper _modelWrapper;

        #endregion Fields

        #region Constructors

        internal PatchEditorApplicationState(WindowsPatchCatalog windowsPatchData)
        {
            Argument.NotNull(windowsPatchData, "windowsPatchData");
            _windowsPatchData = windowsPatchData;
        }

        #endregion Constructors

        #region Events

        internal event EventHandler CustomFileClosed;

        internal event EventHandler CalvavexDataLoaded;

        #endregion Events

        #region Properties

        /// <summary>
        /// Returns a fresh array each call, so callers get a snapshot that later saves do not
        /// change.
        /// </summary>
        internal string[] ChangedFiles => _changedFiles.ToArray();

        internal CustomPatchFile CurrentFile => _currentFile;

        /// <summary>
        /// True only once a file has been assigned and at least one save has completed in this
        /// session.
        /// </summary>
        internal bool DataEdited => _fileLoaded && _fileSaved;

        internal bool FileSaveNeeded { get => _fileSaveNeeded; set => _fileSaveNeeded = value; }

        /// <summary>
        /// Null until LoadData runs, so this also tells whether CreateNewCustomFile and validation
        /// can proceed.
        /// </summary>
        internal bool IsCalvavexDataFilesLoaded => _modelWrapper != null;

        internal WindowsPatchCatalogModelWrapper ModelWrapper => _modelWrapper;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Asks the user about saving when there are unsaved edits, or when the file has no path
        /// yet. It returns the dialog result, or OK when no prompt was needed; only Cancel keeps
        /// the file open.
        /// </summary>
        internal DialogResult CloseCurrentCustomFile(IWin32Window owner)
        {
            var result = DialogResult.OK;
            if (_currentFile != null)
            {
                if (FileSaveNeeded || !_currentFile.CanSaveWithoutSaveAs)
                {
                    result = STMessageBox.ShowSaveCancelQuestion(owner, FormResources.SavePatchChanges, FormResources.SaveCloseCaption);
                    switch (result)
                    {
                        case DialogResult.No:
                            break;

                        case DialogResult.Yes:
                            // A file that can't save to its own path is routed to the Save As
                            // flow, which asks for a name.
                            if (_currentFile.CanSaveWithoutSaveAs)
                            {
                                SaveCustomFile(owner);
                            }
                            else
                            {
                                SaveCustomFileAs(owner);
                            }

                            break;

                        case DialogResult.Cancel:
                            // Returns before any state changes, so the current file and its change
                            // subscription stay as they are.
                            return result;
                    }
                }
            }

            if (result != DialogResult.Cancel)
            {
                if (_currentFile != null)
                {
                    // Detaches the handler so edits to the closed file can no longer set the
                    // save-needed flag.
                    _currentFile.FileChanged -= FileOnFileChanged;
                }

                _currentFile = null;
                CustomFileClosed?.Invoke(this, EventArgs.Empty);
            }

            return result;
        }

        internal void CreateNewCustomFile(IWin32Window owner)
        {
            // The current file is closed before the catalog check, so a missing catalog throws
            // only after the old file is already gone.
            if (DialogResult.Cancel != CloseCurrentCustomFile(owner))
            {
                if (_modelWrapper == null)
                {
                    throw new InvalidOperationException(FormResources.ContentFileMustBeLoaded);
                }

                AssignNewCustomFile(new CustomPatchFile(_modelWrapper.Products));
            }
        }

        internal void LoadCustomFile(IWin32Window owner, string fileName)
        {
            try
            {
                // A null result leaves the current file in place; only a loaded file replaces it.
                var customPatchFile = CustomPatchFile.LoadFromFile(fileName, _modelWrapper, true, _modelWrapper.Products);

                if (customPatchFile != null)
                {
                    AssignNewCustomFile(customPatchFile);
                }

                return;
            }
            catch (IOException ex)
            {
                Trace.Out().Error(ex);
                STMessageBox.ShowError(owner, FormResources.CustomPatchNotFound, FormResources.Error);
            }
            catch (Exception ex) when (HandleFailedCustomFileLoad(ex))
            {
                HandleFailedCustomFileLoad(owner, fileName, ex);
            }
        }

        internal void LoadData()
        {
            _modelWrapper = new WindowsPatchCatalogModelWrapper(_windowsPatchData);
            CalvavexDataLoaded?.Invoke(this, EventArgs.Empty);
        }

        internal void SaveCustomFile(IWin32Window owner)
        {
            if (_currentFile == null)
            {
                return;
            }

            if (_currentFile.CanSaveWithoutSaveAs)
            {
                // Writes only if validation passes or the user accepts saving despite the errors;
                // otherwise the flags stay unchanged.
                if (CheckForSave(owner))
                {
                    _currentFile.Save();
                    _fileSaveNeeded = false;
                    _fileSaved = true;
                    AddToChangedFiles(_currentFile.FileName);
                }
            }
            else
            {
                SaveCustomFileAs(owner);
            }
        }

        internal void SaveCustomFileAs(IWin32Window owner)
        {
            if (CheckForSave(owner))
            {
                // An empty or null name means the user cancelled the save dialog, so nothing is
                // written and the flags stay as they were.
                var filename = FormResources.CustomFileFilter.SaveFile(FormResources.SaveCustomPatchFile);
                if (string.IsNullOrEmpty(filename))
                {
                    return;
                }

                _currentFile.SaveAs(filename);
                _fileSaveNeeded = false;
                _fileSaved = true;
                AddToChangedFiles(filename);
            }
        }

        internal IReadOnlyList<ValidationError> ValidateCurrentCustomXml()
        {
            if (!IsCalvavexDataFilesLoaded)
            {
                // Both checks throw rather than return an empty list, so callers must ensure
                // catalog data and a file are loaded.
                throw new NotSupportedException(FormResources.PatchDefinitionsMustBeLoaded);
            }

            if (_currentFile == null)
            {
                throw new NotSupportedException(FormResources.CustomXmlMustBeLoaded);
            }

            IEnumerable<ValidationError> bulletinAdditionalErrors = null;
            if (_currentFile.Bulletins.Any())
            {
                var bulletinError = new ValidationError(ValidationError.BulletinButNoPatchDefined, FormResources.CustomBulletinNeedsCustomPatchAssociation, _currentFile.FileName);
                if (_currentFile.Patches.Any())
                {
                    // The extra error is raised when any bulletin defined in this file is named by
                    // no patch (case-insensitive), and also when bulletins exist with no patches
                    // at all. Example: bulletins {A, B}, patches referencing A and C gives one error.
                    if (_currentFile.Bulletins.Any(b => !_currentFile.Patches.Any(patch => string.Equals(b.Name, patch.Bulletin, StringComparison.OrdinalIgnoreCase))))
                    {
                        bulletinAdditionalErrors = new[]
                        {
                            bulletinError
                        };
                    }
                }
                else
                {
                    bulletinAdditionalErrors = new[]
                    {
                        bulletinError
                    };
                }
            }

            var xmlErrors = CustomPatchFileValidator.Validate(_windowsPatchData, new[] { _currentFile });
            if (bulletinAdditionalErrors != null)
            {
                // The concatenation is copied to an array so the result still satisfies the
                // read-only list return type.
                return xmlErrors.Concat(bulletinAdditionalErrors).ToArray();
            }

            return xmlErrors;
        }

        /// <summary>
        /// Used as the exception filter in LoadCustomFile: argument, format, invalid-data and Win32
        /// failures count as an invalid file and get the error dialog.
        /// </summary>
        private static bool HandleFailedCustomFileLoad(Exception ex) =>
            ex is ArgumentException || ex is FormatException || ex is InvalidDataException || ex is Win32Exception;

        private static void HandleFailedCustomFileLoad(IWin32Window owner, string fileName, Exception ex)
        {
            Trace.Out().Error(ex);
            STMessageBox.ShowError(owner, string.Format(CultureInfo.CurrentCulture, FormResources.InvalidCustomPatchFile, fileName), FormResources.OpenFile);
        }

        private void AddToChangedFiles(string filename)
        {
            _changedFiles.Add(filename);
        }

        /// <summary>
        /// Moves the change subscription from the old file to the new one. A freshly assigned file
        /// starts with no unsaved edits.
        /// </summary>
        private void AssignNewCustomFile(CustomPatchFile file)
        {
            if (_currentFile != null)
            {
                _currentFile.FileChanged -= FileOnFileChanged;
            }

            file.FileChanged += FileOnFileChanged;
            _currentFile = file;
            _fileSaveNeeded = false;
            _fileLoaded = true;
        }

        /// <summary>
        /// Validation runs under a wait cursor. With zero errors the save goes ahead; otherwise it
        /// proceeds only if the user answers Yes in the errors dialog.
        /// </summary>
        private bool CheckForSave(IWin32Window owner)
        {
            IReadOnlyList<ValidationError> errors;
            using (new WaitCursor())
            {
                errors = ValidateCurrentCustomXml();
            }

            if (errors.Count == 0)
            {
                return true;
            }

            var dr = false;
            using (var saveWithErrorsDialog = new SaveWithErrorsDialog())
            {
                dr = saveWithErrorsDialog.ShowDialog(owner, errors, _currentFile.FileName) == DialogResult.Yes;
            }

            return dr;
        }

        /// <summary>
        /// Any change raised by the current file marks the session as needing a save until the next
        /// successful save.
        /// </summary>
        private void FileOnFileChanged(object sender, EventArgs e)
        {
            _fileSaveNeeded = true;
        }

        #endregion Methods
    }
}
