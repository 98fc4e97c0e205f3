using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ValroTro.Aom.BranchManagement.ApplicationOperations;
using ValroTro.Aom.Transactions;

namespace ValroTro.Aom.BranchManagement
{
	/// <summary>
	/// Base class object to inherit for an application that uses AOM to drive configuration.
	/// </summary>
	/// <remarks>
	/// A LiveApplication class manipulates application-specific configuration data over a network connection between a local PC and any number of remote ValroTro Agents.
	/// Classes that inherit LiveApplication can take advantage of the code-generation interfaces to generate configuration code, files or scripts that drive those applications, 
	/// using the familiar AOM object-model to configuration, e.g. setting Environment.RunBlocking = 'Pseudo' 
	/// and use <see cref="ValroTro.Aom.CodeGeneration.CodeGenerator"/> to generate the script or code to drive the application.
	/// For example, the Environment subsystem of the Agentive Shell subsystem.</remarks>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling"), Serializable()]
	public class LiveApplication : Application, IDisposable
	{
		#region Protected fields

		/// <summary>
		/// These fields are not serialized, so a deserialized copy holds nulls here until
		/// FinalConstruct runs.
		/// </summary>
		[NonSerialized()]
		protected ILiveConnectionManager ConnectionManager;
		[NonSerialized()]
		protected ILiveConnectionManager m_defaultConnectionManager;
		[NonSerialized()]
		protected List<AgentIdentity> m_Identities;
		#endregion

		public LiveApplication()
		{
		}

		/// <summary>
		/// Must run before any Connect, Disconnect, Download, Upload or task call, since those all
		/// go through DefaultConnectionManager. ids must not be null.
		/// </summary>
		protected void FinalConstruct(List<AgentIdentity> ids)
		{
			//Initialize connection manager with the identities
			ConnectionManager = new ConnectionManager(ids.ToArray(), this);
			ConnectionManager.Initialize(this);
			ConnectionManager.ConnectionStateNotification += new onConnectionStateNotificationDelegate(ConnectionManager_ConnectionStateNotification);
			m_defaultConnectionManager = ConnectionManager;
			m_Identities = ids;
		}


		/// <summary>
		/// Frees the macro context first, then disposes the manager if it implements IDisposable.
		/// This hides the base Dispose.
		/// </summary>
		public new void Dispose()
		{
			base.Dispose();

			if (ConnectionManager is IDisposable)
				(ConnectionManager as IDisposable).Dispose();
		}

		/// <summary>
		/// Forwards the notification with this application as sender. It returns false with no
		/// subscribers; with several, the last handler's result wins.
		/// </summary>
		private bool ConnectionManager_ConnectionStateNotification(object sender, ConnectionStateNotificationArgs args)
		{
			return (ConnectionStateNotification != null && ConnectionStateNotification(this, args));
		}

		public event onConnectionStateNotificationDelegate ConnectionStateNotification;

		#region Public methods

		/// <summary>
		/// Defaults to no initial synchronization and manual updates.
		/// </summary>
		public ILiveConnectionManager Connect()
		{
			return Connect(InitialSynchronizationMode.None, ConnectionUpdateMode.Manual);
		}

		public void Disconnect()
		{
			DefaultConnectionManager.Disconnect();
		}

		public ILiveConnectionManager Connect(InitialSynchronizationMode initialSyncMode, ConnectionUpdateMode updateMode)
		{
			DefaultConnectionManager.Connect(initialSyncMode, updateMode);
			return DefaultConnectionManager;
		}

		public ILiveConnectionManager Connect(string server, InitialSynchronizationMode initialSyncMode, ConnectionUpdateMode updateMode)
		{
			DefaultConnectionManager.Connect(server, initialSyncMode, updateMode);
			return DefaultConnectionManager;
		}

		public ILiveConnectionManager Connect(string server, InitialSynchronizationMode initialSyncMode, ConnectionUpdateMode updateMode, string connectionString)
		{
			DefaultConnectionManager.Connect(server, initialSyncMode, updateMode, connectionString);
			return DefaultConnectionManager;
		}

		public void Download(string branchName)
		{
			DefaultConnectionManager.Download(branchName);
		}

		public void Upload(string branchName)
		{
			DefaultConnectionManager.Upload(branchName);
		}

		/// <summary>
		/// Task calls pass straight to the default manager.
		/// </summary>
		public ValroTro.Aom.Tasks.ExecutingTaskContext CancelTask(string taskGuid){return DefaultConnectionManager.CancelTask(taskGuid);}
		public ValroTro.Aom.Tasks.TaskMonitor ScheduleTask(AomObjectBase task){return DefaultConnectionManager.ScheduleTask(task);}
		public ValroTro.Aom.Tasks.ExecutingTaskContext QueryTask(string taskGuid){return DefaultConnectionManager.QueryTask(taskGuid);}

		public ILiveConnectionManager DefaultConnectionManager
		{
			get { return m_defaultConnectionManager; }
		}
		#endregion

		/// <summary>
		/// A read-only view over the same list given to FinalConstruct, so later changes to that
		/// list show through. Before FinalConstruct, m_Identities is null and construction throws.
		/// </summary>
		public ReadOnlyCollection<AgentIdentity> Identities
		{
			get
			{
				return new ReadOnlyCollection<AgentIdentity>(m_Identities);
			}
		}

		/// <summary>
		/// True as soon as one branch record reports automatic propagation, and false when there
		/// are no branches.
		/// </summary>
		public virtual bool SupportsAutomaticPropagation
		{
			get
			{
				foreach (BranchRecord record in this.Branches)
				{
					if (record.SupportsAutomaticPropagation)
						return true;
				}

				return false;
			}
		}


		#region IDisposable Members

		/// <summary>
		/// The interface call goes to LiveApplication's Dispose, not to the base one.
		/// </summary>
		void IDisposable.Dispose()
		{
			this.Dispose();
		}

		#endregion
	}
}
