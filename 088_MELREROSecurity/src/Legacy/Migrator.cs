/*
 * Moves a user's legacy credentials, whose password and username are protected byte arrays, into
 * the newer credential store, where passwords are enveloped CMS messages. The legacy rows for the
 * user and machine SID are read first, together with their usages. Each password is then
 * re-encrypted for the user's certificate, and also for the console certificate when the
 * credential is shared with the service. Usage entity ids of type 19 are rewritten to binary SIDs.
 * New credentials and usages are then written and the legacy rows deleted inside one transaction,
 * which is committed only after both steps succeed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;

using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Security;
using MELRERO.Core.Security.Cryptography;
using MELRERO.Core.Win32;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services;
using MELRERO.Data.Services.Credentials;
using MELRERO.CA;
using MELRERO.Security.Legacy.DbAccess;
using System.Security.Cryptography.X509Certificates;

namespace MELRERO.Security.Legacy;
public sealed class Migrator : IMigrator
{
    /// <summary>
    /// Stored as the username of any credential whose legacy password or username could not be
    /// decrypted, so such entries can still be identified after migration.
    /// </summary>
    public const string BadCredentialUsernameId = "1fe373b8-6d50-4e16-a2ff-825a62aae103";

    /// <summary>
    /// Migrates for the calling process's user SID with no impersonation, so decryption runs under
    /// the current identity.
    /// </summary>
    public static Task MigrateCredentialsForCurrentUserAsync(CancellationToken cancellationToken)
    {
        return MigrateCredentialsForUserAsync(EnvironmentExtensions.GetUserSid(), null, cancellationToken);
    }

    public static Task MigrateCredentialsForUserAsync(SecurityIdentifier user, CancellationToken cancellationToken)
    {
        return MigrateCredentialsForUserAsync(user, null, cancellationToken);
    }

    /// <summary>
    /// This path passes the identity along, so legacy data is decrypted while impersonating that
    /// user.
    /// </summary>
    Task IMigrator.MigrateCredentialsForUserAsync(WindowsIdentity windowsIdentity, CancellationToken cancellationToken)
    {
        return MigrateCredentialsForUserAsync(windowsIdentity.User, windowsIdentity, cancellationToken);
    }

    /// <summary>
    /// Writes each migrated credential, then its usages. The legacy entry is found again by the
    /// same ParentUid-or-Uid key the credential was given, and each legacy usage is expanded into
    /// one row per access kept by Filter. Example: a shared credential has two accesses; for most
    /// usage types Filter keeps one, so each usage yields one row, while types 14 and 18 yield
    /// none.
    /// </summary>
    private static async Task AddCredentialsAsync(Connection connection, IReadOnlyCollection<(CredentialAccessor cred, byte[][] accesses)> migrated, IReadOnlyCollection<(UserCredentialAccessor cred, UserCredentialUsageAccessor[] usages)> legacyCredentials, CancellationToken cancellationToken)
    {
        CredentialPersistManager credMgr = new CredentialPersistManager(connection);
        CredentialUsagePersistManager usageMgr = new CredentialUsagePersistManager(connection);
        foreach (var cred in migrated)
        {
            var legacyCred = cred;
            var vbc = new VarBinaryCollection(cred.accesses);
            Trace.Out().Verbose("Migrating {0} access(es) for '{1}'.", vbc.Count, cred.cred.Name);
            var insertedCred = await credMgr.InsertOrUpdateAsync(legacyCred.cred, vbc, cancellationToken).ConfigureAwait(false);
            // First throws if no legacy entry maps to the inserted Uid. The SelectMany result
            // selector copies the usage's type and entity id and stores the access as the subject
            // key identifier.
            var credUsages = legacyCredentials.First(legacy => (legacy.cred.ParentUid ?? legacy.cred.Uid) == insertedCred.Uid).usages.SelectMany(usage => Filter((UserCredentialUsageType)usage.UsageType, cred), (usage, access) => new CredentialUsageAccessor
            {
                CredentialId = insertedCred.Uid,
                SubjectKeyIdentifier = access,
                UsageType = usage.UsageType,
                EntityId = usage.EntityId
            }).ToArray();
            Trace.Out().Verbose("Migrating {0} usage(s) for '{1}'.", credUsages.Length, cred.cred.Name);
            // Skipping the call avoids an insert with an empty collection when every usage was
            // filtered out.
            if (credUsages.Length != 0)
                await usageMgr.InsertOrUpdateAsync(credUsages, cancellationToken).ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Removes the legacy rows by Uid on the caller's connection, so the deletion joins the same
    /// transaction as the inserts.
    /// </summary>
    private static async Task DeleteLegacyObjectsAsync(Connection connection, IReadOnlyCollection<Guid> ids, CancellationToken cancellationToken)
    {
        UserCredentialPersistManager persist = new UserCredentialPersistManager(connection);
        var col = new UidCollection(ids);
        await persist.DeleteObjectsAsync(col, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Chooses which recipient key identifiers a usage of the given type gets. With two accesses,
    /// the order is the one built in MigrateCredentials: index 0 is the user certificate and index
    /// 1 the console certificate. Types 14 and 18 get none, types 19, 2 and 1 get only index 1, and
    /// any other type gets only index 0. With a single access, the array is returned unchanged.
    /// </summary>
    private static byte[][] Filter(UserCredentialUsageType usageType, (CredentialAccessor cred, byte[][] accesses) credential)
    {
        if (usageType == (UserCredentialUsageType)14 || usageType == (UserCredentialUsageType)18)
        {
            Trace.Out().Verbose("Filtering all access for type '{0}' accesses for '{1}'.", usageType, credential.cred.Name);
            return Array.Empty<byte[]>();
        }

        if (credential.accesses.Length > 1)
        {
            if (usageType == (UserCredentialUsageType)19 || usageType == (UserCredentialUsageType)2 || usageType == (UserCredentialUsageType)1)
            {
                Trace.Out().Verbose("Filtering user access for type '{0}' accesses for '{1}'.", usageType, credential.cred.Name);
                return new[] { credential.accesses[1] };
            }
            else
            {
                Trace.Out().Verbose("Filtering service access for type '{0}' accesses for '{1}'.", usageType, credential.cred.Name);
                return new[] { credential.accesses[0] };
            }
        }

        return credential.accesses;
    }

    /// <summary>
    /// Re-encrypts one legacy password as enveloped CMS for the user certificate, and also for the
    /// console certificate when one is passed.
    /// </summary>
    private static byte[] DpapiToCms(WindowsIdentity windowsIdentity, byte[] legacyPassword, X509Certificate2 userCert, X509Certificate2 consoleCert)
    {
        byte[] ConvertToCms()
        {
            var data = SecureData.FromProtectedByteArray(legacyPassword);
            return consoleCert != null
                ? PasswordAdapter.ToEnvelopedCms(data, userCert, consoleCert)
                : PasswordAdapter.ToEnvelopedCms(data, userCert);
        }

        // With an identity, reading the legacy bytes and encrypting run impersonated under its
        // access token. With null, they run under the current identity.
        return windowsIdentity == null ? ConvertToCms() : WindowsIdentity.RunImpersonated(windowsIdentity.AccessToken, ConvertToCms);
    }

    /// <summary>
    /// Reads every legacy credential for this user and the local machine SID, then attaches to each
    /// the usages whose UserCredentialId equals its Id. The connection is closed before this
    /// pairing.
    /// </summary>
    private static async Task<(UserCredentialAccessor cred, UserCredentialUsageAccessor[] usages)[]> FindLegacyCredentialsAsync(SecurityIdentifier user, CancellationToken cancellationToken)
    {
        (IList<UserCredentialAccessor> creds, IList<UserCredentialUsageAccessor> usages) credsUsages;
        using (var conn = new Connection(DatabaseConfiguration.ConnectionString))
        {
            await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
            UserCredentialPersistManager mgr = new UserCredentialPersistManager(conn);
            credsUsages = await mgr.SelectByOwnerSidMachineSidAsync(user.ToBinaryForm(), EnvironmentExtensions.MachineSid.ToBinaryForm(), cancellationToken).ConfigureAwait(false);
        }

        return credsUsages.creds.Select(cred => (cred, credsUsages.usages.Where(ux => ux.UserCredentialId == cred.Id).ToArray())).ToArray();
    }

    /// <summary>
    /// Builds new credential records in input order. The user certificate is looked up once. The
    /// console certificate is looked up only when the first shared credential is met, reused after
    /// that, and disposed in the finally block.
    /// </summary>
    private static List<(CredentialAccessor cred, byte[][] accesses)> MigrateCredentials(SecurityIdentifier user, WindowsIdentity windowsIdentity, IReadOnlyCollection<UserCredentialAccessor> legacyCredentials)
    {
        List<(CredentialAccessor cred, byte[][] accesses)> migratedCredentials = new List<(CredentialAccessor, byte[][])>(legacyCredentials.Count);
        X509Certificate2 consoleCert = null;
        byte[][] cmsRecipients = null;
        try
        {
            using (var certMgr = UserCertificateManager.CreateReadOnly())
            {
                using var userCert = certMgr.Find(user);
                var userOnlyCms = new[] { userCert.GetSubjectKeyIdentifier().FromHexString() };
                foreach (UserCredentialAccessor credential in legacyCredentials)
                {
                    byte[] encryptedPassword;
                    string username;
                    try
                    {
                        // The consoleCert ??= assignment is evaluated before DpapiToCms runs, so
                        // the console certificate has already been fetched for a shared credential
                        // when its accesses are chosen below.
                        encryptedPassword = DpapiToCms(windowsIdentity, credential.Password, userCert, credential.SharedWithService ? consoleCert ??= ConsoleCertificateManager.FindConsoleCertificate() : null);
                        username = new string(credential.UserName.FromProtectedByteArray().ToClearTextCharArray());
                    }
                    catch (CryptographicException cex)
                    {
                        Trace.Out().Error(cex, "Could not decrypt credential id {0}.", credential.Id);
                        encryptedPassword = "dummyPassword".ToProtectedByteArray();
                        username = BadCredentialUsernameId;
                    }
                    CredentialAccessor cred = new CredentialAccessor
                    {
                        Uid = credential.ParentUid ?? credential.Uid,
                        Name = credential.Name,
                        UserName = username,
                        EncryptedPassword = encryptedPassword,
                        OwnerSid = credential.OwnerSid,
                        OwnerMachineSid = credential.OwnerMachineSid
                    };
                    byte[][] accesses;
                    if (!credential.SharedWithService)
                    {
                        accesses = userOnlyCms;
                    }
                    else
                    {
                        // The two-element array is built once and shared by every shared
                        // credential, with the user identifier first and the console identifier
                        // second.
                        accesses = cmsRecipients ??= new[] { userOnlyCms[0], consoleCert.GetSubjectKeyIdentifier().FromHexString() };
                    }
                    migratedCredentials.Add((cred, accesses));
                }
            }
        }
        finally
        {
            consoleCert?.Dispose();
        }

        return migratedCredentials;
    }

    /// <summary>
    /// Returns early, without opening a transaction, when nothing is found. Order matters:
    /// decryption happens before the transaction opens, and UpdateEntityId must run before
    /// AddCredentialsAsync copies each usage's EntityId.
    /// </summary>
    private static async Task MigrateCredentialsForUserAsync(SecurityIdentifier user, WindowsIdentity windowsIdentity, CancellationToken cancellationToken)
    {
        var trace = Trace.Out();
        using (trace.Operation(nameof(MigrateCredentialsForUserAsync)))
        {
            var legacyCredentials = await FindLegacyCredentialsAsync(user, cancellationToken).ConfigureAwait(false);
            Trace.Out().Information("{0} credential(s) identified to migrate.", legacyCredentials.Length);
            if (legacyCredentials.Length == 0)
                return;

            var migrated = MigrateCredentials(user, windowsIdentity, legacyCredentials.Select(cred => cred.cred).ToArray());
            UpdateEntityId(legacyCredentials);
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var conn = new Connection(DatabaseConfiguration.ConnectionString))
                {
                    await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                    await AddCredentialsAsync(conn, migrated, legacyCredentials, cancellationToken).ConfigureAwait(false);
                    await DeleteLegacyObjectsAsync(conn, legacyCredentials.Select(cred => cred.cred.Uid).ToArray(), cancellationToken).ConfigureAwait(false);
                    // If any step above throws, the commit is never reached and the transaction is
                    // disposed uncommitted.
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }
    }

    /// <summary>
    /// For usages of type 19, the entity id is read as a SID string and replaced in the usage data
    /// by its binary form. Usages of other types are left unchanged.
    /// </summary>
    private static void UpdateEntityId(IReadOnlyList<(UserCredentialAccessor cred, UserCredentialUsageAccessor[] usages)> legacyCredentials)
    {
        foreach (var cred in legacyCredentials)
        {
            foreach (var usage in cred.usages)
            {
                if (usage.UsageType == 19)
                {
                    var sid = new SecurityIdentifier((string)usage.EntityId);
                    usage._data.EntityId = sid.ToBinaryForm();
                }
            }
        }
    }
}
