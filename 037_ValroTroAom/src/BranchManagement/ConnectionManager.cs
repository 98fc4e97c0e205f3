using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ValroTro.Aom.BranchManagement.Attributes;
using ValroTro.Aom.BranchManagement.ApplicationOperations;
using ValroTro.Aom.Events;
using ValroTro.Aom.MacroGeneration;
using ValroTro.Aom.MacroGeneration.Commands.Connection;
using ValroTro.Aom.MacroGeneration.Commands.Methods;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Tasks;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.BranchManagement;

namespace ValroTro.Aom.BranchManagement
{
    /// <summary>
    /// A connection manager transfers data between a local (with respect to the UI) Live Application and a remote, exposed, Live Application.
    /// </summary>
    [Serializable]
    public class ConnectionManager : ILiveConnectionManager, IDisposable
    {
        #region Private and Protected Data Members

        /// <summary>
        /// The type of the connection.
        /// </summary>
        private ConnectionManagerType m_Type;

        /// <summary>
        /// The branches and their cookies, if any.
        /// </summary>
        protected Dictionary<string, ComLiveConnectionManagerBranchState> Branches;

        /// <summary>
        /// The connection transport implementation.
        /// </summary>
        [NonSerialized]
        protected ConnectionContext ConnectionContext;

        protected int SuspendPropagationCount;

        protected int m_pingSampleFrequency;

        private List<OperationBase> m_operations;

        /// <summary>
        /// Contains the information about the Live Application for which this Connection Manager acts.
        /// </summary>
        [NonSerialized]
        private LiveApplication LiveApplication;

        /// <summary>
        /// The state of our connection.
        /// </summary>
        [NonSerialized]
        private ConnectionState m_connectionState;

        [NonSerialized]
        private ManualResetEvent m_stopEvent;

        [NonSerialized]
        private ConnectionManagerState m_operationalState;

        [NonSerialized]
        private ConnectionUpdateMode m_updateMode;

        [NonSerialized]
        private InitialSynchronizationMode m_initialSynchronizationMode;

        [NonSerialized]
        private Thread PingerThread;

        [NonSerialized]
        private ConnectionParameters ConnectionParameters;

        private Object MacroContext;

        /// <summary>
        /// Only the current proxy, ConnectionProxy, handles traffic; the other two are kept so that
        /// Type can switch between them.
        /// </summary>
        [NonSerialized] private IConnectionProxy ComConnectionProxy;
        [NonSerialized] private IConnectionProxy PipeConnectionProxy;
        [NonSerialized] private IConnectionProxy ConnectionProxy;

        #endregion

        /// <summary>
        /// Constructs a connection manager around a remote Live Application identified by its agent identities.
        /// You must call connect to connect to the remote Live Application.
        /// </summary>
        /// <param name="identities">The identities of the agents to connect to.</param>
        /// <param name="macroContext">The work product that is the context for any macro generation.</param>
        public ConnectionManager(AgentIdentity[] identities, Object macroContext)
        {
            MacroContext = macroContext;
            SuspendPropagationCount = 0;
            // The COM proxy is always created. A pipe proxy is added and made current only when a
            // pipe identity is present.
            ComConnectionProxy = new ComConnectionProxy(this, identities, macroContext);
            ConnectionProxy = ComConnectionProxy;
            m_connectionState = ConnectionState.Disconnected;
            ConnectionParameters = new ConnectionParameters();
            if (PipeIdentity.HasIdentity(identities))
            {
                PipeConnectionProxy = new PipeConnectionProxy(this, identities, macroContext);
                ConnectionProxy = PipeConnectionProxy;
            }
            m_operations = new List<OperationBase>();
            // The default ping interval is 1000 ms, the smallest value the PingSampleFrequency
            // setter accepts.
            m_pingSampleFrequency = 1000;
        }

        #region Destruction

        /// <summary>
        /// The destructor.
        /// </summary>
        ~ConnectionManager()
        {
            // The finalizer runs the full Disconnect, which publishes a command and may wait on
            // the pinger thread.
            Dispose();
        }


        /// <summary>
        /// Release unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Disconnect();

            DisposeHelper();
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Public ILiveConnectionManager Members

        /// <summary>
        /// Called when the connection manager queries the user to continue after the post processing step has been executed.
        /// </summary>
        public event onConnectionStateNotificationDelegate ConnectionStateNotification;

        /// <summary>
        /// Called during a bulk update, typically during connection, the connection manager will query to suppress.
        /// </summary>
        public event onQueryContinue QueryContinue;

        /// <summary>
        /// Occurs when the connection manager is first called to retrieve a property value after a connection is made.
        /// </summary>
        /// <remarks>
        /// The connection manager issues a command to the targeted application server to ascertain the application version. Subscribing to this event and returning a non null cookie prevents the
        /// command from being issued.
        /// </remarks>
        public event onQueryBuildVersion QueryBuildVersion;


        /// <summary>
        /// Called during a bulk update, typically during a connection, the connection manager will query to suppress.
        /// </summary>
        public bool OnQueryContinue()
        {
            // This returns true when a handler asks to cancel the bulk update; the initial sync
            // loops stop at the current branch.
            if (QueryContinue != null)
            {
                QueryContinueArgs args = new QueryContinueArgs(m_operationalState);
                QueryContinue(this, args);
                return args.Cancel;
            }
            else
            {
                return false;
            }
        }

        #region Connection

        /// <summary>
        /// Connects to the local instance of the Live Application. 
        /// </summary>
        private void Connect(InitialSynchronizationMode syncMode,
                             ConnectionUpdateMode updateMode)
        {
            Connect(null, syncMode, updateMode, null);
        }

        /// <summary>
        /// Connects to the remote instance of the Live Application.
        /// Specifies the names of the remote machine on which the application resides, the type of initial synchronization and the branch update manner.
        /// </summary>
        /// <param name="machineName">The name of the remote machine.</param>
        /// <param name="syncMode">The mode of synchronization for a multi-tenant initial synch.</param>
        /// <param name="updateMode">The mode of update for branches.</param>
        private void Connect(string machineName,
                             InitialSynchronizationMode syncMode,
                             ConnectionUpdateMode updateMode)
        {
            Connect(machineName, syncMode, updateMode, null);
        }

