/*
 * Raised when a claims principal cannot be used for an agent call. Deriving from
 * AuthenticationException lets handlers treat it as an authentication failure.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Authentication;
using System.Security.Claims;

namespace MELRERO.AgentSupport.Token
{
	/// <summary>
	/// Agent <see cref="ClaimsPrincipal">principal</see> is not valid for agent calls.
	/// </summary>
	[Serializable]
	public sealed class AgentClaimsException : AuthenticationException
	{
		public AgentClaimsException()
		{
		}

		/// <summary>
		/// Used only by serialization, which the Serializable attribute enables.
		/// </summary>
		private AgentClaimsException( SerializationInfo serializationInfo, StreamingContext context )
			: base( serializationInfo, context )
		{
		}

		public AgentClaimsException( string message )
			: base( message )
		{
		}

		public AgentClaimsException( string message, Exception innerException )
			: base( message, innerException )
		{
		}
	}
}
