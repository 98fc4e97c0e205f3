using System;
using System.Linq;
using System.Security.Claims;
using MELRERO.Agent.Common;
using MELRERO.Core;
using MELRERO.Engines;

namespace MELRERO.AgentSupport.Token
{
	/// <summary>
	/// <see cref="ClaimsPrincipal"/> extensions.
	/// </summary>
	public static class ClaimsIdentityExtensions
	{
		/// <summary>
		/// Extracts required information for agent calls from principal identity and claims.
		/// </summary>
		/// <param name="claimsPrincipal">Principal's claims and identity information.</param>
		/// <returns>Agent call identity.</returns>
		/// <exception cref="AgentClaimsException">Principal doesn't contain agent's claims required to evaluate the incoming call.</exception>
		public static AgentCallIdentity ExtractAgentCallIdentity( this ClaimsPrincipal claimsPrincipal )
		{
			// The default site parameter that names the owning console.
			return ExtractAgentCallIdentity( claimsPrincipal, "owningConsole" );
		}

		/// <summary>
		/// Extracts required information for agent calls from principal identity and claims.
		/// </summary>
		/// <param name="claimsPrincipal">Principal's claims and identity information.</param>
		/// <param name="owningConsoleFieldName">Name of site field that references the owning agent.</param>
		/// <returns>Agent call identity.</returns>
		/// <exception cref="AgentClaimsException">Principal doesn't contain agent's claims required to evaluate the incoming call.</exception>
		public static AgentCallIdentity ExtractAgentCallIdentity( this ClaimsPrincipal claimsPrincipal,
			string owningConsoleFieldName )
		{
			// Each check below throws AgentClaimsException, never returns null, so callers get a
			// single authentication failure type.
			Argument.NotNullOrEmpty( owningConsoleFieldName, "owningConsoleFieldName" );

			if( claimsPrincipal == null )
				throw new AgentClaimsException( Properties.Resources.InvalidPrincipal );

			if( !claimsPrincipal.Claims.Any() )
				throw new AgentClaimsException( Properties.Resources.NoClaims );

			// Do we trust host role (agent)?
			if( !claimsPrincipal.HasClaim( "st_role", "agent" ))
				throw new AgentClaimsException( Properties.Resources.InvalidClaims );

			// Retrieve site claim
			var siteDnClaim = claimsPrincipal.FindFirst( "st_site" );
			// When there are several site claims, only the first one is used.
			if( siteDnClaim == null )
				throw new AgentClaimsException( Properties.Resources.MissingSiteClaim );

			// A value that is not a valid URI throws UriFormatException here, not
			// AgentClaimsException.
			var requestorSite = new Site( new Uri( siteDnClaim.Value ) );
			if( !requestorSite.IsAgent() )
				throw new AgentClaimsException( Properties.Resources.InvalidSiteClaim );

			// Retrieve console ID from site.
			var id = requestorSite.FindParameter( owningConsoleFieldName );
			if( id == null )
				throw new AgentClaimsException( Properties.Resources.MissingConsole );

			Guid consoleId;
			// The console id must be a GUID; any other text is rejected rather than mapped to an
			// empty id.
			if( !Guid.TryParse( id, out consoleId ) )
				throw new AgentClaimsException( Properties.Resources.InvalidConsoleIdClaim );

			var agentIdentity = new AgentIdentity( requestorSite.Identifier );
			var consoleIdentity = new ConsoleIdentity( consoleId );

			return new AgentCallIdentity( agentIdentity, consoleIdentity );
		}
	}
}