        /// <summary>
        /// Connects to the remote instance of the Live Application.
        /// Specifies the names of the remote machine on which the application resides, the type of initial synchronization and the branch update manner.
        /// </summary>
        /// <param name="machineName">The name of the remote machine.</param>
        /// <param name="syncMode">The mode of synchronization for a multi-tenant initial synch.</param>
        /// <param name="updateMode">The mode of update for branches.</param>
        /// <param name="connectionString">The connection string - advisory.</param>
        private void Connect(string machineName,
                            InitialSynchronizationMode syncMode,
                            ConnectionUpdateMode updateMode,
                            string connectionString)
        {
            
            try
            {
                // Monitor locks are re-entrant, so the helper's calls back into the locked
                // Download, Upload and IsConnected on this same thread do not block.
                Monitor.Enter(this);

                // Macro publishing is suppressed during the helper, so the nested Download and
                // Upload calls of an initial sync do not publish their own commands. Only the
                // single ConnectCommand below is recorded.
                using (new PublisherSuppressant(MacroContext))
                {
                    ConnectHelper(machineName, syncMode, updateMode, connectionString);
                }

                // The connection string is re-parsed so a non-empty PASSWORD value can be blanked
                // before it is stored in the published macro command.
                ComConnectionStringBuilder connStringBuilder = new ComConnectionStringBuilder();
                connStringBuilder.Parse(connectionString);
                if (connStringBuilder.NameValuePairs.ContainsKey("PASSWORD"))
                {
                    if (connStringBuilder.NameValuePairs["PASSWORD"].Length > 0)
                    {
                        connStringBuilder.NameValuePairs["PASSWORD"] = "";
                    }
                }

                // Schedule the Macro Command.
                ConnectCommand cmd = new ConnectCommand(MacroContext,
                                                        this, machineName, syncMode, updateMode, connStringBuilder.ConnectionString);
                Publisher.Publish(MacroContext, cmd);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Internal method to disconnect but not set the state to disconnected.
        /// </summary>
        internal void SoftDisconnect()
        {
            try
            {
                Monitor.Enter(this);
                DisconnectHelper();
            }
            finally
            {
                Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Disconnects a local copy of the Live Application from the remote copy. 
        /// </summary>
        private void Disconnect()
        {
            // lockTaken is set to true only after the first enter/exit pair completes. The finally
            // block exits the monitor only when an exception occurred before that point.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this);

                try
                {
                    using (new PublisherSuppressant(MacroContext))
                    {
                        DisconnectHelper();
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    Monitor.Exit(this);
                }

                lockTaken = true;
                // The wait is skipped when Disconnect runs on the pinger thread itself, because
                // waiting for its own thread to stop would never return.
                if (PingerThread != null &&
                    PingerThread.ManagedThreadId != Thread.CurrentThread.ManagedThreadId)
                {
                    Monitor.Enter(this);
                    // TearingDown is set under the lock before signalling, so that State reports
                    // TearingDown while the pinger finishes.
                    m_connectionState = ConnectionState.TearingDown;
                    Monitor.Exit(this);
                    m_stopEvent.Set();
                    try
                    {
                        while ((PingerThread.ThreadState & System.Threading.ThreadState.Stopped) == 0)
                        {
                            Thread.Sleep(100);
                            // DoEvents keeps the UI message loop pumping during the wait. This
                            // matters if the pinger is blocked in a UI-thread notification handler
                            // or a COM call needing the message loop.
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                    finally
                    {
                        PingerThread = null;
                        // The event is reset so that a later Connect can start a fresh pinger that
                        // does not exit immediately.
                        m_stopEvent.Reset();
                    }
                }
                CommandDisconnect cmd = new CommandDisconnect(MacroContext, this);
                Publisher.Publish(MacroContext, cmd);
            }
            finally
            {
                // The state becomes Disconnected on every path, including when teardown threw,
                // since DisconnectHelper errors are swallowed above.
                m_connectionState = ConnectionState.Disconnected;
                if (!lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        #endregion

        #region Download / Upload 

        public void Download(string branchName)
        {
            string rawBranchAsXml = "";
            Download(branchName, ref rawBranchAsXml);
        }

        /// <summary>
        /// Downloads the raw XML of the branch to a string and loads a branch from the same XML.
        /// </summary>
        /// <param name="branchName">The name of the branch to download.</param>
        /// <param name="strRawBranchAsXml">The Xml of the loaded branch.</param>
        public void Download(string branchName, ref string strRawBranchAsXml)
        {
            try
            {
                Monitor.Enter(this);

                using (new PublisherSuppressant(MacroContext))
                {
                    DownloadHelper(branchName, ref strRawBranchAsXml);
                }

                CommandDownload cmd = new CommandDownload(MacroContext,
                                                          this, branchName);
                Publisher.Publish(MacroContext, cmd);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void Upload(string branchName)
        {
            try
            {
                Monitor.Enter(this);

                using (new PublisherSuppressant(MacroContext))
                {
                    UploadHelper(branchName);
                }

                CommandUpload cmd = new CommandUpload(MacroContext, this, branchName);
                Publisher.Publish(MacroContext, cmd);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public string QueryCookie(string branchName)
        {
            string cookie = "";
            try
            {
                Monitor.Enter(this);
                cookie = QueryCookieHelper(branchName);
            }
            finally
            {
                Monitor.Exit(this);
            }
            return cookie;
        }

        protected string QueryCookieHelper(string branchName)
        {
            if (!IsConnected)
            {
                OnConnectionStateNotification(this, ConnectionManagerState.Error, ConnectionManagerWellKnownError.LiveApplicationNotConnected, new AomApplicationException("ERROR: You must be connected before you can call QueryCookie. "));
                // When not connected, "0" is returned, provided the Error notification did not
                // throw, that is, a handler returned true.
                return "0";
            }

            // "YE" is accepted without a Branches entry and passed to the agent unchanged, not
            // mapped through BranchNameOnAgent.
            if (!Branches.ContainsKey(branchName) &&
                branchName != "YE")
            {
                throw new AomApplicationException("ERROR: '" + branchName + "' is not a known branch in the Application. Examine the Branches collection of the Application to determine what you can call QueryCookie for. ");
            }

            // Ask the live application what the cookie is right now.
            object cookie = null;
            try
            {
                if (branchName == "YE")
                    cookie = QueryCookieImplementation(ConnectionContext, "YE");
                else
                    cookie = QueryCookieImplementation(ConnectionContext, Branches[branchName].BranchNameOnAgent);
            }
            catch (Exception e)
            {
                // Transport failures are mapped to well-known errors. If a handler absorbs them,
                // the placeholder cookie "0" is returned.
                OnConnectionStateNotification(e, branchName);
                return "0";
            }

            return cookie.ToString();
        }

        public bool IsConnected
        {
            get
            {
                Monitor.Enter(this);
                // State collapses Connecting and Disconnecting into Connected. IsConnected is
                // therefore true during ConnectHelper once the state leaves Disconnected, which is
                // why the initial sync can call Download and Upload.
                ConnectionState state = State;
                Monitor.Exit(this);

                return (state == ConnectionState.Connected);
            }
        }

        #endregion Connection

        #region Tasks

        /// <summary>
        /// Schedules a task on the currently connected Live Application.
        /// </summary>
        /// <param name="taskObject">the task to schedule - that is, task to execute</param>
        /// <returns>A <see cref="TaskMonitor" /> that references the task. You should store this object.</returns>
        public TaskMonitor ScheduleTask(AomObjectBase taskObject)
        {
            TaskMonitor monitor = null;
            try
            {
                Monitor.Enter(this);
                monitor = ScheduleTaskHelper(taskObject);
            }
            finally
            {
                Monitor.Exit(this);
            }
            return monitor;
        }

        /// <summary>
        /// Queries a task that is executing.
        /// </summary>
        /// <param name="taskGuid">The a guid in string format that identifies the task of interest.</param>
        /// <returns>The execution context for the task or null in the event the task is not found.</returns>
        public ExecutingTaskContext QueryTask(string taskGuid)
        {
            return QueryTask(taskGuid, 0);
        }

        /// <summary>
        /// Queries a task that is executing.
        /// </summary>
        /// <param name="taskGuid">The a guid in string format that identifies the task of interest.</param>
        /// <param name="requestedSlice">The full amount of content of the context to retrieve.</param>
        /// <returns>The execution context for the task or null in the event the task is not found.</returns>
        public ExecutingTaskContext QueryTask(string taskGuid, int requestedSlice)
        {
            ExecutingTaskContext context = null;
            try
            {
                Monitor.Enter(this);
                context = QueryTaskHelper(taskGuid, requestedSlice);
            }
            finally
            {
                Monitor.Exit(this);
            }
            return context;
        }

        /// <summary>
        /// Cancels a task that is executing.
        /// </summary>
        /// <param name="taskGuid">The a guid in string format that identifies the task of interest.</param>
        /// <returns>The execution context for the task or null in the event the task is not found.</returns>
        public ExecutingTaskContext CancelTask(string taskGuid)
        {
            ExecutingTaskContext context = null;
            try
            {
                Monitor.Enter(this);
                context = CancelTaskHelper(taskGuid);
            }
            finally
            {
                Monitor.Exit(this);
            }
            return context;
        }

        #endregion Tasks

        #endregion Public ILiveConnectionManager Members

        #region Protected Connection Member Functions

        /// <summary>
        /// Retrieve the live application from locus and ask the live application for the version
        /// </summary>
        protected void ConnectHelper(string machineName,
                                     InitialSynchronizationMode syncMode,
                                     ConnectionUpdateMode updateMode,
                                     string connectionString)
        {
            // NotSet is rejected here and again by the UpdateMode setter, so a connection never
            // runs without a concrete mode.
            if (updateMode == ConnectionUpdateMode.None)
                throw new AomApplicationException("ERROR: The UpdateMode was not valid. ");

            // Automatic mode needs the application to support propagation; otherwise branch
            // changes could not be pushed as they happen.
            if (LiveApplication.SupportsAutomaticPropagation == false &&
                updateMode == ConnectionUpdateMode.Automatic)
            {
                throw new AomApplicationException("ERROR: The UpdateMode parameter was set to 'Automatic' but the application does not support automatic propagation. You need to connect using 'Manual' and then call Upload/Download to propagate changes at your discretion. ");
            }

            ConnectionParameters = GetConnectionParametersImplementation(connectionString);
            ConnectionParameters.Server = machineName;
            ConnectionParameters.InitialSynchronizationMode = syncMode;
            ConnectionParameters.ConnectionUpdateMode = updateMode;

            // The ping interval comes from the parsed connection parameters. The setter rejects
            // values below 1000 ms, so a connection string that gives a smaller value fails here.
            PingSampleFrequency = ConnectionParameters.PingFrequency;

            // 
            // Pick up whether we want to query user for credentials
            // 
            if (ConnectionParameters.CredPromptUI == true)
            {
                string targetServer = machineName;
                string targetDomain = ConnectionParameters.Domain;
                // With no machine name the target is the local machine, and the local machine name
                // also stands in as the credential domain.
                if (machineName == null || machineName.Length == 0)
                {
                    targetServer = Environment.MachineName;
                    targetDomain = Environment.MachineName;
                }

                CredentialsResult result = PromptForCredentialsUIImplementation(targetServer, 262274, ConnectionParameters.UserName, targetDomain);
                // A DialogResult of 0 takes the entered credentials. 1223 aborts the connect with
                // E_ERROR_CANCELLED. Any other result continues with the credentials already in
                // the parameters.
                if (result.DialogResult == 0)
                {
                    ConnectionParameters.Password = result.Password;
                    ConnectionParameters.UserName = result.UserName;
                    ConnectionParameters.Domain = result.Domain;
                }
                // NOTE: This test should be done using CredUI.E_ERROR_CANCELLED. This assembly doesn't support strong naming. 
                else if (result.DialogResult == 1223)
                {
                    throw new COMException(Marshal.GetExceptionForHR(DCOMHelpers.E_ERROR_CANCELLED).Message, DCOMHelpers.E_ERROR_CANCELLED);
                }
            }
            else if (ConnectionParameters.CredPromptCmd == true)
            {
                string targetServer = machineName;
                if (machineName == null || machineName.Length == 0)
                    targetServer = Environment.MachineName;
                // Unlike the UI prompt, the command-line prompt keeps the configured domain even
                // when connecting locally.
                CredentialsResult result = PromptForCredentialsCmdImplementation(targetServer, 262154, ConnectionParameters.UserName, ConnectionParameters.Domain);
                if (result.DialogResult == 0)
                {
                    ConnectionParameters.Password = result.Password;
                    ConnectionParameters.UserName = result.UserName;
                    ConnectionParameters.Domain = result.Domain;
                }
                // NOTE: This test should be done using CredUI.E_ERROR_CANCELLED. This assembly doesn't support strong naming. 
                else if (result.DialogResult == 1223)
                {
                    throw new COMException(Marshal.GetExceptionForHR(DCOMHelpers.E_ERROR_CANCELLED).Message, DCOMHelpers.E_ERROR_CANCELLED);
                }
            }

            // Any previous session is torn down first, with notifications, so cookies and queued
            // operations from an earlier connection cannot leak into this one.
            SoftDisconnect();

            OnConnectionStateNotification(this, ConnectionManagerState.Connecting, ConnectionManagerWellKnownError.None, null);
            m_connectionState = ConnectionState.Connecting;

            // 
            // Connect to the live application on the agent
            // 
            try
            {
                ConnectionContext = ConnectImplementation(ConnectionParameters);
            }
            catch (Exception e)
            {
                // On failure, the partial connection is cleaned up best-effort, and then the
                // original connect exception is reported rather than any cleanup error.
                try
                {
                    SoftDisconnect();
                }
                catch (Exception)
                {
                }
                OnConnectionStateNotification(e);
                // After a failed connect, no sync runs and no pinger is started.
                return;
            }

            OnConnectionStateNotification(this, ConnectionManagerState.Connected, ConnectionManagerWellKnownError.None, null);
            m_connectionState = ConnectionState.Connected;

            // 
            // Bulk update initial synch.
            // 
            switch (syncMode)
            {
                case InitialSynchronizationMode.Download:
                    try
                    {
                        // The counter is raised for the whole download loop, so loading branch XML
                        // does not trigger propagation back to the agent. The finally block keeps
                        // it balanced even if a download throws.
                        ++SuspendPropagationCount;

                        foreach (BranchRecord br in LiveApplication.Branches)
                        {
                            // Only branches flagged for initial download are fetched, and only
                            // consumer and provider branches.
                            if (br.AllowDownloadOnInitialConnect)
                            {
                                if (br.BranchType == BranchType.Consumer ||
                                    br.BranchType == BranchType.Provider)
                                {
                                    Download(br.BranchName);
                                    if (OnQueryContinue())
                                        break;
                                }
                            }
                        }
                    }
                    finally
                    {
                        --SuspendPropagationCount;
                    }
                    // Both sync cases fall through to the None case, so mode assignment, pinger
                    // start and the operation reset always follow a sync.
                    goto case InitialSynchronizationMode.None;
                case InitialSynchronizationMode.Upload:
                    try
                    {
                        ++SuspendPropagationCount;

                        foreach (BranchRecord br in LiveApplication.Branches)
                        {
                            // Only consumer branches are uploaded; UploadHelper rejects providers.
                            if (br.BranchType == BranchType.Consumer)
                            {
                                Upload(br.BranchName);
                                if (OnQueryContinue())
                                    break;
                            }
                        }
                    }
                    finally
                    {
                        --SuspendPropagationCount;
                    }
                    goto case InitialSynchronizationMode.None;
                case InitialSynchronizationMode.None:
                    UpdateMode = updateMode;
                    InitialSynchronizationMode = syncMode;
                    foreach (BranchRecord br in LiveApplication.Branches)
                    {
                        br.UpdateMode = updateMode;
                    }
                    // An existing pinger is reused across reconnects. It picks up the new
                    // connection through the Connected operation queued below.
                    if (PingerThread == null)
                    {
                        ParameterizedThreadStart ts = PingerThreadJob;
                        PingerThread = new Thread(ts);
                        PingerThread.IsBackground = true;
                        PingerThread.Start(this);
                    }
                    // Reset the operations.
                    Monitor.Enter(m_operations);
                    // Clearing and adding under one lock guarantees the Connected operation is
                    // first in the queue, ahead of any change made before the reset.
                    m_operations.Clear();
                    m_operations.Add(new ConnectedOperation(ConnectionContext));
                    Monitor.Exit(m_operations);
                    //
                    // Emit the build version.
                    //
                    if (QueryBuildVersion != null)
                    {
                        QueryBuildVersionArgs e = new QueryBuildVersionArgs(this);
                        // Exceptions from QueryBuildVersion subscribers are swallowed, so a faulty
                        // handler cannot fail an otherwise successful connect.
                        try
                        {
                            QueryBuildVersion(this, e);
                        }
                        catch
                        {
                            // event consumers can malfunction, so trap
                        }
                    }
                    break;
                default:
                    throw new AomApplicationException("ERROR: The InitialSynchronizationMode was not recognized. ");
            }
        }

        protected void DisconnectHelper()
        {
            TearDown(true);
        }

        protected void TearDown(bool FireConnectionStateNotification)
        {
            bool notify = false;
            // Notifications are raised only when a live connection identifier exists. Tearing down
            // an idle manager stays silent.
            if (ConnectionContext != null && ConnectionContext.ConnectionIdentifier != 0)
            {
                notify = true;
            }
            m_connectionState = ConnectionState.Disconnecting;
            if (notify && FireConnectionStateNotification)
            {
                OnConnectionStateNotification(this, ConnectionManagerState.Disconnecting, ConnectionManagerWellKnownError.None, null);
            }
            try
            {
                Monitor.Enter(m_operations);
                // Pending changes are discarded on teardown rather than sent on a closed
                // connection.
                m_operations.Clear();
            }
            finally
            {
                Monitor.Exit(m_operations);
            }
            // The proxy returns the context to keep after disconnecting.
            ConnectionContext = DisconnectImplementation(ConnectionContext);

            // Clear the cookies.
            foreach (KeyValuePair<string, ComLiveConnectionManagerBranchState> k in Branches)
            {
                // Cookies are cleared so that no cookie from the old session is sent on the next
                // connection.
                k.Value.BranchCookie = null;
            }

            if (notify && FireConnectionStateNotification)
            {
                OnConnectionStateNotification(this, ConnectionManagerState.Disconnected, ConnectionManagerWellKnownError.None, null);
            }
            m_connectionState = ConnectionState.Disconnected;
        }

        #endregion

        #region Protected Download / Upload

        protected void DownloadHelper(string branchName, ref string strRawBranchAsXml)
        {
            if (!IsConnected)
            {
                OnConnectionStateNotification(this, ConnectionManagerState.Error, ConnectionManagerWellKnownError.LiveApplicationNotConnected, new AomApplicationException("ERROR: You must be connected before you can call Download. "));
                return;
            }

            if (!Branches.ContainsKey(branchName))
            {
                throw new AomApplicationException("ERROR: '" + branchName + "' is not a known branch in the Application. Examine the Branches collection of the Application to determine what you can Upload and Download. ");
            }

            // Reset the cookie to null before we make the query.
            Branches[branchName].BranchCookie = null;

            // Ask the live application what the current object state is and what cookie it is using right now.
            string[] xmlCookie = null;
            try
            {
                OnConnectionStateNotification(this, ConnectionManagerState.Downloading, ConnectionManagerWellKnownError.None, null, branchName);

                object strObjectXml = DoGetPropertyExImplementation(ConnectionContext, Branches[branchName].BranchNameOnAgent, Branches[branchName].BranchNameOnAgent, "");
                // The agent reply must be three "<<"-separated fields: the XML, the cookie and a
                // domain-isolation flag. Any other count is treated as invalid data.
                xmlCookie = (strObjectXml as string).Split(new string[1] { "<<" }, StringSplitOptions.None);
                if (xmlCookie.Length != 3)
                {
                    throw new COMException(Marshal.GetExceptionForHR(DCOMHelpers.E_ERROR_INVALID_DATA).Message, DCOMHelpers.E_ERROR_INVALID_DATA);
                }
                // The raw XML is handed back only when the caller passed a non-null string; the
                // single-argument Download passes an empty string.
                if (strRawBranchAsXml != null)
                    strRawBranchAsXml = xmlCookie[0];
                bool xmlLoadedSuccesfully = false;

                // Remove change & validating event while we update from the XML.
                // Thus, we reduce the huge burden of transaction logging and internal validation.
                // Turn off the transaction logging on the local branch.
                if (Branches[branchName].BranchObject.TransactionManager != null)
                {
                    // Handlers are detached during the load so that the parse does not queue
                    // propagation, schedule tasks or publish macros. They are re-attached below
                    // whether or not parsing succeeds.
                    Branches[branchName].BranchObject.TransactionManager.Validated -= TransactionManager_Validated;
                }
                // Remove the Changing and InternalValidating events from the local branch
                // in order to turn off the macro generation and task scheduling event.
                if (Branches[branchName].BranchType == BranchType.Provider)
                {
                    Branches[branchName].BranchObject.Changing -= BranchObject_Changing;
                    Branches[branchName].BranchObject.InternalValidating -= BranchObject_InternalValidating;
                }
                // Update 
                try
                {
                    // Fix-up missing cookie value for providers.
                    string cookie = xmlCookie[1];
                    // Providers may report an empty cookie, which is treated as "0". Consumers
                    // must supply a numeric cookie, or the load is rejected.
                    if ((cookie.Length == 0) && (Branches[branchName].BranchType == BranchType.Provider))
                        cookie = "0";
                    // Cookie must be an int and we must be able to convert it.
                    int cookieAsInt = Convert.ToInt32(cookie);
                    // The conversions only validate the fields; their values are not used, but a
                    // failure here marks the load unsuccessful before ParseXml runs.
                    bool isDomainIsolated = Convert.ToBoolean(xmlCookie[2]);
                    Branches[branchName].BranchObject.ParseXml(xmlCookie[0]);
                    xmlLoadedSuccesfully = true;
                }
                catch (Exception)
                {
                    xmlLoadedSuccesfully = false;
                }

                // The handlers are re-attached before the failure is thrown, so a bad download
                // does not leave the branch detached.
                if (Branches[branchName].BranchType == BranchType.Provider)
                {
                    Branches[branchName].BranchObject.Changing += BranchObject_Changing;
                    Branches[branchName].BranchObject.InternalValidating += BranchObject_InternalValidating;
                }

                if (Branches[branchName].BranchObject.TransactionManager != null)
                {
                    Branches[branchName].BranchObject.TransactionManager.Validated += TransactionManager_Validated;
                }
                if (!xmlLoadedSuccesfully)
                {
                    throw new COMException(Marshal.GetExceptionForHR(DCOMHelpers.E_ERROR_INVALID_DATA).Message, DCOMHelpers.E_ERROR_INVALID_DATA);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("ERROR: An exception was thrown why downloading a branch: " + e.Message);
                OnConnectionStateNotification(e, branchName);
                return;
            }

            // Cache the cookie the live application is using right now.
            Branches[branchName].BranchCookie = xmlCookie[1];

            OnConnectionStateNotification(this, ConnectionManagerState.Downloaded, ConnectionManagerWellKnownError.None, null, branchName);
        }

        protected void UploadHelper(string branchName)
        {
            if (!IsConnected)
            {
                OnConnectionStateNotification(this, ConnectionManagerState.Error, ConnectionManagerWellKnownError.LiveApplicationNotConnected, new AomApplicationException("ERROR: You must be connected before you can call Upload. "));
                return;
            }

            if (!Branches.ContainsKey(branchName))
            {
                throw new AomApplicationException("ERROR: '" + branchName + "' is not a known branch in the Application. Examine the Branches collection of the Application to determine what you can Upload and Download. ");
            }

            // Provider branches are owned by the agent and can only be downloaded.
            if (Branches[branchName].BranchType == BranchType.Provider)
                throw new AomApplicationException("ERROR: '" + branchName + "' can not be Uploaded - only Downloaded. ");

            // The branch is validated locally first, so the agent never receives a branch with
            // known business rule violations.
            if (Branches[branchName].BranchObject.TransactionManager != null)
            {
                BusinessRuleViolations violations = Branches[branchName].BranchObject.TransactionManager.DetermineBusinessRuleViolations();
                if (violations.Count > 0)
                {
                    throw new AomBusinessRuleViolationException("ERROR: Unable to upload branch '" +
                            branchName + "' because of Business Rule Violations: \r\n" + violations.ToString(), violations);
                }
            }

            // Ask the live application what the cookie is right now.
            object cookie = null;
            try
            {
                OnConnectionStateNotification(this, ConnectionManagerState.Uploading, ConnectionManagerWellKnownError.None, null, branchName);

                cookie = DoSetPropertyImplementation(ConnectionContext,
                                Branches[branchName].BranchNameOnAgent,
                                Branches[branchName].BranchNameOnAgent,
                                Branches[branchName].BranchObject.Xml,
                                "");
            }
            catch (Exception e)
            {
                OnConnectionStateNotification(e, branchName);
                return;
            }

            // Cache the cookie.
            Branches[branchName].BranchCookie = cookie.ToString();

            // Callback to the bulk update.
            OnConnectionStateNotification(this, ConnectionManagerState.Uploaded, ConnectionManagerWellKnownError.None, null, branchName);
        }


        /// <summary>
        /// Called when the user attempts to perform a method execution to the branch object.
        /// </summary>
        /// <param name="sender">The branch object affected by method execution.</param>
        /// <param name="eventArgs">Information about the method execution event.</param>
        protected void BranchObject_InternalValidating(AomObjectBase sender, AomEventArgsBase eventArgs)
        {
            // Don't schedule tasks during query paths.
            if (eventArgs is QueryPathArgs)
                return;

            MethodArgs args = eventArgs as MethodArgs;

            try
            {
                // Schedule this method execution.
                TaskMonitor monitor = ScheduleTask(args.Task);
                args.TaskMonitor = monitor;

                // Figure out which branch has changed.
                foreach (KeyValuePair<string, ComLiveConnectionManagerBranchState> k in Branches)
                {
                    if (sender == k.Value.BranchObject)
                    {
                        args.BranchName = k.Key;
                        break;
                    }
                }

                // Schedule this macro command.
                RemoteMethod rm = new RemoteMethod(args);
                Publisher.Publish(args.MacroContext, rm);
            }
            catch (Exception e)
            {
                // Scheduling failures are reported through the notification path, which rethrows
                // into the validating caller unless a handler absorbs them.
                OnConnectionStateNotification(e);
            }
        }

        #endregion

        #region Protected Task Functions

        /// <summary>
        /// Schedules a task on the currently connected Live Application.
        /// </summary>
        /// <param name="taskObject">the task to schedule - that is, task to execute</param>
        /// <returns>A <see cref="TaskMonitor" /> that references the task. You should store this object.</returns>
        protected TaskMonitor ScheduleTaskHelper(AomObjectBase taskObject)
        {
            if (taskObject == null)
                throw new ArgumentNullException("taskObject");

            string taskGuid;

            if (!IsConnected)
                throw new InvalidOperationException("ERROR: You are not connected to an Agent. You must be connected to an Agent before you can schedule a task. ");

            bool futureReschedule = false;
            // Task determines its own identifier.
            try
            {
                // The identifier is read by reflection as either a property or a field, so task
                // types need no common interface.
                taskGuid = taskObject.GetType().InvokeMember("Identifier", BindingFlags.GetProperty | BindingFlags.GetField, null, taskObject, null) as string;
                Schema.GUID.CreateGUIDStringFromString(taskGuid.ToString(), out taskGuid);
            }
            catch (Exception e)
            {
                throw new ArgumentException("ERROR: The taskObject does not implement the Identifier property or there was a problem retrieving it. ", e);
            }

            // Schedule the task to execute immediately.
            try
            {
                // The agent returns "guid" or "guid:flag". A non-zero flag means the task will be
                // rescheduled. The guid from the agent replaces the local one.
                string[] retStr = ScheduleTaskImplementation(ConnectionContext, taskObject.Xml).Split(':');
                taskGuid = retStr[0];
                if (retStr.Length > 1)
                {
                    futureReschedule = Convert.ToInt32(retStr[1]) != 0;
                }
            }
            catch (Exception e)
            {
                OnConnectionStateNotification(e);
                // The error is both notified and rethrown, so callers of ScheduleTask always see
                // the failure.
                throw e;
            }

            // Return the task monitor object to the user.
            return new TaskMonitor(taskGuid, this, futureReschedule);
        }

        /// <summary>
        /// Queries a task that is executing.
        /// </summary>
        /// <param name="taskGuid">The a guid in string format that identifies the task of interest.</param>
        /// <param name="requestedSlice">The full amount of content of the context to retrieve.</param>
        /// <returns>The execution context for the task or null in the event the task is not found.</returns>
        protected ExecutingTaskContext QueryTaskHelper(string taskGuid, int requestedSlice)
        {
            if (taskGuid == null)
                throw new ArgumentNullException("taskGuid");

            if (!IsConnected)
                throw new InvalidOperationException("ERROR: You are not connected to an Agent. You must be connected to an Agent before you can query a task. ");

            string queryContextXml = "";

            // Query the task.
            try
            {
                queryContextXml = QueryTaskImplementation(ConnectionContext, taskGuid, requestedSlice);
            }
            catch (Exception e)
            {
                OnConnectionStateNotification(e);
                // Transport failures give null, the same result as a task that was not found.
                return null;
            }

            return ExecutingTaskContext.ParseContextXml(queryContextXml);
        }

        /// <summary>
        /// Cancels a task that is executing.
        /// </summary>
        /// <param name="taskGuid">The a guid in string format that identifies the task of interest.</param>
        /// <returns>The execution context for the task or null in the event the task is not found.</returns>
        protected ExecutingTaskContext CancelTaskHelper(string taskGuid)
        {
            if (taskGuid == null)
                throw new ArgumentNullException("taskGuid");

            if (!IsConnected)
                throw new InvalidOperationException("ERROR: You are not connected to an Agent. You must be connected to an Agent before you can cancel a task. ");

            string queryContextXml = "";

            // Query the task.
            try
            {
                queryContextXml = CancelTaskImplementation(ConnectionContext, taskGuid);
            }
            catch (Exception e)
            {
                OnConnectionStateNotification(e);
                return null;
            }

            return ExecutingTaskContext.ParseContextXml(queryContextXml);
        }
        #endregion

        #region Interface Implementation

        void ILiveConnectionManager.Connect()
        {
            Connect(InitialSynchronizationMode.None,
                ConnectionUpdateMode.Manual);
        }

        void ILiveConnectionManager.Connect(InitialSynchronizationMode syncMode, ConnectionUpdateMode updateMode)
        {
            Connect(syncMode, updateMode);
        }

        void ILiveConnectionManager.Connect(string machineName, InitialSynchronizationMode syncMode, ConnectionUpdateMode updateMode)
        {
            Connect(machineName, syncMode, updateMode);
        }

        void ILiveConnectionManager.Connect(string machineName, InitialSynchronizationMode syncMode, ConnectionUpdateMode updateMode, string connectionString)
        {
            Connect(machineName, syncMode, updateMode, connectionString);
        }

        void ILiveConnectionManager.Disconnect()
        {
            Disconnect();
        }

        void ILiveConnectionManager.Download(string branchName)
        {
            Download(branchName);
        }

        void ILiveConnectionManager.Download(string branchName, ref string strRawObjectAsXml)
        {
            Download(branchName, ref strRawObjectAsXml);
        }

        void ILiveConnectionManager.Upload(string branchName)
        {
            Upload(branchName);
        }

        string ILiveConnectionManager.QueryCookie(string branchName)
        {
            return (QueryCookie(branchName));
        }

        void ILiveConnectionManager.Initialize(LiveApplication liveApplication)
        {
            LiveApplication = liveApplication;
            // Branch names are matched case-insensitively using the current culture; the pinger
            // and the propagation code compare with ToUpper in the same way.
            Branches = new Dictionary<string, ComLiveConnectionManagerBranchState>(StringComparer.CurrentCultureIgnoreCase);
            LiveApplication.PropertyChanged += LiveApplication_PropertyChanged;
            m_stopEvent = new ManualResetEvent(false);
        }

        TaskMonitor ILiveConnectionManager.ScheduleTask(AomObjectBase taskObject)
        {
            return ScheduleTask(taskObject);
        }

        ExecutingTaskContext ILiveConnectionManager.QueryTask(string taskGuid)
        {
            return QueryTask(taskGuid);
        }

        #endregion Interface Implementation

        #region Implementation

        int ILiveConnectionManager.PingSampleFrequency
        {
            get
            {
                return PingSampleFrequency;
            }
            set
            {
                PingSampleFrequency = value;
            }
        }

        private void LiveApplication_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            ComLiveConnectionManagerBranchState branchState = null;
            // If the branch was registered before, its old Validated handler is removed first, so
            // a replaced branch object does not keep propagating. Its Changing and
            // InternalValidating handlers are not removed here.
            Branches.TryGetValue(e.PropertyName, out branchState);
            if (branchState != null && branchState.BranchObject.TransactionManager != null)
                branchState.BranchObject.TransactionManager.Validated -= TransactionManager_Validated;

            branchState = new ComLiveConnectionManagerBranchState();
            branchState.BranchCookie = null;
            // The property name must match a public field on the application; both the value and
            // the branch attributes are read from that field.
            branchState.BranchObject = LiveApplication.GetType()
                .InvokeMember(e.PropertyName,
                                BindingFlags.GetField,
                                null,
                                LiveApplication, null) as AomObjectBase;
            Branches[e.PropertyName] = branchState;

            FieldInfo fi = LiveApplication.GetType().GetField(e.PropertyName);
            Type attType = typeof(AomProviderBranchAttribute);
            Object[] atts = fi.GetCustomAttributes(attType, false);
            if (atts.Length > 0)
            {
                AomProviderBranchAttribute att = atts[0] as AomProviderBranchAttribute;
                Branches[e.PropertyName].BranchNameOnAgent = att.BranchNameOnAgent;
                Branches[e.PropertyName].BranchType = BranchType.Provider;

                Branches[e.PropertyName].BranchObject.Changing += new AomObjectBase.onChangeDelegate(BranchObject_Changing);
                Branches[e.PropertyName].BranchObject.InternalValidating += new AomObjectBase.onChangeDelegate(BranchObject_InternalValidating);
            }
            // The consumer attribute is checked after the provider one, so a field carrying both
            // ends up as a consumer, with provider handlers still attached.
            attType = typeof(AomConsumerBranchAttribute);
            atts = fi.GetCustomAttributes(attType, false);
            if (atts.Length > 0)
            {
                AomConsumerBranchAttribute att = atts[0] as AomConsumerBranchAttribute;
                Branches[e.PropertyName].BranchNameOnAgent = att.BranchNameOnAgent;
                Branches[e.PropertyName].BranchType = BranchType.Consumer;

            }

            // Turn on the transaction logging on the local branch.
            if (Branches[e.PropertyName].BranchObject.TransactionManager != null)
            {
                Branches[e.PropertyName].BranchObject.TransactionManager.Validated += TransactionManager_Validated;
            }

        }

        #endregion

        #region The Branch 

        /// <summary>
        /// Called when the user attempts to change the branch object.
        /// </summary>
        /// <param name="sender">The branch object affected.</param>
        /// <param name="eventArgs">Information about the change event.</param>
        private void BranchObject_Changing(AomObjectBase sender, AomEventArgsBase eventArgs)
        {
            MethodArgs args = eventArgs as MethodArgs;
            // Only method calls may change a provider branch; any other change is refused as
            // read-only.
            if (!(eventArgs is MethodArgs))
            {
                throw new AomApplicationException("ERROR: You have tried to modify a read-only branch. This branch is read-only. ");
            }
            // Assign the macro context for this branch to the context of the work product being controlled by this LiveConnectionManager.
            args.MacroContext = LiveApplication;

            if (!IsConnected)
                throw new AomApplicationException("ERROR: You have tried to schedule a task but you are not connected to an Agent. ");
        }

        #endregion

        #region Exception-Based Error Handling

        /// <summary>
        /// Emit or throw an exception map to a well-known error.
        /// </summary>
        /// <param name="mgr">The sender.</param>
        /// <param name="state">Whether the exception is critical</param>
        /// <param name="wellKnownError">The well-known error, if any, the exception has.</param>
        /// <param name="e">The exception.</param>
        public void OnConnectionStateNotification(ILiveConnectionManager mgr,
                                                     ConnectionManagerState state,
                                                     ConnectionManagerWellKnownError wellKnownError,
                                                     Exception e)
        {
            OnConnectionStateNotification(mgr, state, wellKnownError, e, null, null);
        }

        /// <summary>
        /// Emit or throw an exception map to a well-known error.
        /// </summary>
        /// <param name="mgr">The sender.</param>
        /// <param name="state">Whether the exception is critical</param>
        /// <param name="wellKnownError">The well-known error, if any, the exception has.</param>
        /// <param name="e">The exception.</param>
        /// <param name="operation">The operation.</param>
        public void OnConnectionStateNotification(ILiveConnectionManager mgr,
                                                     ConnectionManagerState state,
                                                     ConnectionManagerWellKnownError wellKnownError,
                                                     Exception e,
                                                     OperationBase operation)
        {
            OnConnectionStateNotification(mgr, state, wellKnownError, e, null, operation);
        }

        /// <summary>
        /// Emit or throw an exception map to a well-known error from a bulk update.
        /// </summary>
        /// <param name="mgr">The sender.</param>
        /// <param name="state">Whether the exception is critical</param>
        /// <param name="wellKnownError">The well-known error, if any, the exception has.</param>
        /// <param name="e">The exception.</param>
        /// <param name="branchName">The name of the branch on which the exception is taking place.</param>
        public void OnConnectionStateNotification(ILiveConnectionManager mgr,
                                                     ConnectionManagerState state,
                                                     ConnectionManagerWellKnownError wellKnownError,
                                                     Exception e,
                                                     string branchName)
        {
            OnConnectionStateNotification(mgr, state, wellKnownError, e, branchName, null);
        }


        /// <summary>
        /// Emit or throw an exception map to a well-known error from a bulk update.
        /// </summary>
        /// <param name="mgr">The sender.</param>
        /// <param name="state">Whether the exception is critical</param>
        /// <param name="wellKnownError">The well-known error, if any, the exception has.</param>
        /// <param name="e">The exception.</param>
        /// <param name="branchName">The name of the branch on which the exception is taking place.</param>
        public void OnConnectionStateNotification(ILiveConnectionManager mgr,
                                                     ConnectionManagerState state,
                                                     ConnectionManagerWellKnownError wellKnownError,
                                                     Exception e,
                                                     string branchName,
                                                     OperationBase operation)
        {
            // The operational state is recorded before teardown and before the event fires, so
            // QueryContinue handlers see the latest state through QueryContinueArgs.
            m_operationalState = state;
            if (state == ConnectionManagerState.Error)
            {
                if (wellKnownError == ConnectionManagerWellKnownError.LiveApplicationNotReachable ||
                    wellKnownError == ConnectionManagerWellKnownError.LiveApplicationStateChange)
                {
                    // The teardown here passes false so it does not raise nested
                    // Disconnecting/Disconnected notifications from inside an Error notification.
                    // The caller still receives the Error event below.
                    TearDown(false);
                }
            }
            if (ConnectionStateNotification != null)
            {
                // A handler returning false, or no handler at all, turns an Error state into a
                // thrown exception. Non-error states never throw.
                if (ConnectionStateNotification(this,
                                                new ConnectionStateNotificationArgs(
                                                    this, mgr, state, wellKnownError, e, branchName, operation)) == false)
                {
                    if (state == ConnectionManagerState.Error)
                    {
                        throw GetWellKnownException(wellKnownError, e);
                    }
                }
            }
            else
            {
                if (state == ConnectionManagerState.Error)
                {
                    throw GetWellKnownException(wellKnownError, e);
                }
            }
        }

        public Exception GetWellKnownException(ConnectionManagerWellKnownError wellKnownError,
                                                Exception e)
        {
            string Message = "";
            // With no well-known error, the message is taken from e, so e must be non-null on this
            // path.
            if (wellKnownError == ConnectionManagerWellKnownError.None)
            {
                Message = e.Message;
            }
            else
            {
                if (wellKnownError == ConnectionManagerWellKnownError.LiveApplicationStateChange)
                {
                    Message += "ERROR: The Application you are connected to has been changed by a third party. Before you can make any more changes, you must either disconnect and reconnect to the Application or download the modified Branch. ";
                }
                else if (wellKnownError == ConnectionManagerWellKnownError.LiveApplicationNotReachable)
                {
                    Message += "ERROR: The Application you were connected to is no longer reachable. ";
                }
                else
                {
                    // Other well-known errors prefix their enum name. For example,
                    // LiveApplicationInvalidXml yields "ERROR: LiveApplicationInvalidXml. Internal
                    // Error: " followed by the inner message.
                    Message = "ERROR: " + wellKnownError.ToString() + ". Internal Error: " + e.Message;
                }
            }
            // The original exception is kept as the inner exception so callers can still read its
            // HRESULT.
            return (new Exception(Message, e));
        }

        /// <summary>
        /// Emit or throw an exception map to a well-known error.
        /// </summary>
        /// <param name="e">The exception.</param>
        public void OnConnectionStateNotification(Exception e)
        {
            OnConnectionStateNotification(e, null);
        }

        /// <summary>
        /// Emit or throw an exception map to a well-known error.
        /// </summary>
        /// <param name="e">The exception.</param>
        /// <param name="branchName">The name of the branch on which the exception is taking place.</param>
        public void OnConnectionStateNotification(Exception e,
                                                   string branchName)
        {
            // An inner COMException is checked first because transport exceptions may wrap the COM
            // error. Only when there is no inner one is the exception itself tested.
            COMException clsE = e.InnerException as COMException;
            if (clsE == null)
            {
                clsE = e as COMException;
            }
            if (clsE != null)
            {
                // Each recognised HRESULT maps to a well-known error. LiveApplicationStateChange
                // and LiveApplicationNotReachable also make the Error path tear the connection
                // down without notifications.
                if (clsE.ErrorCode == DCOMHelpers.DISP_E_MEMBERNOTFOUND)
                {
                    OnConnectionStateNotification(this, ConnectionManagerState.Error, ConnectionManagerWellKnownError.LiveApplicationStateChange, e, branchName);
                    return;
                }
                else if (clsE.ErrorCode == DCOMHelpers.RPC_S_SERVER_UNAVAILBLE)
                {
                    OnConnectionStateNotification(this, ConnectionManagerState.Error, ConnectionManagerWellKnownError.LiveApplicationNotReachable, e, branchName);
                    return;
                }
                else if (clsE.ErrorCode == DCOMHelpers.E_ERROR_INVALID_DATA)
                {
                    OnConnectionStateNotification(this, ConnectionManagerState.Error, ConnectionManagerWellKnownError.LiveApplicationInvalidXml, e, branchName);
                    return;
                }
                else if (clsE.ErrorCode == unchecked((int)(0x80131604)))
                {
                    OnConnectionStateNotification(this, ConnectionManagerState.Error, ConnectionManagerWellKnownError.LiveApplicationNotReachable, e, branchName);
                    return;
                }
                else if ((clsE.ErrorCode & 0xFFFF) == 8)
                {
                    OnConnectionStateNotification(this, ConnectionManagerState.Error, ConnectionManagerWellKnownError.LiveApplicationShuttingDown, e, branchName);
                    return;
                }
            }
            // Anything unrecognised becomes a plain Error with no well-known code.
            // GetWellKnownException then uses the original message unchanged.
            OnConnectionStateNotification(this, ConnectionManagerState.Error, ConnectionManagerWellKnownError.None, e, branchName);
        }


        #endregion

        #region Support

        bool ILiveConnectionManager.Supports(AgentIdentity[] identities)
        {
            return Supports(identities);
        }

        /// <summary>
        /// Tell the manager what kind of agents it can connect to.
        /// </summary>
        /// <param name="identities">the criteria for agents to connect to - only the first one is looked at.</param>
        public bool Supports(AgentIdentity[] identities)
        {
            return ConnectionProxy.Supports(identities);
        }

        #endregion Support

        #region Protected Connection Communications

        protected void DisposeHelper()
        {
            if (ConnectionProxy != null)
                ConnectionProxy.DisposeHelper();
        }

        protected ConnectionContext ConnectImplementation(ConnectionParameters connectionParameters)
        {
            return ConnectionProxy.Connect(connectionParameters);
        }

        protected ConnectionContext DisconnectImplementation(ConnectionContext context)
        {
            return ConnectionProxy.Disconnect(context);
        }

        protected string DoGetPropertyExImplementation(ConnectionContext context, string branchName, string path, string cookie)
        {
            return ConnectionProxy.DoGetPropertyEx(context, branchName, path, cookie);
        }

        protected string DoSetPropertyImplementation(ConnectionContext context, string branchName, string path, string xml, string cookie)
        {
            return ConnectionProxy.DoSetProperty(context, branchName, path, xml, cookie);
        }

        protected String ScheduleTaskImplementation(ConnectionContext context, string taskXml)
        {
            return ConnectionProxy.ScheduleTask(context, taskXml);
        }

        protected String QueryTaskImplementation(ConnectionContext context, string guid, int requestedSlice)
        {
            return ConnectionProxy.QueryTask(context, guid, requestedSlice);
        }

        protected String CancelTaskImplementation(ConnectionContext context, string guid)
        {
            return ConnectionProxy.CancelTask(context, guid);
        }

        protected CredentialsResult PromptForCredentialsUIImplementation(string targetServer, Int32 flags, string userName, string domain)
        {
            return ConnectionProxy.PromptForCredentialsUI(targetServer, flags, userName, domain);
        }

        protected string QueryCookieImplementation(ConnectionContext context, string branchName)
        {
            return ConnectionProxy.QueryCookie(context, branchName);
        }

        protected ConnectionParameters GetConnectionParametersImplementation(string connectionString)
        {
            return ConnectionProxy.GetConnectionParameters(connectionString);
        }

        protected CredentialsResult PromptForCredentialsCmdImplementation(string targetServer, Int32 flags, string userName, string domain)
        {
            return ConnectionProxy.PromptForCredentialsCmd(targetServer, flags, userName, domain);
        }

        #endregion

        #region The Transaction Manager

        private void TransactionManager_Validated(Manager transactionManager, string path, string originalPath, Record transaction)
        {
            try
            {
                Monitor.Enter(this);
                // While an initial bulk download or upload is running, changes raised by the local
                // branches are not pushed back to the agent. This counter is raised by
                // ConnectHelper for that purpose.
                if (SuspendPropagationCount > 0)
                    return;
                // In Manual mode, changes stay local until Upload or Download is called
                // explicitly.
                if (UpdateMode == ConnectionUpdateMode.Manual ||
                    UpdateMode == ConnectionUpdateMode.None)
                    return;

                string strValue = "";
                List<string> aomPath;
                ConnectionUpdateMode effectiveUpdateMode = UpdateMode;
                BranchRecord br = null;
                // In Automatic mode, a branch's own UpdateMode can override the connection mode.
                // The branch is found by the first path segment, compared case-insensitively. With
                // no match, the connection mode stays in effect.
                if (UpdateMode == ConnectionUpdateMode.Automatic)
                {
                    // What are the update semantics this branch - usually automatic.
                    AomPathParser.SplitPath(path, out aomPath);
                    if (aomPath.Count == 0) return;

                    foreach (BranchRecord brk in LiveApplication.Branches)
                    {
                        if (brk.BranchName.ToUpper().CompareTo(aomPath[0].ToUpper()) == 0)
                        {
                            br = brk;
                            break;
                        }
                    }
                    if (br != null)
                    {
                        effectiveUpdateMode = br.UpdateMode;
                    }
                }

                // Automatic mode sends just the changed value at its original path.
                if (effectiveUpdateMode == ConnectionUpdateMode.Automatic)
                {
                    AomPathParser.SplitPath(path, out aomPath);
                    if (aomPath.Count == 0) return;

                    // Retrieve the value to be changed on the branch object.
                    strValue = AomWalker.GetValueAtPath(path, LiveApplication);

                    try
                    {
                        // Call the target to set its value.
                        SetLiveValueAtPath(aomPath[0], originalPath, strValue);
                    }
                    catch (Exception e)
                    {
                        // Failures are suppressed while the transaction manager is rolling back,
                        // so a rollback does not fail because the agent rejected the undo. Outside
                        // rollback, the failure propagates to the transaction.
                        if (!transactionManager.IsInRollback)
                        {
                            throw e;
                        }
                    }
                }
                else if (effectiveUpdateMode == ConnectionUpdateMode.BruteForce)
                {
                    AomPathParser.SplitPath(path, out aomPath);
                    if (aomPath.Count == 0) return;

                    // Retrieve the value to be changed on the branch object.
                    strValue = AomWalker.GetValueAtPath(aomPath[0], LiveApplication);

                    try
                    {
                        // Call the target to set its value.
                        SetLiveValueAtPath(aomPath[0], aomPath[0], strValue);
                    }
                    catch (Exception e)
                    {
                        if (!transactionManager.IsInRollback)
                        {
                            throw e;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// This only queues the change. The pinger thread performs the actual send, so a successful
        /// return does not mean the agent accepted the value.
        /// </summary>
        protected void SetLiveValueAtPath(string branchName, string path, string strValue)
        {
            // Changes made while disconnected are dropped rather than queued.
            if (!IsConnected)
            {
                return;
            }

            // This array is built but never passed on; the queued operation below carries the same
            // values.
            object[] args = new object[4] { branchName,
                                            path,
                                            strValue,
                                            Branches[branchName].BranchCookie 
                                          };
            try
            {
                // The cookie is captured now. If an earlier set for this branch completes first,
                // the pinger replaces this cookie with the one returned by that set.
                PropertySetOperation operation = new PropertySetOperation(branchName,
                                                                    Branches[branchName].BranchNameOnAgent,
                                                                    path,
                                                                    strValue,
                                                                    Branches[branchName].BranchCookie);
                try
                {
                    Monitor.Enter(m_operations);
                    m_operations.Add(operation);
                }
                finally
                {
                    Monitor.Exit(m_operations);
                }
            }
            catch (Exception e)
            {
                OnConnectionStateNotification(e);
            }
        }

        #endregion

        #region Pinger Thread.

        private static void PingerThreadJob(object connectionManager)
        {
            if (connectionManager == null)
                throw new ArgumentNullException("connectionManager");

            ConnectionManager CM = connectionManager as ConnectionManager;
            if (connectionManager == null)
                throw new ArgumentException("connectionManager");

            ComConnectionContext context = new ComConnectionContext();
            int sampleFrequency = CM.PingSampleFrequency;

            bool quit = false;

            // This thread needs to scan the pending list and send those updates to the agent.
            while (!quit)
            {
                Thread.Sleep(100);
                // The countdown starts from the frequency captured at thread start and resets from
                // the current PingSampleFrequency after each ping. A new value therefore takes
                // effect only after the next ping. For example, with 1000 ms the ping fires on
                // roughly the tenth pass of 100 ms.
                sampleFrequency -= 100;

                OperationBase operationToSend = null;

                // The stop event is polled without waiting, so the 100 ms sleep above is the only
                // pacing. Disconnect sets this event and then spins until the thread reports
                // Stopped, so the loop must reach this check within about one sleep interval.
                if (CM.m_stopEvent.WaitOne(0, false))
                {
                    quit = true;
                }
                else if (CM.IsConnected)
                {
                    // This drains every queued operation before considering a ping, so a long
                    // queue delays the ping. The loop ends when a pass finds the list empty.
                    do
                    {
                        operationToSend = null;

                        try
                        {
                            // The lock on m_operations is held only while the head item is
                            // dequeued. It is released before the agent call, so the UI thread can
                            // keep queuing changes while a send is in progress.
                            Monitor.Enter(CM.m_operations);
                            // Get the first operation in the list.
                            if (CM.m_operations.Count > 0)
                            {
                                operationToSend = CM.m_operations[0];
                                CM.m_operations.RemoveAt(0);
                            }
                        }
                        finally
                        {
                            Monitor.Exit(CM.m_operations);
                        }
                        if (operationToSend != null)
                        {
                            // process the operation
                            switch (operationToSend.Operation)
                            {
                                // The connection context this thread uses comes only from the
                                // Connected operation that ConnectHelper puts at the head of the
                                // queue. Until that operation is processed, sends and pings go
                                // through the empty context created at thread start.
                                case Operation.Connected:
                                    ConnectedOperation coperation = (ConnectedOperation)operationToSend;
                                    context = new ComConnectionContext();
                                    context.ConnectionIdentifier = coperation.ConnectionContext.ConnectionIdentifier;
                                    break;
                                case Operation.PropertySet:
                                    {
                                        // Send the DoSetProperty to the client.
                                        PropertySetOperation doset = (PropertySetOperation)operationToSend;

                                        CM.OnConnectionStateNotification(CM, ConnectionManagerState.OperationStarting, ConnectionManagerWellKnownError.None, null, doset);
                                        try
                                        {
                                            // Set the value on the other side.
                                            string cookie = "";
                                            if (context != null)
                                            {
                                                cookie = CM.DoSetPropertyImplementation(context,
                                                                                        doset.BranchNameOnAgent,
                                                                                        doset.Path,
                                                                                        doset.Value,
                                                                                        doset.Cookie);
                                            }

                                            // Assign the cookie to our set operation so we can update our local branches of the new cookies.
                                            try
                                            {
                                                // This takes the manager lock before the operations
                                                // lock, the same order SetLiveValueAtPath uses when
                                                // it is called from TransactionManager_Validated
                                                // under the manager lock. Reversing the order here
                                                // could deadlock against that path.
                                                Monitor.Enter(CM);
                                                Monitor.Enter(CM.m_operations);
                                                CM.Branches[doset.BranchName].BranchCookie = cookie;
                                                // Only the first queued set for the same branch gets
                                                // the fresh cookie. Later sets for that branch keep
                                                // the cookie captured when they were queued. Branch
                                                // names are compared case-insensitively, matching
                                                // the Branches dictionary comparer.
                                                for (int i = 0; i < CM.m_operations.Count; i++)
                                                {
                                                    OperationBase ob = CM.m_operations[i];
                                                    if (ob.Operation == Operation.PropertySet)
                                                    {
                                                        PropertySetOperation pso = (PropertySetOperation)ob;
                                                        if (pso.BranchName.ToUpper().CompareTo(doset.BranchName.ToUpper()) == 0)
                                                        {
                                                            pso.Cookie = cookie;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            finally
                                            {
                                                Monitor.Exit(CM.m_operations);
                                                Monitor.Exit(CM);
                                            }

                                            CM.OnConnectionStateNotification(CM, ConnectionManagerState.OperationCompleted, ConnectionManagerWellKnownError.None, null, doset);
                                        }
                                        catch (Exception e)
                                        {
                                            // A failed send is reported but must never escape. An
                                            // unhandled exception here would end the pinger
                                            // thread, and Disconnect would then find it already
                                            // stopped.
                                            try
                                            {
                                                CM.OnConnectionStateNotification(e);
                                            }
                                            catch (Exception)
                                            {
                                            }

                                        }
                                        break;
                                    }
                                default:
                                    break;
                            }
                        }
                    }
                    while (operationToSend != null);

                    // See if the sample frequency has elapsed.
                    if (sampleFrequency <= 0)
                    {
                        // Send the Ping
                        sampleFrequency = CM.PingSampleFrequency;

                        try
                        {
                            CM.OnConnectionStateNotification(CM, ConnectionManagerState.Pinging, ConnectionManagerWellKnownError.None, null);

                            // PING - just call the method at the Agent, without truly setting anything.
                            if (context != null)
                            {
                                // The ping is a cookie query for the fixed name "YE", the same
                                // name QueryCookieHelper accepts without a Branches entry. It
                                // changes nothing on the agent; only success or failure matters.
                                CM.QueryCookieImplementation(context, "YE");
                            }

                            CM.OnConnectionStateNotification(CM, ConnectionManagerState.Pinged, ConnectionManagerWellKnownError.None, null);
                        }
                        catch (Exception e)
                        {

                            // OnConnectionStateNotification rethrows Error states when no handler
                            // returns true. That exception is swallowed here so the loop keeps
                            // running.
                            try
                            {
                                CM.OnConnectionStateNotification(e);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Property Bag

        /// <summary>
        /// Gets or sets the mode for updating branches.
        /// </summary>
        /// <exception cref="AomApplicationException">Occurs when the value is not valid.</exception>
        public ConnectionUpdateMode UpdateMode
        {
            get
            {
                Monitor.Enter(this);
                ConnectionUpdateMode mode = m_updateMode;
                Monitor.Exit(this);
                return mode;
            }
            set
            {
                if (value == ConnectionUpdateMode.None)
                    throw new AomApplicationException("ERROR: The UpdateMode was not valid. ");
                Monitor.Enter(this);
                m_updateMode = value;
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Gets or sets the initial synchronization mode that the connection manager will perform.
        /// </summary>
        public InitialSynchronizationMode InitialSynchronizationMode
        {
            get
            {
                Monitor.Enter(this);
                InitialSynchronizationMode mode = m_initialSynchronizationMode;
                Monitor.Exit(this);
                return mode;
            }
            set
            {
                Monitor.Enter(this);
                m_initialSynchronizationMode = value;
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Gets the server name the client currently connected to.
        /// </summary>
        public string Server
        {
            get
            {
                Monitor.Enter(this);
                string server = ConnectionParameters.Server;
                Monitor.Exit(this);
                return server;
            }
        }

        public ConnectionState State
        {
            get
            {
                Monitor.Enter(this);
                ConnectionState current = m_connectionState;
                Monitor.Exit(this);

                if (current == ConnectionState.TearingDown)
                    return ConnectionState.TearingDown;

                if (current == ConnectionState.Disconnected)
                    return ConnectionState.Disconnected;

                return ConnectionState.Connected;
            }
        }

        public List<OperationBase> Operations
        {
            get
            {
                // The live list is returned. Callers must lock it the way this class does before
                // touching it.
                return m_operations;
            }
        }

        /// <summary>
        /// Gets or sets the sample frequency in which the ping thread pings the other side.
        /// </summary>
        public int PingSampleFrequency
        {
            get
            {
                Monitor.Enter(this);
                int frequency = m_pingSampleFrequency;
                Monitor.Exit(this);
                return frequency;
            }
            set
            {
                // The minimum is 1000 ms, matching the constructor default; the pinger's 100 ms
                // step would make smaller values ping on every pass.
                if (value < 1000)
                    throw new ArgumentOutOfRangeException("value", "Value must exceed 100");
                Monitor.Enter(this);
                m_pingSampleFrequency = value;
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Gets or sets the type of connection manager this instance is using.
        /// </summary>
        public ConnectionManagerType Type
        {
            get
            {
                Monitor.Enter(this);
                ConnectionManagerType current = m_Type;
                Monitor.Exit(this);
                return current;
            }
            set
            {
                // The proxy can only be switched while disconnected, because the active context
                // belongs to the current proxy.
                if (IsConnected == true)
                    throw new InvalidOperationException("You must disconnect from any connection managers because you change the type you want to use. ");

                Monitor.Enter(this);
                this.m_Type = value;
                // Choosing Pipe when no pipe identity was given at construction selects a null
                // proxy.
                if (this.m_Type == ConnectionManagerType.Dcom)
                    ConnectionProxy = ComConnectionProxy;
                else if (m_Type == ConnectionManagerType.Pipe)
                    ConnectionProxy = PipeConnectionProxy;
                Monitor.Exit(this);
            }
        }


        #endregion

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            Dispose();
        }

        #endregion
    }
}
