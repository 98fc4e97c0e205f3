using System;

namespace ValroTro.Aom.BranchManagement
{
	/// <summary>
	/// Base class for concrete Agent Identities
	/// </summary>
	public abstract class AgentIdentity
	{
		/// <summary>
		/// Base Ctor made available only to derived classes
		/// </summary>
		protected AgentIdentity() {}
	}

	/// <summary>
	/// Class model of an Agent Identity for a DCOM server
	/// </summary>
	public class AgentDComIdentity : AgentIdentity
	{
        /// <summary>
        /// The Guid of the agent
        /// </summary>
		public readonly string AgentGuid;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="agentGuid"></param>
		public AgentDComIdentity( string agentGuid )
		{
			if( agentGuid == null ) throw new ArgumentNullException( "agentGuid" );
			AgentGuid = agentGuid;
		}

        /// <summary>
        /// Answers if the supplied arraw contains an AgentDComIdentity
        /// </summary>
        /// <param name="identities">An array of agent identities</param>
        /// <returns>true if the an AgentDComIdentity member is found otherwise false</returns>
		public static bool HasIdentity( AgentIdentity[] identities )
		{
			if( identities == null ) throw new ArgumentNullException( "identities" );
			if( identities.Length == 0 ) return false;
			foreach( AgentIdentity id in identities ) if( id is AgentDComIdentity ) return true;
			return false;
		}
	}

	/// <summary>
	/// Class model for an Agent Identity for a Pipe server
	/// </summary>
	public class PipeIdentity : AgentIdentity
	{
        /// <summary>
        /// The name of the pipe
        /// </summary>
		public readonly string PipeName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pipeName"></param>
		public PipeIdentity( string pipeName )
		{
			if( pipeName == null ) throw new ArgumentNullException( "pipeName" );
			PipeName = pipeName;
		}

        /// <summary>
        /// Answers if the supplied arraw contains a PipeIdentity
        /// </summary>
        /// <param name="identities">An array of agent identities</param>
        /// <returns>true if the a PipeIdentity member is found otherwise false</returns>
		public static bool HasIdentity( AgentIdentity[] identities )
		{
			if( identities == null ) throw new ArgumentNullException( "identities" );
			if( identities.Length == 0 ) return false;
			foreach( AgentIdentity id in identities ) if( id is PipeIdentity ) return true;
			return false;
		}
	}
}
