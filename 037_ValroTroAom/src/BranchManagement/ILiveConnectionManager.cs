/*
 * Contract for the connection manager behind a LiveApplication, covering connection, branch
 * download and upload by name, tasks, cookies and state notifications.
 */
using ValroTro.Aom.Transactions;

namespace ValroTro.Aom.BranchManagement
{
	/// <summary>
	/// Provides core connectivity functionality for a connection identified by one of its attached branches.
	/// </summary>
	public interface ILiveConnectionManager
	{
		void Connect();
		/// <summary>
		/// LiveApplication's parameterless Connect calls this overload with
		/// InitialSynchronizationMode.None and ConnectionUpdateMode.Manual rather than the
		/// parameterless overload above.
		/// </summary>
		void Connect(InitialSynchronizationMode syncMode, ConnectionUpdateMode updateMode);
		void Connect(string machineName, InitialSynchronizationMode syncMode, ConnectionUpdateMode updateMode);
		void Connect(string machineName, InitialSynchronizationMode syncMode, ConnectionUpdateMode updateMode, string connectionString);
		void Disconnect();
		ConnectionState State { get; }

		Tasks.TaskMonitor ScheduleTask(AomObjectBase taskObject);
		ValroTro.Aom.Tasks.ExecutingTaskContext QueryTask(string taskGuid);
		ValroTro.Aom.Tasks.ExecutingTaskContext QueryTask(string taskGuid, int slice);
		ValroTro.Aom.Tasks.ExecutingTaskContext CancelTask(string taskGuid);

		void Download(string branchName);
		void Download(string branchName, ref string strRawObjectAsXml);

		/// <summary>
		/// LiveApplication subscribes to this event and forwards it to its own
		/// ConnectionStateNotification; when no handler is attached there, it returns false.
		/// </summary>
		event onConnectionStateNotificationDelegate ConnectionStateNotification;
		event onQueryContinue QueryContinue;
		void Upload(string branchName);
		string QueryCookie(string branchName);

		ConnectionUpdateMode UpdateMode { get; set;}
		/// <summary>
		/// LiveApplication.FinalConstruct calls this right after creating the manager and before
		/// subscribing to ConnectionStateNotification.
		/// </summary>
		void Initialize(LiveApplication liveApplication);
		bool Supports(AgentIdentity[] identities);
		event onQueryBuildVersion QueryBuildVersion;
		int PingSampleFrequency { get; set; }

		/// <summary>
		/// Expose the type of the connection manager
		/// </summary>
		ConnectionManagerType Type { get; set; }
	}
}
