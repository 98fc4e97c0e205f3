/*
 * Pairs a credential usage record with the credential item it was found from, and exposes the
 * usage's entity ID and usage type directly so callers need not reach into the usage object.
 */
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.UI.Controllers.Credentials
{
    /// <summary>
    /// Holds the state data when finding an in-use credential.
    /// </summary>
    internal sealed class FindCredentialUsageState
    {
        #region Fields

        readonly EnvelopedCmsUserCredentialItem _sourceCredential;
        readonly UserCredentialUsage _usage;

        #endregion

        #region Constructors

        /// <summary>
        /// Both arguments are stored as given, with no argument checks.
        /// </summary>
        internal FindCredentialUsageState(UserCredentialUsage usage, EnvelopedCmsUserCredentialItem sourceCredential)
        {
            _usage = usage;
            _sourceCredential = sourceCredential;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads through to the stored usage on each access rather than copying the value at
        /// construction.
        /// </summary>
        internal object EntityId => _usage.EntityId;

        internal EnvelopedCmsUserCredentialItem SourceCredentialItem => _sourceCredential;

        internal UserCredentialUsage Usage => _usage;

        internal UserCredentialUsageType UsageType => _usage.UsageType;
        #endregion
    }
}
