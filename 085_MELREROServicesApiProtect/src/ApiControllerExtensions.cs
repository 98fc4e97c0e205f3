/*
 * Controller extension helpers. They build 202 Accepted results from URI strings, build a 409
 * Conflict result with a negotiated body, and resolve the credential user for the calling Windows
 * account once that account's migration has run.
 */
using System;
using System.Net;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Results;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data.Services.Credentials;
using MELRERO.Security.Legacy;

namespace MELRERO.Services.Api.Protect
{
    internal static class ApiControllerExtensions
    {
        internal static AcceptedResult Accepted(this ApiController controller, string operationLocation) => new AcceptedResult(new Uri(operationLocation), null, controller);

        /// <summary>
        /// new Uri throws on a null or relative operationLocation string. A null location means no
        /// Location header is written.
        /// </summary>
        internal static AcceptedResult Accepted(this ApiController controller, string operationLocation, string location) => new AcceptedResult(new Uri(operationLocation), location == null ? null : new Uri(location), controller);

        internal static AcceptedNegotiatedContentResult<T> Accepted<T>(this ApiController controller, string operationLocation, string location, T content) => new AcceptedNegotiatedContentResult<T>(new Uri(operationLocation), location == null ? null : new Uri(location), content, controller);

        internal static NegotiatedContentResult<T> Conflict<T>(this ApiController controller, T content) => new NegotiatedContentResult<T>(HttpStatusCode.Conflict, content, controller);

        /// <summary>
        /// The caller's identity must be a WindowsIdentity, or the cast throws. The migration is
        /// awaited first, so GetFor looks up the caller's SID only after migration has finished.
        /// </summary>
        internal static async Task<CredentialUser> GetCredentialUserForCallerAsync(this ApiController apiController, IUserCertificateManagerAdapter userCertificateManagerAdapter, CancellationToken cancellationToken)
        {
            WindowsIdentity currentWindowsIdentity = (WindowsIdentity)apiController.User.Identity;
            UserMigrationFlyweight userMigrationFlyweight = new UserMigrationFlyweight(new Migrator(), userCertificateManagerAdapter, currentWindowsIdentity);
            await userMigrationFlyweight.MigrateUserAsync(cancellationToken).ConfigureAwait(false);
            return userCertificateManagerAdapter.GetFor(currentWindowsIdentity.User);
        }
    }
}
