/*
 * Administrator-only endpoints under v1.0/users. Both actions first resolve the caller's
 * credential user through the facade and return 400 when there is none. FindAsync then returns the
 * account names built from all certificates in a read-only user certificate store. SetupUserAsync
 * returns 200 once the lookup succeeds and does nothing more.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;

using MELRERO.BusinessObjects.Security;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Services.Api.Protect
{
  /// <remarks>
  /// This controller is a configuration controller. Do not add
  /// with AllowStatusRemediation or Auditor authorization.
  /// </remarks>
  [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
  [RoutePrefix("v1.0/users")]
  public sealed class UsersController : ApiController
  {
    /// <summary>
    /// A new facade is created for each controller instance; its certificate manager adapter is
    /// used to resolve the caller.
    /// </summary>
    private readonly ICredentialFacade _credentialFacade = CredentialFacade.Create();

    [HttpGet]
    [Route]
    public async Task<IHttpActionResult> FindAsync(CancellationToken cancellationToken)
    {
      try
      {
        var user = await this.GetCredentialUserForCallerAsync(_credentialFacade.UserCertificateManagerAdapter, cancellationToken).ConfigureAwait(true);
        if(user == null)
          return BadRequest();

        using (var userCertificateManager = UserCertificateManager.CreateReadOnly())
        {
          // The certificates found here are owned by this method, and the finally block disposes
          // them.
          var certificates = userCertificateManager.FindAll();
          try
          {
            // ToArray runs Build on every certificate while they are still undisposed. The
            // returned sequence then projects only the already-built accounts.
            var accounts = certificates
              .Select(CredentialUserAdapter.Build)
              .ToArray();
            return Ok(accounts.Select(x => x.AccountName));
          }
          finally
          {
            // Disposal runs even when Build throws partway through.
            foreach(var certificate in certificates)
              certificate.Dispose();
          }
        }
      }
      catch(Exception ex)
      {
        Trace.Out().Error(ex);
        throw;
      }
    }

    [HttpPost]
    [Route("create")]
    public async Task<IHttpActionResult> SetupUserAsync(CancellationToken cancellationToken)
    {
      try
      {
        // Resolving the caller is the only work this action does; a null result gives 400 and
        // anything else gives an empty 200.
        var user = await this.GetCredentialUserForCallerAsync(_credentialFacade.UserCertificateManagerAdapter, cancellationToken).ConfigureAwait(true);
        if(user == null)
          return BadRequest();

        return Ok();
      }
      catch(Exception ex)
      {
        Trace.Out().Error(ex);
        throw;
      }
    }
  }
}
