/*
 * Serves one administrator-only GET endpoint that looks up the console certificate and returns it
 * as a model, or 404 when none is found. Any exception is traced and rethrown.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Web.Http;
using MELRERO.CA;
using MELRERO.Services.Api.Protect.Models;

namespace MELRERO.Services.Api.Protect
{
  [RoutePrefix("v1.0/configuration")]
  [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
  public sealed class ConfigurationController : ApiController
  {
    [HttpGet]
    [Route("certificate")]
    public IHttpActionResult FindCertificate()
    {
      try
      {
        // The certificate is disposed when this block exits, so the model has to be built inside
        // it.
        using (var certificate = ConsoleCertificateManager.FindConsoleCertificate())
        {
          if (certificate == null)
          {
            return NotFound();
          }

          return Ok(Certificate.ToModel(certificate));
        }
      }
      catch (Exception exception)
      {
        Trace.Out().Error(exception);
        throw;
      }
    }
  }
}
