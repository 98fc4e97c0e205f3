/*
 * Saves and restores per-user console settings as the XML part "protect/userSettings.xml" inside a
 * backup package. Backup writes a root user element with the current account's SID, domain and
 * name, followed by an options element copied from the current user's registry options key.
 * RestoreAsync reads that part back, which also writes any stored option values into the registry.
 * It then compares the stored SID and account name with the current ones and, for each that
 * differs, updates the database in its own committed transaction. Part path, attribute names and
 * registry value names must match between the writing and reading methods.
 */
using System;
using System.Globalization;
using System.IO.Packaging;
using System.Security;
using System.Runtime.InteropServices;
using System.Xml;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;

using Microsoft.Win32.SafeHandles;

using MELRERO.Cloud.Client;
using MELRERO.Core;
using MELRERO.Core.Win32;
using MELRERO.Core.Xml;
using MELRERO.Data;
using MELRERO.Data.Protect;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Configuration;
using MELRERO.Backup.Protect.DbAccess;
using System.Threading.Tasks;
using System.Threading;

namespace MELRERO.Backup.Protect
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;

    static class User
    {
        /// <summary>
        /// Identity recorded at backup time, read back by RestoreUserOptions and compared by
        /// RestoreAsync with the account running the restore.
        /// </summary>
        struct UserSettings
        {
            internal SecurityIdentifier Sid;
            internal string UserDomain;
            internal string UserName;
        }

        /// <summary>
        /// Writes a single user element, with an optional options child, into a new package part.
        /// </summary>
        internal static void Backup(BackupPackage package, CancellationToken cancellationToken)
        {
            Trace.Out().Information("Starting backup of user settings.");
            // The writer is disposed before the part stream, so the XML is flushed into the part
            // before the part is closed.
            using (var stream = package.AddPart(
                "protect/userSettings.xml", CompressionOption.Normal))
            using (var writer = XmlWriter.Create(stream))
            {
                // Write the header
                writer.WriteStartDocument();
                writer.WriteStartElement("user");

                // Get user's SID
                var account = WindowsAccount.Parse(LegacyContext.CreatorName);
                // The SID comes from the running process's user, while domain and name come from
                // parsing LegacyContext.CreatorName; RestoreAsync compares against these same two
                // sources.
                writer.WriteAttributeString("sid", MELRERO.Core.EnvironmentExtensions.GetUserSid().Value);
                writer.WriteAttributeString("userDomain", account.Domain);
                writer.WriteAttributeString("userName", account.UserName);

                // Cancellation is checked only here, so a cancel requested during option
                // serialization does not stop the backup.
                cancellationToken.ThrowIfCancellationRequested();
                SerializeUserOptions(writer);

                // Write the footer
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            Trace.Out().Information("Finished backup of user settings.");
        }

        /// <summary>
        /// Restores the options into the registry, then repairs database references to the old SID
        /// and old account name.
        /// </summary>
        internal static async Task RestoreAsync(BackupPackage package, CancellationToken cancellationToken)
        {
            Trace.Out().Information("Starting restore of user settings.");
            // Without the part nothing is changed, neither registry nor database.
            if (!package.PartExists("protect/userSettings.xml"))
            {
                Trace.Out().Information("Part '{0}' does not exist, " +
                    "user settings will not be restored.", "protect/userSettings.xml");
                return;
            }

            // Read user settings to memory
            var originalSettings = RestoreUserOptions(package);

            // Compare SIDs
            if (originalSettings.Sid.Equals(MELRERO.Core.EnvironmentExtensions.GetUserSid()))
            {
                // Equal SIDs mean the database already refers to the current account, so no
                // transaction is opened.
                Trace.Out().Information("User SID has not changed, database update will be skipped.");
            }
            else
            {
                // Update user SID
                using (var tx = TransactionFactory.CreateCommittableTransaction())
                using (var conn = new Connection(DatabaseConfiguration.ConnectionString))
                {
                    // The connection is enlisted in tx, so the SID update takes effect only if
                    // CommitAsync below is reached.
                    await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                    var persist = new DatabasePersistManager(conn);
                    // Old and new SIDs are passed in their binary form rather than as strings.
                    await persist.UpdateUserSidAsync(
                        originalSettings.Sid.ToBinaryForm(),
                        MELRERO.Core.EnvironmentExtensions.GetUserSid().ToBinaryForm(),
                        cancellationToken).ConfigureAwait(false);

                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }

            // Parsed from the same source Backup used, so an unchanged account compares equal
            // here.
            var account = WindowsAccount.Parse(LegacyContext.CreatorName);
            // Ordinal, case-insensitive comparison: a stored user name "ADMIN" matches a current
            // "admin", and no update runs.
            if (String.Equals(originalSettings.UserDomain, account.Domain, StringComparison.OrdinalIgnoreCase) &&
                String.Equals(originalSettings.UserName, account.UserName, StringComparison.OrdinalIgnoreCase))
            {
                Trace.Out().Information("User domain and user name has not changed, " +
                    "database update will be skipped.");
            }
            else
            {
                // Update user name
                using (var tx = TransactionFactory.CreateCommittableTransaction())
                using (var conn = new Connection(DatabaseConfiguration.ConnectionString))
                {
                    // A separate transaction from the SID update, so a failure here leaves an
                    // already committed SID change in place.
                    await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                    var persist = new DatabasePersistManager(conn);
                    await persist.UpdateUserNameAsync(
                        originalSettings.UserDomain, originalSettings.UserName,
                        account.Domain, account.UserName,
                        cancellationToken).ConfigureAwait(false);

                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
            Trace.Out().Information("Finished restore of user settings.");
        }

        /// <summary>
        /// Returns the identity stored in the part and, as a side effect, writes every stored
        /// option value into the current user's registry options key.
        /// </summary>
        static UserSettings RestoreUserOptions(BackupPackage package)
        {
            // Skipping comments, processing instructions and whitespace lets MoveToContent and
            // Read land directly on the user and options elements.
            var settings = new XmlReaderSettings()
            {
                IgnoreComments = true,
                IgnoreProcessingInstructions = true,
                IgnoreWhitespace = true,
            };

            var originalSettings = new UserSettings();
            using (var partStream = package.GetPart("protect/userSettings.xml"))
            using (var xmlReader = XmlReader.Create(partStream, settings))
            {
                // The root must be a user element; anything else is reported as an invalid part.
                if (xmlReader.MoveToContent() != XmlNodeType.Element ||
                    xmlReader.Name != "user")
                {
                    throw new BackupException(
                        String.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.InvalidPart_1, "protect/userSettings.xml"));
                }

                // The sid attribute holds the string form of the SID written by Backup; a
                // malformed string makes the SecurityIdentifier constructor throw.
                originalSettings.Sid = new SecurityIdentifier(xmlReader.GetAttributeAsString("sid"));
                originalSettings.UserDomain = xmlReader.GetAttributeAsString("userDomain");
                originalSettings.UserName = xmlReader.GetAttributeAsString("userName");

                // When Backup found no registry key, the user element is written self-closing, so
                // the next Read reaches the end of the document and returns false; the identity is
                // returned and the registry is left untouched.
                if (xmlReader.Read() == false)
                {
                    return originalSettings;
                }

                // After the user start tag only an options element is accepted; any other node,
                // such as an explicit user end tag, throws.
                if (xmlReader.NodeType != XmlNodeType.Element ||
                    xmlReader.Name != "options")
                {
                    throw new BackupException(
                        String.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.InvalidPart_1, "protect/userSettings.xml"));
                }
                // CreateSubKey opens the key for writing, creating it if missing, so a restore on
                // a fresh profile still gets the options.
                using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Quamenia\\Security Controls\\Console\\Options"))
                {
                    // Restore name-value pairs
                    var browseListOnly = xmlReader.GetOptionalAttributeAsInt32("browseListOnly");
                    // Each value is written only if its attribute is present; values absent from
                    // the backup keep whatever the registry already holds.
                    if (browseListOnly != null)
                    {
                        key.SetValue("BrowseListOnly", browseListOnly);
                    }

                    // String attributes are stored as string registry values, matching the string
                    // casts used in SerializeUserOptions.
                    var currentLanguage = xmlReader.GetOptionalAttributeAsString("currentLanguage");
                    if (currentLanguage != null)
                    {
                        key.SetValue("CurrentLanguage", currentLanguage);
                    }

                    var defaultLangCode = xmlReader.GetOptionalAttributeAsString("defaultLangCode");
                    if (defaultLangCode != null)
                    {
                        key.SetValue("DefaultLangCode", defaultLangCode);
                    }

                    var defaultLangList = xmlReader.GetOptionalAttributeAsString("defaultLangList");
                    if (defaultLangList != null)
                    {
                        key.SetValue("DefaultLangList", defaultLangList);
                    }

                    // Integer attributes are stored as 32-bit integer values, matching the Int32
                    // casts used when they were serialized.
                    var deploymentTemplateItem = xmlReader.GetOptionalAttributeAsInt32("deploymentTemplateItem");
                    if (deploymentTemplateItem != null)
                    {
                        key.SetValue("DeploymentTemplateItem", deploymentTemplateItem.Value);
                    }

                    var displayFileSizePrompt = xmlReader.GetOptionalAttributeAsInt32("displayFileSizePrompt");
                    if (displayFileSizePrompt != null)
                    {
                        key.SetValue("DisplayFileSizePrompt", displayFileSizePrompt.Value);
                    }

                    var disregardSupersedence = xmlReader.GetOptionalAttributeAsInt32("disregardSupersedence");
                    if (disregardSupersedence != null)
                    {
                        key.SetValue("DisregardSupersedence", disregardSupersedence.Value);
                    }

                    var helpSource = xmlReader.GetOptionalAttributeAsInt32("helpSource");
                    if (helpSource != null)
                    {
                        key.SetValue("HelpSource", helpSource.Value);
                    }

                    var promptForLanguage = xmlReader.GetOptionalAttributeAsInt32("promptForLanguage");
                    if (promptForLanguage != null)
                    {
                        key.SetValue("PromptForLanguage", promptForLanguage.Value);
                    }

                    var templateItem = xmlReader.GetOptionalAttributeAsInt32("templateItem");
                    if (templateItem != null)
                    {
                        key.SetValue("TemplateItem", templateItem.Value);
                    }
                }
            }
            // Reached after the options have been written to the registry.
            return originalSettings;
        }

        /// <summary>
        /// Copies known values from the current user's registry options key into an options element
        /// on the writer, which must be positioned inside the open user element.
        /// </summary>
        static void SerializeUserOptions(XmlWriter writer)
        {
            // OpenSubKey opens read-only and returns null when the key does not exist; no options
            // element is then written, which RestoreUserOptions accepts.
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Quamenia\\Security Controls\\Console\\Options"))
            {
                if (key == null)
                {
                    return;
                }
                writer.WriteStartElement("options");

                // GetValue returns null for a missing value name, so each absent value is simply
                // left out of the XML.
                object value;
                value = key.GetValue("BrowseListOnly");
                if (value != null)
                {
                    // XmlConvert formats the integer independent of culture, so it parses the same
                    // way on the restoring machine.
                    writer.WriteAttributeString("browseListOnly", XmlConvert.ToString((Int32)value));
                }
                value = key.GetValue("CurrentLanguage");
                if (value != null)
                {
                    // String values are written unchanged as attribute text; the XML writer
                    // escapes any special characters.
                    writer.WriteAttributeString("currentLanguage", (string)value);
                }
                value = key.GetValue("DefaultLangCode");
                if (value != null)
                {
                    writer.WriteAttributeString("defaultLangCode", (string)value);
                }
                value = key.GetValue("DefaultLangList");
                if (value != null)
                {
                    writer.WriteAttributeString("defaultLangList", (string)value);
                }
                value = key.GetValue("DeploymentTemplateItem");
                if (value != null)
                {
                    writer.WriteAttributeString("deploymentTemplateItem", XmlConvert.ToString((Int32)value));
                }
                value = key.GetValue("DisplayFileSizePrompt");
                if (value != null)
                {
                    writer.WriteAttributeString("displayFileSizePrompt", XmlConvert.ToString((Int32)value));
                }
                value = key.GetValue("DisregardSupersedence");
                if (value != null)
                {
                    writer.WriteAttributeString("disregardSupersedence", XmlConvert.ToString((Int32)value));
                }
                value = key.GetValue("HelpSource");
                if (value != null)
                {
                    writer.WriteAttributeString("helpSource", XmlConvert.ToString((Int32)value));
                }
                value = key.GetValue("PromptForLanguage");
                if (value != null)
                {
                    writer.WriteAttributeString("promptForLanguage", XmlConvert.ToString((Int32)value));
                }
                value = key.GetValue("TemplateItem");
                if (value != null)
                {
                    writer.WriteAttributeString("templateItem", XmlConvert.ToString((Int32)value));
                }
                // Closes options; Backup then closes the user element and the document.
                writer.WriteEndElement();
            }
        }
    }
}
