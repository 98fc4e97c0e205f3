/*
 * Defines an operation that an ApiController can cancel or turn into an OperationStatus report.
 * Both methods are async and take a CancellationToken.
 */
namespace MELRERO.Services.Api.Protect
{
  using System;
  using System.Threading;
  using System.Threading.Tasks;
  using System.Web.Http;

  using MELRERO.BusinessObjects;
  using MELRERO.Console.Client;
  using MELRERO.Core;
  using MELRERO.Core.Threading;
  using MELRERO.Data;
  using MELRERO.Services.Api.Protect.Models;
  using MELRERO.Services.Api.Protect.Models.Nix;
  using MELRERO.Services.Api.Protect.Nix;

  internal interface IOperation
  {
    /// <summary>
    /// The credential id is nullable, so a caller may cancel without naming one.
    /// </summary>
    Task CancelAsync(ApiController controller, Guid? runAsCredentialId, CancellationToken cancellationToken);

    Task<OperationStatus> ToOperationStatusAsync(ApiController controller, CancellationToken cancellationToken);
  }
}
