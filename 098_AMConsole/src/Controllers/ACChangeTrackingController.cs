/*
 * Declares two contracts that let controller code reach the user interface without touching forms
 * directly. IAMChangeTrackingView gathers the prompts, messages, file writers and windows a
 * controller can ask for. ISetItemFocus moves focus to a search result and reports success as a
 * bool.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using AM;
using AM.Dialogs;
using AM.Dialogs.Helper_Classes;
using AM.Language;
using AMConsole.Helper_Classes;
using AMConsole.Models;

namespace AMConsole.Controllers
{
    public interface IAMChangeTrackingView
    {
        IList<string> CommandLineArgs { get; }
        /// <summary>
        /// The bool and out pair follows the try pattern, so callers should read fileName only when
        /// the call returns true.
        /// </summary>
        bool AskForFileNameToSaveAs(string filter, out string fileName);
        bool AskOkCancelQuestion(string title, string text);
        ExportBeforeDeleteResult AskToExportBeforeDelete();
        void DispayMessage(Phrase title, Phrase message);
        void DisplayError(Phrase title, Phrase message, Exception ex);
        TextWriter GetFileWriter(string fileName);
        string GetUserName();
        bool PromptForNewPassword(out string password);
        bool PromptForPassword(string title, out string password);
        /// <summary>
        /// The changes are passed as a plain object, so the view receives them as is. The out
        /// comments value is returned alongside the bool result.
        /// </summary>
        bool ShowChangesForReviewAndPromptForComment(object currentChanges, string userName, out string comments, EventHandler<ShowDetailsEventArgs> showDetailsHandler);
        void ShowHistory(object dataSource, EventHandler<ShowDetailsEventArgs> showDetailsHandler);
        /// <summary>
        /// closedHandler lets the caller react when the live changes window closes.
        /// </summary>
        void ShowLiveChangesWindow(object dataSource, Action closedHandler);
        bool ShowSelectDialog(bool showForDelete, IEnumerable<string> availableVersions, out SelectResult results);
    }

    public interface ISetItemFocus
    {
        bool SetItemFocus(SearchResult searchResult);
    }
}
