/*
 * Turns the process arguments into a settings object. The first argument picks the mode, the
 * second is the password, and the rest are options handed to an ArgumentParser. Each option's
 * callback writes straight into the CommandLine instance being built, so parsed values land in its
 * fields while the parser runs. Parse returns null and fills the message output on any failure, or
 * returns the instance with a null message on success.
 */
using System;
using System.Globalization;
using MELRERO.Core.Cli;

namespace MELRERO.Backup.Protect.Cli
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Nothing to be done about it, not our fault."
    )]
    internal sealed class CommandLine
    {
        /// <summary>
        /// Used when the f option is absent or blank, so the output file always has a name.
        /// </summary>
        private const string DefaultFileName = "Console.bak";
        private readonly Mode _mode;
        private readonly string _password;
        /// <summary>
        /// Starts at All, so leaving out the e option selects every entity.
        /// </summary>
        private BackupEntities _backupEntities = BackupEntities.All;
        /// <summary>
        /// Starts at the enum's default value; the x option sets it, and BackupEntities removes
        /// these bits from the selection.
        /// </summary>
        private BackupEntities _excludedBackupEntities;
        private string _fileName = DefaultFileName;

        private CommandLine(Mode mode, string password)
        {
            _mode = mode;
            _password = password;
        }

        internal BackupEntities BackupEntities
        {
            // Selection minus exclusions. With e left at All and x naming one member, the result
            // is All with that member's bits cleared, so x wins where both options name the same
            // entity.
            get { return _backupEntities & ~_excludedBackupEntities; }
        }

        internal string FileName
        {
            get { return _fileName; }
        }

        internal Mode Mode
        {
            get { return _mode; }
        }

        internal string Password
        {
            get { return _password; }
        }

        internal static CommandLine Parse(string[] args, out string argumentMessages)
        {
            // Mode and password are both positional and required, so zero or one argument fails
            // here before any option is parsed.
            if (args.Length < 2)
            {
                argumentMessages = Properties.Resources.MissingModeOfOperationAndPassword;
                return null;
            }
            Mode mode;
            // Parsing ignores case, so "backup" and "RESTORE" are both accepted.
            if (!Enum.TryParse(args[0], true, out mode))
            {
                argumentMessages = string.Format(
                    CultureInfo.CurrentCulture,
                    Properties.Resources.InvalidModeOfOperation_1,
                    args[0]
                );
                return null;
            }
            // The instance is created before the parser so that the option callbacks have fields
            // to write into.
            var result = new CommandLine(mode, args[1]);
            ArgumentParser argumentParser;
            try
            {
                // Options start at index 2, after the mode and the password.
                argumentParser = new ArgumentParser(result.GetArgumentDefinitions(), args, 2);
            }
            catch (ArgumentException ex)
            {
                argumentMessages = ex.Message;
                return null;
            }
            if (argumentParser.ArgumentErrorsFound)
            {
                argumentMessages = argumentParser.ArgumentMessages;
                return null;
            }
            argumentMessages = null;
            return result;
        }

        /// <summary>
        /// Each callback closes over this instance, so these definitions only fill the CommandLine
        /// they were built from.
        /// </summary>
        private Argument[] GetArgumentDefinitions()
        {
            return new[]
            {
                new Argument(
                    "e",
                    arg =>
                    {
                        // A blank value puts the selection back to All instead of clearing it. A
                        // name that is not a BackupEntities member makes Enum.Parse throw, and
                        // Parse reports it as an argument message.
                        _backupEntities = string.IsNullOrWhiteSpace(arg)
                            ? BackupEntities.All
                            : (BackupEntities)
                                Enum.Parse(typeof(BackupEntities), arg, ignoreCase: true);
                        return arg;
                    }
                ),
                new Argument("f", arg => _fileName = string.IsNullOrWhiteSpace(arg) ? DefaultFileName : arg),
                new Argument(
                    "x",
                    arg =>
                    {
                        // A blank value clears all exclusions.
                        _excludedBackupEntities = string.IsNullOrWhiteSpace(arg)
                            ? BackupEntities.None
                            : (BackupEntities)
                                Enum.Parse(typeof(BackupEntities), arg, ignoreCase: true);
                        return arg;
                    }
                )
            };
        }
    }
}
