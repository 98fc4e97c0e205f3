/*
 * Maps a RegistrationResult onto RegisterAgentResult by copying its five properties one to one
 * under the same names; a null result throws through Argument.NotNull.
 */
using MELRERO.AgentSupport.Registration;
using MELRERO.Core;

namespace MELRERO.AgentSupport.Api.Models
{
	public static class RegistrationResultExtensions
	{
		public static RegisterAgentResult ToModel(this RegistrationResult response)
		{
			Argument.NotNull(response, "response");

			return new RegisterAgentResult
			{
				CertChain = response.CertChain,
				CertResponse = response.CertResponse,
				ConsoleCert = response.ConsoleCert,
				SupportRPUri = response.SupportRPUri,
				SupportStsUri = response.SupportStsUri,
			};
		}
	}
}
