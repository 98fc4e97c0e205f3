using System.Threading;
using System.Threading.Tasks;
using MELRERO.Engines;

 
namespace MELRERO.AgentSupport.OpenIdServer
{
    /// <summary>
    /// Defines methods for OpenId Connect client validation
    /// </summary>
    public interface IClientValidator
    {
        /// <summary>
        /// Validates name and password of the OpenId Connect client
        /// </summary>
        /// <param name="userName">Proposed user name</param>
        /// <param name="password">Proposed password</param>
        /// <param name="scope">Validated scope for the OpenId Connect client</param>
        /// <param name="cancellationToken">Current operation cancellation token</param>
        /// <returns>Task with validation results</returns>
        Task<ClientValidationResult> ValidateAsync(Site userName, string password, string scope, CancellationToken cancellationToken);
    }
}
