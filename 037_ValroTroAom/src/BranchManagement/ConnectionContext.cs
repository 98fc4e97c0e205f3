using System;
using System.Runtime.InteropServices;

namespace ValroTro.Aom.BranchManagement
{
	/// <summary>
	/// Describes a BranchRecord. It is the associate of a Branch on an Agent on the Service Side. 
	/// </summary>
	[Serializable()]
	public class BranchRecord
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public BranchRecord()
		{
			// Every constructor sets AllowDownloadOnInitialConnect to true, so a new record is
			// sent back on initial connect unless a caller clears it afterwards.
			this.AllowDownloadOnInitialConnect=true;
		}

		/// <summary>
		/// Constructor used to set the state of a Server side branch. 
		/// </summary>
		/// <param name="supportsAutomaticPropagation">Defines whether the branch supports automatic propagation.</param>
		public BranchRecord(bool supportsAutomaticPropagation)
		{
			this.AllowDownloadOnInitialConnect=true;

			// SupportsAutomaticPropagation is readonly, so it can only be chosen here or in the
			// five-argument constructor; the parameterless and two-argument constructors leave it
			// false.
			this.SupportsAutomaticPropagation=supportsAutomaticPropagation;
		}

		public BranchRecord(string branchName,BranchType branchType)
		{
			this.BranchName=branchName;
			this.BranchType=branchType;
			this.AllowDownloadOnInitialConnect=true;
			// With automatic propagation off, setting UpdateMode to Automatic on this record is
			// turned into BruteForce.
			this.SupportsAutomaticPropagation=false;
		}

		public BranchRecord(string branchName,BranchType branchType,AomObjectBase branchValue,IBranchManager branchManager,bool supportsAutomaticPropagation)
		{
			this.BranchName=branchName;
			this.BranchType=branchType;
			this.BranchValue=branchValue;
			this.BranchManager=branchManager;
			this.AllowDownloadOnInitialConnect=true;
			this.SupportsAutomaticPropagation=supportsAutomaticPropagation;
		}

		
		/// <summary>
		/// Name of the Branch.
		/// </summary>
		public string BranchName;
		/// <summary>
		/// CLR Representation (AomObjectBase) of the XML Data for this branch. 
		/// </summary>
		public AomObjectBase BranchValue;
		/// <summary>
		/// Not required unless the Branch comes with its own special instructions of how it is managed. 
		/// </summary>
		public IBranchManager BranchManager;
		/// <summary>
		/// Gets or Sets the type of the Branch. 
		/// </summary>
		public BranchType BranchType;

		/// <summary>
		/// When transmitting (sending data back from the service) this property is set to the identity of the Branch on the remote agent. 
		/// </summary>
		public string BranchNameOnAgent;

		/// <summary>
		/// Definition of whether this Branch should be sent back at the beginning of the transaction as soon as the Branch exists. 
		/// </summary>
		public bool AllowDownloadOnInitialConnect;
		

		/// <summary>
		/// True if this branch represents a COM object e.g. ATL based component. 
		/// </summary>
		public bool IsComBacked;
		/// <summary>
		/// When IsComBacked is true, this is the ProgID string which points to the backing COM object. 
		/// The PropagationInfo class appears as a Fake Branch with a ProgId of 'CBranch.BranchPropagationInfo'
		/// </summary>
		public string ComProgId;
	
		/// <summary>
		/// Internal Property - available for testing. Returns whether the Branch supports automatic propagation.
		/// </summary>
		public readonly bool SupportsAutomaticPropagation;

		/// <summary>
		/// Left at the enum's zero value until UpdateMode is assigned; the setter never stores
		/// Default itself.
		/// </summary>
		protected ConnectionUpdateMode m_updateMode;

		/// <summary>
		/// The mechanism used to propagate this branch back to the service.
		/// </summary>
		public ConnectionUpdateMode UpdateMode
		{
			get
			{
				return m_updateMode;
			}
			set
			{
                // All Cookie branches must be BruteForce, not Manual. This is because Cookie branches have no XML representation but can change.
                // Therefore Manual doesn't make sense. If UpdateMode is set to something that isn't supported then it is forced back to BruteForce.
                if (!this.SupportsAutomaticPropagation && value == ConnectionUpdateMode.Automatic)
                {
                    // An Automatic request on a branch that cannot propagate automatically is
                    // downgraded rather than rejected, so the setter never throws.
                    m_updateMode = ConnectionUpdateMode.BruteForce;
                }
                else if (value == ConnectionUpdateMode.Default) // Default means return to Manual.
                {
                    // Default is never kept: it is turned into Manual, so reading UpdateMode back
                    // after assigning Default gives Manual.
                    m_updateMode = ConnectionUpdateMode.Manual;
                }
                else
                {
                    m_updateMode = value;
                }
			}
		}

	}

	/// <summary>
	/// Base User Context
	/// </summary>
	public abstract class ConnectionContext
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ConnectionContext()
		{
			// Every context starts with a non-null ConnectionParameters, so callers can read it
			// without a null check.
			ConnectionParameters = new ConnectionParameters();
		}

		public ConnectionParameters ConnectionParameters;
		/// <summary>
		/// Holds the session cookie from Connect; every later call on the proxy passes it to
		/// identify the session.
		/// </summary>
		public long ConnectionIdentifier;
	}

	/// <summary>
	/// A User Context object used in COM scenarios
	/// </summary>
	public class ComConnectionContext : ConnectionContext
	{
	}
}
