/*
 * Saves and restores who owns the stored credentials, moving data between a backup package and the
 * credential database. Backup writes only the current owner's user and machine SIDs, as a plain
 * XML part. Restore reads either that owner part or an encrypted part that holds both an owner and
 * a credential list. It then updates the database in one transaction, passing the original and the
 * target SID pairs to the owner update and replacing user names and passwords for any listed
 * credentials. Each restore then calls the legacy migrator. Part names and XML element and
 * attribute names must match between the write and read sides.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using MELRERO.Backup.Protect.Properties;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Win32;
using MELRERO.Core.Xml;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Backup.Protect
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;

    internal static class Credentials
    {
        internal static void BackupUserCredentials(BackupPackage package, CancellationToken cancellationToken)
        {
            Trace.Out().Information("Starting backup of user credentials state.");
            // Cancellation is checked once, before the part is added, so a cancelled backup leaves
            // the package without the owner part.
            cancellationToken.ThrowIfCancellationRequested();
            var ownerSid = CredentialOwnerContext.GetCurrent();
            WriteCredentialsOwner(package, "protect/credentials/userCredentialsOwner.xml", ownerSid);

            Trace.Out().Information("Finished backup of user credentials state.");
        }

        /// <summary>
        /// Runs the persist manager's invalid-credential deletion inside its own transaction;
        /// CommitAsync is reached only if the delete completes without throwing or being cancelled.
        /// </summary>
        internal static async Task DeleteInvalidCredentialsAsync(CancellationToken cancellationToken)
        {
            Trace.Out().Information("Starting deletion of invalid credentials.");

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = new Connection(DatabaseConfiguration.ConnectionString))
            {
                // The connection is opened with the transaction, so the delete below runs under it
                // and is only committed by tx.CommitAsync.
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var mgr = new DbAccess.UserCredentialPersistManager(conn);
                await mgr.DeleteInvalidCredentialsAsync(cancellationToken).ConfigureAwait(false);

                await tx.CommitAsync().ConfigureAwait(false);
            }

            Trace.Out().Information("Finished deletion of invalid credentials.");
        }

        internal static async Task RestoreSharedCredentialsAsync(BackupPackage package, CancellationToken cancellationToken)
        {
            Trace.Out().Information("Starting restore of shared credentials.");
            // A missing shared part is not an error: the method returns before touching the
            // database, and the legacy migration for LocalSystem is skipped too.
            if (!package.PartExists("protect/credentials/sharedCredentials.bin"))
            {
                Trace.Out().Information("Part '{0}' does not exist, shared credentials will not be restored.", "protect/credentials/sharedCredentials.bin");
                return;
            }

            // The original owner comes from the root attributes of the same encrypted part that
            // holds the credential list.
            var sharedCredentials = ReadCredentials(package, "protect/credentials/sharedCredentials.bin", out var originalCredentialOwner);
            cancellationToken.ThrowIfCancellationRequested();

            // Shared credentials are reassigned to the LocalSystem SID held in _system, not to the
            // current user.
            var system = CredentialOwnerContext.GetFor(_system);
            await UpdateCredentialsAsync(sharedCredentials, originalCredentialOwner, system, cancellationToken).ConfigureAwait(false);

            // Migration runs only after UpdateCredentialsAsync has committed, and for the same
            // LocalSystem identity.
            await MELRERO.Security.Legacy.Migrator.MigrateCredentialsForUserAsync(_system, cancellationToken).ConfigureAwait(false);

            Trace.Out().Information("Finished restore of '{0}' shared credentials.", sharedCredentials.Count);
        }

        internal static async Task RestoreUserCredentialsAsync(BackupPackage package, CancellationToken cancellationToken)
        {
            Trace.Out().Information("Starting restore of user credentials.");
            // Restore proceeds if either part exists; only when both are missing is there nothing
            // to do.
            if (!package.PartExists("protect/credentials/userCredentialsOwner.xml")
                && !package.PartExists("protect/credentials/userCredentials.bin"))
            {
                Trace.Out().Information("Parts '{0}' and '{1}' do not exist, user credentials will not be restored.", "protect/credentials/userCredentialsOwner.xml", "protect/credentials/userCredentials.bin");
                return;
            }

            IReadOnlyList<DpapiCredential> userCredentials = Array.Empty<DpapiCredential>();
            CredentialOwner originalOwner;
            // The owner part takes precedence: when it exists the .bin part is not read even if
            // present, userCredentials stays empty and only ownership is remapped. The .bin part
            // is used only when the owner part is absent, and it supplies both the owner and the
            // credential list.
            if (package.PartExists("protect/credentials/userCredentialsOwner.xml"))
            {
                originalOwner = ReadCredentialsOwner(package, "protect/credentials/userCredentialsOwner.xml");
            }
            else
            {
                userCredentials = ReadCredentials(package, "protect/credentials/userCredentials.bin", out originalOwner);
            }
            cancellationToken.ThrowIfCancellationRequested();

            // The target owner is the current user's context, unlike the shared restore, which
            // uses LocalSystem.
            await UpdateCredentialsAsync(userCredentials, originalOwner, CredentialOwnerContext.GetCurrent(), cancellationToken).ConfigureAwait(false);

            await MELRERO.Security.Legacy.Migrator.MigrateCredentialsForCurrentUserAsync(cancellationToken).ConfigureAwait(false);

            // The logged count is the number of credentials read, so it is 0 whenever the owner
            // part was used.
            Trace.Out().Information("Finished restore of '{0}' user credentials.", userCredentials.Count);
        }

        /// <summary>
        /// Decrypts the part and expects a root 'userCredentials' element whose ownerSid and
        /// ownerMachineSid attributes become the out owner, followed by consecutive
        /// 'userCredential' elements that each carry uid, userName and password. A wrong root
        /// throws BackupException before the out parameter is assigned.
        /// </summary>
        private static List<DpapiCredential> ReadCredentials(BackupPackage package, string partName, out CredentialOwner credentialOwner)
        {
            var credentials = new List<DpapiCredential>();
            using (var encryptedPart = package.GetPartWithEncryption(partName))
            using (var reader = encryptedPart.Stream.CreateContentOnly())
            {
                if (reader.MoveToContent() != XmlNodeType.Element
                    || reader.Name != "userCredentials")
                {
                    throw new BackupException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidPart_1, partName));
                }

                // The SecurityIdentifier constructor throws on a string that is not a valid SID,
                // so a malformed owner aborts the restore.
                credentialOwner = new CredentialOwner(
                    new SecurityIdentifier(reader.GetAttributeAsString("ownerSid")),
                    new SecurityIdentifier(reader.GetAttributeAsString("ownerMachineSid")));

                // After this Read the reader is on the first child; the loop stops at the first
                // node whose name is not 'userCredential', such as the root's end tag.
                reader.Read(); // read node form within 'userCredentials' root
                while (reader.Name == "userCredential")
                {
                    // User name and password are kept only as the byte arrays returned by
                    // ToProtectedByteArray, never as strings in the credential list.
                    var userName = reader.GetAttributeAsString("userName").ToProtectedByteArray();
                    var password = reader.GetAttributeAsString("password").ToProtectedByteArray();

                    // The Guid constructor throws FormatException on a malformed uid, which aborts
                    // the whole read.
                    var dpapiCred = new DpapiCredential(new Guid(reader.GetAttributeAsString("uid")), userName, password);
                    credentials.Add(dpapiCred);

                    reader.Read();
                }
            }

            return credentials;
        }

        /// <summary>
        /// Reads the owner part with plain GetPart, without decryption, which matches
        /// WriteCredentialsOwner adding it with AddPart rather than AddPartWithEncryption.
        /// </summary>
        private static CredentialOwner ReadCredentialsOwner(BackupPackage package, string partName)
        {
            using (var stream = package.GetPart(partName))
            using (var reader = stream.CreateContentOnly())
            {
                if (reader.MoveToContent() != XmlNodeType.Element
                    || reader.Name != "credentialsOwner")
                {
                    throw new BackupException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidPart_1, partName));
                }
                return new CredentialOwner(
                    new SecurityIdentifier(reader.GetAttributeAsString("ownerSid")),
                    new SecurityIdentifier(reader.GetAttributeAsString("ownerMachineSid")));
            }
        }

        /// <summary>
        /// Applies a restore in a single transaction. First the owner SID pair is remapped from the
        /// original to the current owner, with both passed in binary form. Then, only if
        /// credentials were supplied, they are staged into a temp table by bulk insert and applied
        /// by UpdateUserNamePasswordAsync. If any step throws, CommitAsync is not reached.
        /// </summary>
        private static async Task UpdateCredentialsAsync(
            IReadOnlyCollection<DpapiCredential> credentials,
            CredentialOwner originalCredentialOwner,
            CredentialOwner currentCredentialOwner,
            CancellationToken cancellationToken)
        {
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = new Connection(DatabaseConfiguration.ConnectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                var mgr = new DbAccess.UserCredentialPersistManager(conn);

                // 1. update OwnerSid and OwnerMachineSid
                await mgr.UpdateOwnerSidOwnerMachineSidAsync(
                    currentCredentialOwner.User.ToBinaryForm(), currentCredentialOwner.Machine.ToBinaryForm(),
                    originalCredentialOwner.User.ToBinaryForm(), originalCredentialOwner.Machine.ToBinaryForm(),
                    cancellationToken).ConfigureAwait(false);

                // 2. update UserName and Password
                if (credentials.Count > 0)
                {
                    await mgr.CreateTempTableAsync(cancellationToken).ConfigureAwait(false);

                    // Select is lazy, so the accessors are built only as BulkInsertAsync
                    // enumerates them; an empty collection never gets here, because the temp table
                    // step is skipped entirely.
                    var uca = credentials.Select(cred => new DbAccess.UserCredentialAccessor
                    {
                        Uid = cred.Uid,
                        UserName = cred.UserName,
                        Password = cred.Password,
                    });
                    await mgr.BulkInsertAsync(uca, cancellationToken).ConfigureAwait(false);
                    // Takes no data of its own; it runs after the temp table has been created and
                    // filled on this same connection and transaction.
                    await mgr.UpdateUserNamePasswordAsync(cancellationToken).ConfigureAwait(false);
                }

                await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Writes a credentialsOwner element with ownerSid and ownerMachineSid attributes, using
        /// normal compression and no encryption. ReadCredentialsOwner expects exactly this root
        /// name and these attribute names.
        /// </summary>
        private static void WriteCredentialsOwner(BackupPackage package, string partName, CredentialOwner credentialOwner)
        {
            using (var stream = package.AddPart(partName, System.IO.Packaging.CompressionOption.Normal))
            using (var writer = XmlWriter.Create(stream))
            {
                writer.WriteStartDocument();

                writer.WriteStartElement("credentialsOwner");
                // SIDs are written in their SDDL string form, which the SecurityIdentifier(string)
                // constructor parses back on restore.
                writer.WriteAttributeString("ownerSid", credentialOwner.User.ToString());
                writer.WriteAttributeString("ownerMachineSid", credentialOwner.Machine.ToString());
                writer.WriteEndElement();

                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Immutable holder for one parsed credential; the constructor stores the given array
        /// references as they are.
        /// </summary>
        private readonly struct DpapiCredential
        {
            internal readonly byte[] Password;
            internal readonly Guid Uid;
            internal readonly byte[] UserName;

            internal DpapiCredential(Guid uid, byte[] userName, byte[] password)
            {
                Uid = uid;
                UserName = userName;
                Password = password;
            }
        }

        /// <summary>
        /// LocalSystem SID: the target owner for shared credentials and the identity passed to the
        /// legacy migration.
        /// </summary>
        private static readonly SecurityIdentifier _system = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
    }
}
