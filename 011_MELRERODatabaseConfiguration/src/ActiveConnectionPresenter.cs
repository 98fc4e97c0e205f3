/*
 * Decides whether other sessions on a database should be disconnected before setup continues.
 * GetActiveConnectionsChoice gets one program name per existing connection from
 * ConnectionValidator and returns false at once if there are none. Otherwise it reduces the names
 * to a distinct, non-blank set, writes all of them to the trace log, builds a warning text and
 * shows a two-button task dialog. It returns true only when the terminate button is picked. The
 * helpers only build strings and share nothing but the two limits.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MELRERO.UI.UserControls;

namespace MELRERO.DatabaseConfiguration;

internal static class ActiveConnectionPresenter
{
    /// <summary>
    /// Limits only the dialog list; the trace message still lists every distinct name.
    /// </summary>
    private const int maximumProgramsDisplayed = 5;
    /// <summary>
    /// Names longer than this are cut to 57 characters plus "...", so a shown name is never longer
    /// than 60.
    /// </summary>
    private const int maximumCharactersPerProgram = 60;

    /// <summary>
    /// A false result means either that there were no connections or that the user chose to close
    /// the programs by hand, so callers cannot tell these cases apart.
    /// </summary>
    internal static bool GetActiveConnectionsChoice(IWin32Window owner, string connectionString)
    {
        // The list's Count is used as the total number of sessions, and its entries may be null or
        // blank.
        var existingConnections = ConnectionValidator.GetExistingConnections(connectionString);

        if (existingConnections.Count == 0)
        {
            return false;
        }

        // Parsed only to read InitialCatalog, the database name used in both the log and the
        // dialog.
        var databaseConnectionStringBuilder = new SqlConnectionStringBuilder(connectionString);

        // Bug fix Server.5466: Ensure we only display unique programs
        var uniqueProgramNames = new System.Collections.Generic.HashSet<string>(existingConnections.Where(c => !string.IsNullOrWhiteSpace(c)));

        // The count includes sessions with blank names, so three sessions from one program log as
        // 3 with one name listed.
        TraceExistingConnections(databaseConnectionStringBuilder.InitialCatalog, existingConnections.Count, uniqueProgramNames);

        var dialogMessage = FormatExistingConnectionDialog(databaseConnectionStringBuilder.InitialCatalog,
                                                           existingConnections.Count, uniqueProgramNames);

        // There are two possible ways to proceed: 1) automatically disconnecting other programs or by confirming
        // the other programs have been manually closed. The wording of the buttons is intended to make this
        // crystal clear.
        var terminateOtherSessionsButton = new TaskDialogButton(MELRERO.UI.UserControls.ButtonId.Terminate,
                                                                MELRERO.DatabaseConfiguration.Properties.Resources.TerminateAllConnections,
                                                                MELRERO.DatabaseConfiguration.Properties.Resources.ContinueWithInstallation);

        var confirmOtherProgramsClosedButton = new TaskDialogButton(MELRERO.UI.UserControls.ButtonId.ManuallyClose,
                                                                    MELRERO.DatabaseConfiguration.Properties.Resources.ManuallyClosePrograms,
                                                                    MELRERO.DatabaseConfiguration.Properties.Resources.ConfirmConnectionsClosed);

        // The returned id is compared with the terminate button's id, so any other result,
        // including the manual-close button, yields false.
        return MELRERO.UI.UserControls.TaskDialog.ShowCommandButtons(owner,
                                             MELRERO.DatabaseConfiguration.Properties.Resources.DatabaseSetupTool,
                                             dialogMessage, string.Empty,
                                             [terminateOtherSessionsButton, confirmOtherProgramsClosedButton],
                                             MELRERO.UI.UserControls.TaskDialogIcon.Warning
                                            ) == terminateOtherSessionsButton.ButtonId;
    }

    private static void TraceExistingConnections(string databaseName, int totalConnectionCount,
                                                 System.Collections.Generic.IEnumerable<string> uniqueProgramNames)
    {
        // Log the output for support purposes
        var traceMessage = new StringBuilder(256);
        // Invariant culture keeps the logged count culture-neutral. The resource format takes the
        // count first and then the database name.
        traceMessage.AppendFormat(CultureInfo.InvariantCulture,
                                  MELRERO.DatabaseConfiguration.Properties.Resources.ExistingConnectionsToDatabase_2,
                                  totalConnectionCount, databaseName);
        traceMessage.AppendLine();
        foreach (var programName in uniqueProgramNames)
        {
            traceMessage.Append('\t').Append(programName).AppendLine();
        }
        Trace.Out().Information("{0}", traceMessage.ToString());
    }

    private static string FormatExistingConnectionDialog(string databaseName, int totalConnections,
                                                         System.Collections.Generic.ICollection<string> uniqueProgramNames)
    {
        var dialogMessage = new StringBuilder(256);

        // Informational text
        dialogMessage.AppendFormat(CultureInfo.CurrentCulture,
                              MELRERO.DatabaseConfiguration.Properties.Resources.DatabaseCannotBeLockedForUpgrade_2,
                              databaseName, Environment.NewLine);

        // Bug fix Server.5466: Only display the unique list of connected programs, limited to 5.
        // If the unique connections are only NULL (or empty), that means there are open sessions but
        // the program name for each session is unknown.
        if (uniqueProgramNames.Count == 0 && totalConnections > 0)
        {
            // This branch is reached when every session had a blank name. For example, two unnamed
            // sessions produce the OpenConnections text with 2.
            dialogMessage.AppendLine();
            dialogMessage.AppendFormat(CultureInfo.CurrentCulture,
                                       MELRERO.DatabaseConfiguration.Properties.Resources.OpenConnections_2, totalConnections,
                                       Environment.NewLine);
        }
        else
        {
            // The heading is followed by up to five names in HashSet enumeration order, which is
            // not sorted.
            dialogMessage.AppendLine(MELRERO.DatabaseConfiguration.Properties.Resources.ConnectedPrograms);

            dialogMessage.AppendLine();

            // Only limits Program Names to 5
            var programCount = 0;
            foreach (var programName in uniqueProgramNames)
            {
                AppendProgramName(dialogMessage, programName);
                programCount++;
                // The check comes after the append, so with eight distinct names exactly five are
                // shown.
                if (programCount == maximumProgramsDisplayed)
                {
                    break;
                }
            }
        }

        // Inform the user about available options
        dialogMessage.AppendLine().Append(MELRERO.DatabaseConfiguration.Properties.Resources.TerminateConnections).AppendLine();

        return dialogMessage.ToString();
    }

    private static void AppendProgramName(StringBuilder dialogMessage, string programName)
    {
        string shortProgramName;

        // If the Program Name is too long, truncate it.
        if (programName.Length > maximumCharactersPerProgram)
        {
            // For example, a 75-character name keeps its first 57 characters and gains "...",
            // which gives 60.
            shortProgramName = programName.Substring(0, maximumCharactersPerProgram - 3) + "...";
        }
        else
        {
            shortProgramName = programName;
        }

        // The four-space prefix indents each name under the heading.
        dialogMessage.AppendFormat(CultureInfo.CurrentCulture, "    {0}{1}", shortProgramName, Environment.NewLine);
    }

}
