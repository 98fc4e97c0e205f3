/*
 * Moves managed machine groups to and from passphrase-protected group files, and turns plain text
 * files into discovery filter names. Export warns about nested groups, asks for a passphrase and a
 * target path, then hands the group to the export controller. Import reverses this: it reads the
 * file, reattaches nested group references to local groups by name, maps credentials, settles any
 * name clash with an existing group, and saves. ParseFiltersFromFile splits a file into items,
 * validates each one against the chosen filter type, and shows every rejection in one message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data.Protect.Machines;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.MachineGroup
{
    internal static class MachineGroupExportPresenter
    {
        /// <summary>
        /// A null group returns silently. Cancelling the passphrase prompt or the save dialog also
        /// ends without a message. Only InvalidOperationException and IOException from the
        /// controller are caught, traced and reported; any other exception reaches the caller.
        /// </summary>
        internal static void ExportGroup(IWin32Window owner, ManagedGroupDetails managedGroupDetails)
        {
            if (managedGroupDetails == null)
            {
                return;
            }

            // This is only a warning. The export continues after the message is dismissed.
            if (managedGroupDetails.ContainsNestedMachineGroups())
            {
                STMessageBox.Show(
                    owner,
                    string.Format(
                        CultureInfo.CurrentCulture,
                        FormResources.ExportWarningNestedMachineGroupExists_1,
                        Environment.NewLine),
                    FormResources.ExportWarningCaption);
            }

            // The prompt is disposed only after the export finishes, because the passphrase it
            // returned is used inside this block.
            using (EnterPassphrase prompt = new EnterPassphrase())
            {
                SecureString passphrase = prompt.GetPassphraseForExport(owner);
                // A null passphrase ends the export before the save dialog is shown.
                if (passphrase == null)
                {
                    return;
                }

                string filter = FileDialogExtensions.GetFilterItem(FormResources.MachineGroupFile, FormResources.StarDotMg);
                string title = FormResources.ExportGroupItemsAs;
                string directoryPath = string.Empty;

                const int Default = 0;
                var fileName = FileDialogExtensions.SaveFile(filter, Default, title, directoryPath, managedGroupDetails.Name);
                // A null or empty name means no path was chosen, so nothing is written.
                if (!string.IsNullOrEmpty(fileName))
                {
                    try
                    {
                        ManagedGroupExportController controller = new ManagedGroupExportController(managedGroupDetails);
                        controller.ExportGroupToFile(fileName, passphrase);
                    }
                    catch (InvalidOperationException e)
                    {
                        Trace.Out().Error(e);
                        STMessageBox.Show(owner, FormResources.ExportErrorCreatingFile, FormResources.ExportErrorCaption);
                    }
                    catch (IOException e)
                    {
                        Trace.Out().Error(e);
                        STMessageBox.Show(owner, FormResources.ExportErrorWritingFile, FormResources.ExportErrorCaption);
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Unable to handle null strings or custom exception handling methods from controller calls.")]
        internal static async Task<Tuple<ManagedGroupDetails, ImportMachineGroupConflictAction>> ImportGroupAsync(IWin32Window owner)
        {
            ManagedGroupDetails groupToImport = null;
            string filter = FileDialogExtensions.GetFilterItem(FormResources.MachineGroupFile, FormResources.StarDotMg);
            string title = FormResources.ImportGroupItemsFrom;
            string directoryPath = string.Empty;

            const int Default = 0;
            var fileName = FileDialogExtensions.OpenFile(true, filter, Default, title, directoryPath, string.Empty);

            if (!string.IsNullOrEmpty(fileName))
            {
                using (EnterPassphrase prompt = new EnterPassphrase())
                {
                    SecureString passphrase = prompt.GetPassphraseForImport(owner);
                    // Cancelling the passphrase leaves groupToImport null, which the check below
                    // turns into a null result.
                    if (passphrase != null)
                    {
                        // The four caught exception types map to two messages: IOException reports
                        // a read error, and the other three report a decryption error. Unlike
                        // export, nothing is traced here.
                        try
                        {
                            groupToImport = await ManagedGroupExportController.ImportGroupFromFileAsync(fileName, passphrase, CancellationToken.None).ConfigureAwait(true);
                        }
                        catch (IOException)
                        {
                            STMessageBox.Show(owner, FormResources.ImportErrorReadingFile, FormResources.ImportErrorCaption);

                            return null;
                        }
                        catch (InvalidDataException)
                        {
                            STMessageBox.Show(owner, FormResources.ImportErrorDecryptingFile, FormResources.ImportErrorCaption);

                            return null;
                        }
                        catch (InvalidOperationException)
                        {
                            STMessageBox.Show(owner, FormResources.ImportErrorDecryptingFile, FormResources.ImportErrorCaption);

                            return null;
                        }
                        catch (CryptographicException)
                        {
                            STMessageBox.Show(owner, FormResources.ImportErrorDecryptingFile, FormResources.ImportErrorCaption);

                            return null;
                        }
                    }
                }
            }

            // This one check covers all three cases: no file chosen, passphrase cancelled, or
            // nothing returned from the controller.
            if (groupToImport == null)
            {
                return null;
            }

            // Every nested group reference is replaced by a reference to a local group of the same
            // name. References with no local match are removed and returned here.
            var missingNestedMachineGroupsList = await LinkNestedMachineGroupsAsync(groupToImport).ConfigureAwait(true);

            // Missing nested groups produce a warning, and the import continues unless the warning
            // left the group with no filters at all.
            if (missingNestedMachineGroupsList.Count > 0)
            {
                STMessageBox.Show(owner, string.Format(
                    CultureInfo.CurrentCulture,
                    FormResources.ImportWarningNestedMachineGroupMissing_3,
                    FormatNestedMachineGroupList(missingNestedMachineGroupsList),
                    groupToImport.Name,
                    Environment.NewLine), FormResources.ImportWarningCaption);

                // The count is taken after the missing references were removed. Example: a group
                // whose only two filters were nested groups that are both missing has 0 filters
                // left, so the import is refused and null is returned.
                if (groupToImport.SelectDiscoveryFilters().Count == 0)
                {
                    STMessageBox.Show(owner, string.Format(CultureInfo.CurrentCulture, FormResources.MachineGroupEmpty_1, groupToImport.Name), FormResources.ImportErrorCaption);

                    return null;
                }
            }

            // Credential mapping runs on the default context through RunOnDefaultAsync. The outer
            // ConfigureAwait(true) then returns control to the UI context for the prompts that
            // follow.
            await ThreadingExtensions.RunOnDefaultAsync(async () => await ManagedGroupDetails.MapCredentialsAsync(groupToImport, CredentialOwnerContext.GetCurrent(), CancellationToken.None).ConfigureAwait(false), CancellationToken.None).ConfigureAwait(true);

            var name = groupToImport.ToMachineGroupName();
            // A non-null summary means a group with the converted name already exists.
            var summary = await MachineGroupController.FindSummariesByNameAsync(name, CancellationToken.None).ConfigureAwait(true);

            // If we already have a managed group with the same name, ask the user if we should overwrite, rename or do nothing with this group
            if (summary != null)
            {
                var action = UserPrompt.ImportingMachineGroupConflict(owner, name);
                switch (action)
                {
                    case ImportMachineGroupConflictAction.OverwriteExisting:
                        // The existing group is removed before the save, so the imported group
                        // takes its name.
                        await MachineGroupController.RemoveAsync(summary).ConfigureAwait(true);
                        await ThreadingExtensions.RunOnDefaultAsync(async () => await groupToImport.SaveAsync(CredentialOwnerContext.GetCurrent(), CancellationToken.None).ConfigureAwait(false), CancellationToken.None).ConfigureAwait(true);

                        return Tuple.Create(groupToImport, action);
                    case ImportMachineGroupConflictAction.ImportWithNewName:
                        // The format resource receives the original name and the current local
                        // time in the short time pattern, so the saved copy does not clash with
                        // the existing group.
                        groupToImport.Name = string.Format(
                            CultureInfo.CurrentCulture, FormResources.XimportedAtY, name, DateTime.Now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern, System.Globalization.DateTimeFormatInfo.CurrentInfo));
                        await ThreadingExtensions.RunOnDefaultAsync(async () => await groupToImport.SaveAsync(CredentialOwnerContext.GetCurrent(), CancellationToken.None).ConfigureAwait(false), CancellationToken.None).ConfigureAwait(true);

                        return Tuple.Create(groupToImport, action);
                    // Any other action saves nothing and falls through to return null.
                    default:
                        break;
                }

                return null;
            }

            // No conflict was found, so the group is saved as-is and reported with action None.
            await ThreadingExtensions.RunOnDefaultAsync(async () => await groupToImport.SaveAsync(CredentialOwnerContext.GetCurrent(), CancellationToken.None).ConfigureAwait(false), CancellationToken.None).ConfigureAwait(true);
            return Tuple.Create(groupToImport, ImportMachineGroupConflictAction.None);
        }

        /// <summary>
        /// Returns the accepted entries in file order. Rejections and read failures are collected
        /// into one text that is shown once, together with the "all others imported" note, instead
        /// of stopping the parse.
        /// </summary>
        internal static IList<string> ParseFiltersFromFile(
            IWin32Window owner,
            string fileName,
            DiscoveryFilterType type)
        {
            var filterNamesToInsert = new List<string>();

            StringBuilder errorMessages = new StringBuilder();
            // The match ignores case, so "disk.vmx" and "DISK.VMX" both take this branch. The
            // chosen file itself becomes the single offline image entry, and its contents are not
            // read.
            if (String.Equals(Path.GetExtension(fileName), ".VMX", StringComparison.OrdinalIgnoreCase))
            {
                if (IsValidOfflineImage(fileName, errorMessages))
                {
                    filterNamesToInsert.Add(fileName);
                }
            }
            else
            {
                try
                {
                    // The whole file is read into items before any validation. A read failure
                    // therefore leaves the list empty.
                    var itemsToInsert = ReadAllItemsFromFile(fileName);
                    foreach (string currentLine in itemsToInsert)
                    {
                        // Types not listed here, such as ManagedGroup, reach default and are
                        // dropped without an error message.
                        switch (type)
                        {
                            case DiscoveryFilterType.HostName:
                                ParseMachineName(currentLine, errorMessages, filterNamesToInsert);
                                break;
                            case DiscoveryFilterType.Domain:
                                ParseDomain(currentLine, errorMessages, filterNamesToInsert);
                                break;
                            case DiscoveryFilterType.IPRange:
                                ParseIPRange(currentLine, errorMessages, filterNamesToInsert);
                                break;
                            case DiscoveryFilterType.IPAddress:
                                ParseIPAddress(currentLine, errorMessages, filterNamesToInsert);
                                break;
                            case DiscoveryFilterType.OfflineImage:
                                if (IsValidOfflineImage(currentLine, errorMessages))
                                {
                                    filterNamesToInsert.Add(currentLine);
                                }

                                break;
                            case DiscoveryFilterType.OfflineImageFolder:
                                if (IsValidOfflineDirectory(currentLine, errorMessages))
                                {
                                    filterNamesToInsert.Add(currentLine);
                                }

                                break;
                            default:
                                break;
                        }
                    }
                }
                catch (IOException e)
                {
                    // Each listed failure is logged and its message added to the error text, so
                    // the caller still receives a list rather than an exception.
                    Trace.Out().Error(e);
                    errorMessages.AppendLine(e.Message);
                }
                catch (UnauthorizedAccessException e)
                {
                    Trace.Out().Error(e);
                    errorMessages.AppendLine(e.Message);
                }
                catch (NotSupportedException e)
                {
                    Trace.Out().Error(e);
                    errorMessages.AppendLine(e.Message);
                }
                catch (SecurityException e)
                {
                    Trace.Out().Error(e);
                    errorMessages.AppendLine(e.Message);
                }
                catch (ArgumentException e)
                {
                    Trace.Out().Error(e);
                    errorMessages.AppendLine(e.Message);
                }
                finally
                {
                    // This runs after validation or after a caught failure, and shows a dialog
                    // only when some error text was collected.
                    if (errorMessages.Length > 0)
                    {
                        errorMessages.AppendLine().AppendLine();
                        errorMessages.Append(FormResources.AllOthersImported);
                        Errors.Display(owner, errorMessages.ToString(), PropertiesController.GetApplicationName());
                    }
                }
            }

            return filterNamesToInsert;
        }

        /// <summary>
        /// Builds one group name per line for insertion into the missing-groups warning.
        /// </summary>
        private static string FormatNestedMachineGroupList(IReadOnlyList<DiscoveryFilter> nestedMachineGroupList)
        {
            var nestedMachineGroupStringBuilder = new StringBuilder();
            foreach (var nestedMachineGroup in nestedMachineGroupList)
            {
                nestedMachineGroupStringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0}{1}", nestedMachineGroup.Name, Environment.NewLine);
            }

            return nestedMachineGroupStringBuilder.ToString();
        }

        private static bool IsLineLengthValid(string currentLine)
        {
            // Accepts lengths 1 to 254. A 255-character name fails, and so does an empty or null
            // one.
            return !string.IsNullOrEmpty(currentLine) && currentLine.Length < 255;
        }

        /// <summary>
        /// Checks only that the path can be resolved to a full path (relative paths resolve against
        /// the current directory). The directory is not required to exist. Any of the four caught
        /// exceptions yields false.
        /// </summary>
        private static bool IsValidDirectoryPath(string directoryPath)
        {
            try
            {
                if (string.IsNullOrEmpty(directoryPath))
                {
                    return false;
                }

                string fullDirectoryPath = Path.GetFullPath(directoryPath);
                if (!string.IsNullOrEmpty(fullDirectoryPath))
                {
                    return true;
                }
            }
            catch (IOException)
            {
            }
            catch (SecurityException)
            {
            }
            catch (NotSupportedException)
            {
            }
            catch (ArgumentException)
            {
            }

            return false;
        }

        /// <summary>
        /// A bare file name fails because its directory part is empty. For example, "image.vmx" is
        /// rejected while "C:\vm\image.vmx" passes. A null path throws ArgumentNullException, which
        /// is caught as ArgumentException and gives false.
        /// </summary>
        private static bool IsValidFilePath(string fileName)
        {
            try
            {
                string fullPath = Path.GetFullPath(fileName);
                string directoryName = Path.GetDirectoryName(fileName);
                string name = Path.GetFileName(fileName);
                if (!string.IsNullOrEmpty(fullPath) && !string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(directoryName))
                {
                    return true;
                }
            }
            catch (IOException)
            {
            }
            catch (SecurityException)
            {
            }
            catch (NotSupportedException)
            {
            }
            catch (ArgumentException)
            {
            }

            return false;
        }

        /// <summary>
        /// Accepts any text that IPAddress.TryParse accepts, whether IPv4 or IPv6.
        /// </summary>
        private static bool IsValidIPAddressForImport(string ipAddress)
        {
            System.Net.IPAddress temp;
            return System.Net.IPAddress.TryParse(ipAddress, out temp);
        }

        private static bool IsValidOfflineDirectory(string offlineDirectory, StringBuilder errorMessages)
        {
            // An empty entry is rejected without adding an error line.
            if (string.IsNullOrEmpty(offlineDirectory))
            {
                return false;
            }

            if (!IsValidDirectoryPath(offlineDirectory) && !string.IsNullOrEmpty(offlineDirectory) && offlineDirectory.Length > 0)
            {
                // The format receives an empty string as its first argument and the rejected path
                // as its second.
                errorMessages.Append(string.Format(
                    CultureInfo.CurrentCulture, FormResources.OfflineDirectoryLengthInvalid + Environment.NewLine, string.Empty, offlineDirectory));

                return false;
            }

            return true;
        }

        private static bool IsValidOfflineImage(string fileName, StringBuilder errorMessages)
        {
            // An empty name is rejected silently. Only a name that fails the path check adds an
            // error line.
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            if (!IsValidFilePath(fileName))
            {
                errorMessages.Append(string.Format(
                    CultureInfo.CurrentCulture, FormResources.OfflineImageNameLengthInvalid + Environment.NewLine, string.Empty, fileName));

                return false;
            }

            return true;
        }

        /// <summary>
        /// Works through the group's ManagedGroup filters. Each one is removed; if a local group
        /// with that name exists, a reference to it is added back, and otherwise the filter is
        /// collected as missing. ConfigureAwait(false) means the continuations here need not run on
        /// the UI thread.
        /// </summary>
        private static async Task<List<DiscoveryFilter>> LinkNestedMachineGroupsAsync(ManagedGroupDetails managedGroupDetails)
        {
            var discoveryFilterList = managedGroupDetails.SelectDiscoveryFilters();
            var missingNestedMachineGroups = new List<DiscoveryFilter>();

            foreach (var nestedGroupDiscoveryFilter in discoveryFilterList.Where(filter => filter.Category == DiscoveryFilterType.ManagedGroup))
            {
                managedGroupDetails.RemoveDiscoveryFilter(nestedGroupDiscoveryFilter);

                if (await MachineGroupController.DoesGroupExistAsync(nestedGroupDiscoveryFilter.Name).ConfigureAwait(false))
                {
                    var nestedMachineGroupDetails = await MachineGroupController.FindDetailsByNameAsync(nestedGroupDiscoveryFilter.Name, CancellationToken.None).ConfigureAwait(false);

                    // The re-added reference takes the local group's name and id and is always
                    // marked not excluded, whatever the imported filter held.
                    managedGroupDetails.AddDiscoveryFilter(nestedMachineGroupDetails.Name, DiscoveryFilterType.ManagedGroup, false, nestedMachineGroupDetails.Id);
                }
                else
                {
                    missingNestedMachineGroups.Add(nestedGroupDiscoveryFilter);
                }
            }

            return missingNestedMachineGroups;
        }

        /// <summary>
        /// Checks length first, then characters. Each rejected line adds exactly one error line,
        /// and only lines that pass both checks are kept.
        /// </summary>
        private static void ParseDomain(string currentLine, StringBuilder errorMessages, ICollection<string> filterNamesToInsert)
        {
            if (!IsLineLengthValid(currentLine))
            {
                errorMessages.AppendFormat(CultureInfo.CurrentCulture, FormResources.DomainNameLengthInvalid_2 + Environment.NewLine, string.Empty, currentLine);
            }
            else if (!IPValidation.ValidNetworkCharacters(currentLine))
            {
                errorMessages.AppendFormat(CultureInfo.CurrentCulture, FormResources.DomainNameInvalidCharacters_2, currentLine, FormResources.InvalidCharacters).AppendLine();
            }
            else
            {
                filterNamesToInsert.Add(currentLine);
            }
        }

        private static void ParseIPAddress(string currentLine, StringBuilder errorMessages, ICollection<string> filterNamesToInsert)
        {
            currentLine = currentLine.Replace(" ", string.Empty);
            if (System.Net.IPAddress.TryParse(currentLine, out var ipToInsert))
            {
                // Only IPv4 and IPv6 addresses are kept. Any other parsed family is reported as
                // unsupported.
                if (ipToInsert.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork || ipToInsert.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                {
                    filterNamesToInsert.Add(currentLine);
                }
                else
                {
                    errorMessages.AppendFormat(CultureInfo.CurrentCulture, FormResources.IsUnsupported_1, currentLine).AppendLine();
                }
            }
            else
            {
                errorMessages.AppendFormat(CultureInfo.CurrentCulture, FormResources.IsNotAValidIPAddress_1, currentLine).AppendLine();
            }
        }

        private static void ParseIPRange(string currentLine, StringBuilder errorMessages, ICollection<string> filterNamesToInsert)
        {
            currentLine = currentLine.Replace(" ", string.Empty);
            var validationMessage = ValidateIPRangeInput(currentLine);

            if (string.IsNullOrEmpty(validationMessage))
            {
                filterNamesToInsert.Add(currentLine);
            }
            else
            {
                errorMessages.AppendLine(validationMessage);
            }
        }

        private static void ParseMachineName(string currentLine, StringBuilder errorMessages, ICollection<string> filterNamesToInsert)
        {
            // Uses the same length and character rules as domains, but reports them with the
            // machine-name messages.
            if (!IsLineLengthValid(currentLine))
            {
                errorMessages.AppendFormat(CultureInfo.CurrentCulture, FormResources.MachineNameLengthInvalid + Environment.NewLine, string.Empty, currentLine);
            }
            else
            {
                if (!IPValidation.ValidNetworkCharacters(currentLine))
                {
                    errorMessages.AppendFormat(CultureInfo.CurrentCulture, FormResources.MachineNameInvalidCharacters_2, currentLine, FormResources.InvalidCharacters).AppendLine();
                }
                else
                {
                    filterNamesToInsert.Add(currentLine);
                }
            }
        }

        /// <summary>
        /// Each line is split on commas, trimmed, and stripped of blank items. For example, the
        /// line "a, b,,c " yields "a", "b" and "c".
        /// </summary>
        private static IList<string> ReadAllItemsFromFile(string fileName)
        {
            var items = new List<string>();
            IOExtensions.ApplyActionToFileLines(
                fileName,
                line => items.AddRange(line.Split(new[] { ',' })
                    .Select(s => s.Trim())
                    .Where(s => !string.IsNullOrWhiteSpace(s))));

            return items;
        }

        /// <summary>
        /// Returns an empty string for a valid range, otherwise the message to show.
        /// </summary>
        private static string ValidateIPRangeInput(string ipAddress)
        {
            if (string.IsNullOrEmpty(ipAddress))
            {
                return string.Format(CultureInfo.CurrentCulture, FormResources.IPRangeInvalidAddresses, ipAddress, ipAddress);
            }

            var ipAddressParts = ipAddress.Split(new[] { '-' });
            if (ipAddressParts.Length != 2)
            {
                return string.Format(CultureInfo.CurrentCulture, FormResources.IPRangeInvalidAddresses, ipAddress, ipAddress);
            }

            // The end address is checked for IPv6 only when the start parses. For "abc-::1", this
            // block is skipped and the check below reports "abc" as invalid instead.
            if (System.Net.IPAddress.TryParse(ipAddressParts[0], out var ipAddressPart))
            {
                if (ipAddressPart.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                {
                    return string.Format(CultureInfo.CurrentCulture, FormResources.OnlyIPv4AddressRangesSupported_2, ipAddressParts[0], ipAddressParts[1]);
                }

                if (System.Net.IPAddress.TryParse(ipAddressParts[1], out ipAddressPart) && ipAddressPart.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                {
                    return string.Format(CultureInfo.CurrentCulture, FormResources.OnlyIPv4AddressRangesSupported_2, ipAddressParts[0], ipAddressParts[1]);
                }
            }

            string invalidIpAddresses = string.Empty;

            if (!IsValidIPAddressForImport(ipAddressParts[0]))
            {
                invalidIpAddresses = ipAddressParts[0] + ", ";
            }

            if (!IsValidIPAddressForImport(ipAddressParts[1]))
            {
                invalidIpAddresses += ipAddressParts[1] + ", ";
            }

            if (string.IsNullOrEmpty(invalidIpAddresses))
            {
                // The range helper is called with the end address first. A true result produces
                // the swapped-range message.
                if (IPValidation.IsValidIPAddressRange(ipAddressParts[1], ipAddressParts[0]))
                {
                    return string.Format(CultureInfo.CurrentCulture, FormResources.IPRangeInvalidSwapped, ipAddress, ipAddressParts[0], ipAddressParts[1]);
                }
            }
            else
            {
                return string.Format(CultureInfo.CurrentCulture, FormResources.IPRangeInvalidAddresses, ipAddress, invalidIpAddresses.Substring(0, invalidIpAddresses.Length - 2));
            }

            return string.Empty;
        }
    }
}
