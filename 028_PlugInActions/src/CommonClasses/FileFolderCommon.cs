using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Ionic.Utils;
using PlugInActions;
using PlugInActions.CommonClasses;

namespace CommonClasses
{
	/// <summary>
	/// These are common helpers used by File Actions and Folder Actions,
	/// such as validation error texts, folder dialogs and path handling.
	/// </summary>
	public static class FileFolderCommon
	{
		/// <summary>
		/// Windows path limit in characters; the buffer for un-expanding paths is sized from it.
		/// </summary>
		private const int MAX_PATH = 260;

		/// <summary>
		/// Used to leave network paths unchanged when un-expanding.
		/// </summary>
		[DllImport("shlwapi.dll", EntryPoint = "PathIsNetworkPath")]
		private static extern bool PathIsNetworkPath(string pszPath);

		/// <summary>
		/// Writes into a caller-sized buffer, and cchBuf is its capacity in characters. It returns
		/// false if nothing was replaced or the buffer is too small.
		/// </summary>
		[DllImport("shlwapi.dll", EntryPoint = "PathUnExpandEnvStrings", CharSet = CharSet.Auto)]
		private static extern bool PathUnExpandEnvStrings(string pszPath, [Out] StringBuilder pszBuf, int cchBuf);

		#region Error Messages

		/// <summary>
		/// Gets the source column error.
		/// </summary>
		/// <value>The source column error.</value>
		public static string SourceColumnError
		{
			get { return ErrorMessages.SourceColoumnError; }
		}

		/// <summary>
		/// Gets the target column error.
		/// </summary>
		/// <value>The target column error.</value>
		public static string TargetColumnError
		{
			get { return ErrorMessages.TargetColoumnError; }
		}

		#endregion Error Messages

		#region Eventhandlers

		/// <summary>
		/// Updates the source error text (for the file actions).
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ExceptionEventArgs"/> instance containing the event data.</param>
		public static void InvalidSourceError(object sender, InvalidValueExceptionEventArgs e)
		{
			e.ErrorText = ErrorMessages.SourceColoumnError;
		}

		/// <summary>
		/// Updates the source error text (for the folder actions).
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ExceptionEventArgs"/> instance containing the event data.</param>
		public static void InvalidSourceFolderError(object sender, InvalidValueExceptionEventArgs e)
		{
			e.ErrorText = ErrorMessages.SourceColoumnError;
		}

		/// <summary>
		/// Updates the target error text (for the file actions).
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ExceptionEventArgs"/> instance containing the event data.</param>
		public static void InvalidTargetError(object sender, InvalidValueExceptionEventArgs e)
		{
			e.ErrorText = ErrorMessages.TargetColoumnError;
		}

		/// <summary>
		/// Updates the target error text (for the folder actions)
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ExceptionEventArgs"/> instance containing the event data.</param>
		public static void InvalidTargetFolderError(object sender, InvalidValueExceptionEventArgs e)
		{
			e.ErrorText = ErrorMessages.TargetColoumnError;
		}

		#endregion Eventhandlers

		#region Public Methods

		/// <summary>
		/// Regulars the expresion matches the source string with the pattern string.
		/// </summary>
		/// <param name="source">The string to be matched.</param>
		/// <param name="pattern">The pattern.</param>
		/// <returns>Whether or nor the string matches the pattern.</returns>
		public static bool RegExMatch(string source, string pattern)
		{
			// A new Regex is built on every call. Because of IgnorePatternWhitespace, unescaped
			// spaces in the pattern are ignored and '#' starts a comment. Because of
			// ExplicitCapture, only named groups capture.
			var reg = new Regex(pattern,
				RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);

			return reg.IsMatch(source);
		}

		/// <summary>
		/// Overload to ease the use of folder dialogs without the file feature
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="instructionText"></param>
		/// <param name="startPath"></param>
		/// <param name="showNewFolderButton"></param>
		/// <param name="selectedPath"></param>
		/// <returns></returns>
		public static DialogResult ShowFolderDialog(IWin32Window owner, string instructionText,
			string startPath, bool showNewFolderButton, out string selectedPath)
		{
			// showFiles is false, so only folders are listed.
			return ShowFolderDialog(owner, instructionText, startPath, showNewFolderButton, false, out selectedPath);
		}

		/// <summary>
		/// Displays the folder dialog.
		/// </summary>
		/// <param name="owner">The parent form of the dialog.</param>
		/// <param name="instructionText">The instruction text to be displayed in the header of the dialog.</param>
		/// <param name="startPath">The path the dialog will start at. If it is left blank then 'desktop' is the base folder.</param>
		/// <param name="showNewFolderButton">Whether or not the 'Make New Folder' button is displayed</param>
		/// <param name="selectedPath">The variable to get the selected folder location,
		/// or filename, if it is a file that is getting selected.</param>
		/// <param name="showFiles"></param>
		/// <returns></returns>
		public static DialogResult ShowFolderDialog(IWin32Window owner, string instructionText,
			string startPath, bool showNewFolderButton, bool showFiles, out string selectedPath)
		{
			var dialogResult = DialogResult.Cancel;

			using (var fbdEx = new FolderBrowserDialogEx())
			{
				// Set before the dialog opens, so a cancelled dialog leaves an empty string, never
				// null.
				selectedPath = string.Empty;	// Reset the result
				fbdEx.Description = instructionText;
				fbdEx.NewStyle = true;
				fbdEx.ShowBothFilesAndFolders = showFiles;

				// startPath must not be null. A blank or whitespace-only value leaves the dialog
				// at its default root.
				if (startPath.Trim() != string.Empty)
				{
					fbdEx.SelectedPath = startPath;
				}

				fbdEx.ShowFullPathInEditBox = true;
				fbdEx.ShowNewFolderButton = showNewFolderButton;

				dialogResult = fbdEx.ShowDialog(owner);

				if (dialogResult == DialogResult.OK)
				{
					// The selection is taken only when the user confirms with OK.
					selectedPath = fbdEx.SelectedPath;
				}
			}
			return dialogResult;
		}

		/// <summary>
		/// Replaces the parts of a local path with the matching environment variables.
		/// </summary>
		/// <param name="sFilepath">The path to un-expand.</param>
		/// <returns>The path with environment variables in place of known folders.</returns>
		public static string UnExpandStrings(string sFilepath)
		{
			string result = sFilepath;
			// Capacity is 259 characters, and the same value is passed as cchBuf. If the
			// un-expanded path would not fit, the call fails and the path is kept as it was.
			var buffer = new StringBuilder(MAX_PATH - 1);
			// The previous cursor is put back before returning.
			Cursor previousCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// This is done before the API call. For example, "C:\Program Files (x86)\App" becomes
			// "%ProgramFiles(X86)%\App". The variable is absent on 32-bit Windows, hence the empty
			// check. Replace is case-sensitive, so a path typed in different casing is not
			// matched.
			string programFilesX86 = Environment.GetEnvironmentVariable("ProgramFiles(X86)");
			if (!string.IsNullOrEmpty(programFilesX86))
			{
				result = result.Replace(programFilesX86, "%ProgramFiles(X86)%");
			}

			// Network paths are skipped. If the call fails, result keeps the value from the step
			// above.
			if (!PathIsNetworkPath(result) && PathUnExpandEnvStrings(result, buffer, buffer.Capacity))
			{
				result = buffer.ToString();
			}

			Cursor.Current = previousCursor;
			return result;
		}

		#endregion Public Methods
	}
}
