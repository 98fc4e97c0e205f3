using System;
using System.Text;
using System.Runtime.InteropServices;

namespace ValroTro.Aom.BranchManagement
{
    /// <summary>
    /// Provides Access to the available Agent Connection mechansims that are available. 
    /// Users can also create new ones through the IConnectionProxy interface. 
    /// </summary>
    public class ComConnectionProxy : IConnectionProxy
    {

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionManager">Owning Connection Manager</param>
        /// <param name="identities">Identities supported by this object.</param>
        /// <param name="macroContext">Context to use when calculating macros. </param>
        public ComConnectionProxy(ConnectionManager connectionManager, AgentIdentity[] identities, object macroContext)
        {
            // Ensure Parameters are valid.
            if (identities == null)
            {
                throw new ArgumentNullException("identities");
            }

            if (connectionManager == null)
            {
                // The parameter name in this exception is spelled as the field, not the argument
                // name connectionManager.
                throw new ArgumentNullException("ConnectionManager");
            }

            // Check Supported Identities.
            if (!Supports(identities))
            {
                // Thrown only when no identity in the array is an AgentDComIdentity; a non-null
                // but unsupported array is rejected here before any DCOM setup.
                throw new ArgumentOutOfRangeException("identities", "None of the identities are supported. An identity of type AomDcomIdentity is expected. ");
            }

            // Only the first AgentDComIdentity is used; later ones in the array are ignored.
            foreach (AgentIdentity identity in identities)
            {
                if (identity is AgentDComIdentity) // Will cover TestComDcomIdentity also.
                {
                    AgentDComIdentity test = (AgentDComIdentity)identity;
                    // No Macros are expected for AomDCom at this time. Should there be some support for these
                    // the MacroContext is provided in order to do that calculation. 
                    ComAgentGuid = test.AgentGuid;

                    // There is only one possible identity for this connection: the AomDComIdentity. 
                    // Only that Agent identity is required.
                    break;
                }
            }

            // Setup Internal AomDCom handler.
            DCOMHelpers.AomDComInitialize(ref m_AomDComCookie);
            // AomDComInitialize runs before the manager is stored; if it throws, the proxy is
            // never built and DisposeHelper has nothing to release.
            ConnectionManager = connectionManager;
        }

        /// <summary>
        /// Returns whether the Particular Connection / Agent Combination is available. 
        /// </summary>
        /// <param name="identities">The required Identity</param>
        /// <returns>True if the Agent supports the Connection Medium. </returns>
        public bool Supports(AgentIdentity[] identities)
        {
            return AgentDComIdentity.HasIdentity(identities);
        }

        /// <summary>
        /// Guaranteed to be called when the ConnectionManager Disposed. 
        /// </summary>
        public void DisposeHelper()
        {
            // A zero cookie means nothing is initialised or it was already released, so repeated
            // calls release only once.
            if (m_AomDComCookie != 0)
            {
                DCOMHelpers.AomDComUninitialize(m_AomDComCookie);
                // Reset so a second call does not uninitialise the same cookie again.
                m_AomDComCookie = 0;
            }
        }

        /// <summary>
        /// Method used to Connect the Agent to the Service based on the specified connection parameters.
        /// </summary>
        /// <param name="connectionParameters">Connection Parameters String with fields e.g. 'PASSWORD' or 'PASSWD' etc </param>
        /// <returns>A Context Object to be passed into the other Ping and other COM routines. </returns>
        public ConnectionContext Connect(ConnectionParameters connectionParameters)
        {
            ComConnectionContext context = new ComConnectionContext();
            // A direct cast: passing parameters that are not ComConnectionParameters throws
            // InvalidCastException before any DCOM call.
            ComConnectionParameters comConnectionParameters = (ComConnectionParameters)connectionParameters;
            long cookie = -1;

            // The call only starts the work and returns an asynchronous cookie; the result arrives
            // through WaitForCompletionHelper below.
            DCOMHelpers.AomDComConnect(
                ComAgentGuid,
                (int)comConnectionParameters.InitialSynchronizationMode,
                (int)comConnectionParameters.ConnectionUpdateMode,
                comConnectionParameters.Server,
                comConnectionParameters.UserName,
                comConnectionParameters.Password,
                comConnectionParameters.Domain,
                (int)comConnectionParameters.RpcAuthenticationService,
                (int)comConnectionParameters.RpcAuthorizationService,
                (int)comConnectionParameters.RpcAuthenticationLevel,
                (int)comConnectionParameters.RpcImpersonationLevel,
                ref cookie);

            int catchedResultCode = 0;
            string returnXml;                      

            // Blocks until the asynchronous operation ends; a failure is reported as an HRESULT in
            // catchedResultCode rather than thrown.
            DCOMHelpers.WaitForCompletionHelper(cookie, this.ConnectionManager, ref catchedResultCode, out returnXml);

            if (catchedResultCode != 0)
            {
               // The HRESULT is kept as the ErrorCode of the COMException, with the message taken
               // from the matching framework exception.
               throw new COMException(Marshal.GetExceptionForHR(catchedResultCode).Message, catchedResultCode);
            }

            // The same cookie that tracked the connect operation becomes the session identifier
            // for every later call.
            context.ConnectionIdentifier = cookie;

            return context;
        }

        /// <summary>
        /// Method used to Disconnect and finish the COM session. 
        /// </summary>
        /// <param name="context">Context Returned from the Connect API.</param>
        /// <returns></returns>
        public ConnectionContext Disconnect(ConnectionContext context)
        {
            if (context == null)
            {
                // A null context is treated as already disconnected and gives back a fresh empty
                // context without any DCOM call.
                return new ComConnectionContext();
            }
            long cookie = 0;

            DCOMHelpers.AomDComDisconnect(context.ConnectionIdentifier,
                ref cookie);

            int catchedResultCode = 0;
            string returnXml;

            // The result code is not checked, so a failed disconnect still returns an empty
            // context without throwing.
            DCOMHelpers.WaitForCompletionHelper(cookie, this.ConnectionManager, ref catchedResultCode, out returnXml);

            // A new context is returned rather than the old one, so callers should replace their
            // reference with it.
            return new ComConnectionContext();
        }

        /// <summary>
        /// Method used to forward on the Ping Request
        /// </summary>
        /// <param name="context">Context returned from the Connect API.</param>
        /// <param name="branchName">Branch that the Ping relates to. </param>
        /// <param name="path">Relative Path </param>
        /// <param name="cookie">Cookie of the Agent obtained from the Ping Result of the previous Connect API.</param>
        /// <returns>XML chunk describing the data returned from the Ping (GetProperty) on the Agent.</returns>
        public string DoGetPropertyEx(ConnectionContext context, string branchName, string path, string cookie)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            if (branchName == null)
            {
                throw new ArgumentNullException("branchName");
            }
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }
            // The cookie must be non-null, yet string.Empty is what is sent to the agent in its
            // place.
            if (cookie == null)
            {
                throw new ArgumentNullException("cookie");
            }

            long asyncCommsObject = 0;
            DCOMHelpers.AomDComDoGetPropertyEx(
                context.ConnectionIdentifier,
                branchName,
                path,
                string.Empty,                
                ref asyncCommsObject);

            int catchedResultCode = 0;
            string returnXml;                      
 
            DCOMHelpers.WaitForCompletionHelper(asyncCommsObject, this.ConnectionManager, ref catchedResultCode, out returnXml);

            if (catchedResultCode != 0)
            {
               throw new COMException(Marshal.GetExceptionForHR(catchedResultCode).Message, catchedResultCode);
            }

            return returnXml;
        }

        /// <summary>
        /// Method used to forward on the SetProperty (save settings) request to the Agent. 
        /// </summary>
        /// <param name="context">Context returned from the Connect API.</param>
        /// <param name="branchName">Branch that the Ping relates to. </param>
        /// <param name="path">Relative Path </param>
        /// <param name="xml">Chunk of XML as specified by the DoGetPropertyEx API</param>
        /// <param name="cookie">Cookie of the Agent obtained from the Ping Result of the previous Connect API.</param>
        /// <returns>XML chunk describing the data returned from the Ping (GetProperty) on the Agent.</returns>
        public string DoSetProperty(ConnectionContext context, string branchName, string path, string xml, string cookie)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            if (branchName == null)
            {
                throw new ArgumentNullException("branchName");
            }
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }
            // Unlike DoGetPropertyEx, the cookie is not checked for null here and is passed as
            // given.
            if (xml == null)
            {
                throw new ArgumentNullException("xml");
            }

            long asyncCommsObject = 0;
            DCOMHelpers.AomDComDoSetProperty(
                context.ConnectionIdentifier,
                branchName,
                path,
                xml,
                cookie,
                ref asyncCommsObject);

            int catchedResultCode = 0;
            string returnXml;

            DCOMHelpers.WaitForCompletionHelper(asyncCommsObject, this.ConnectionManager, ref catchedResultCode, out returnXml);

            if (catchedResultCode != 0)
            {
               throw new COMException(Marshal.GetExceptionForHR(catchedResultCode).Message, catchedResultCode);
            }

            return returnXml;
        }

        /// <summary>
        /// Method used to forward on the Schedule Task. 
        /// </summary>
        /// <param name="context">Context returned from the Connect API.</param>
        /// <param name="taskXml">Chunk of XML containing the ScheduledTask XML Information.</param>
        /// <returns>XML chunk describing the data returned from the ScheduleTask request on the Agent.</returns>
        public string ScheduleTask(ConnectionContext context, string taskXml)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            if (taskXml == null)
            {
                throw new ArgumentNullException("taskXml");
            }

            long asyncCommsObject = 0;
            DCOMHelpers.AomDComScheduleTask(
                context.ConnectionIdentifier,
                taskXml,
                ref asyncCommsObject);

            int catchedResultCode = 0;
            string returnXml;

            DCOMHelpers.WaitForCompletionHelper(asyncCommsObject, this.ConnectionManager, ref catchedResultCode, out returnXml);

            if (catchedResultCode != 0)
            {
               throw new COMException(Marshal.GetExceptionForHR(catchedResultCode).Message, catchedResultCode);
            }

            return returnXml;
        }

        /// <summary>
        /// Method used to forward on the Task Query. 
        /// </summary>
        /// <param name="context">Context returned from the Connect API.</param>
        /// <param name="guid">GUID of the Task to Query.</param>
        /// <param name="requestedSlice">Requested Timeslice for the query to run.</param>
        /// <returns>XML chunk describing the data returned from the Query Task request on the Agent.</returns>
        public string QueryTask(ConnectionContext context, string guid, int requestedSlice)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            if (guid == null)
            {
                throw new ArgumentNullException("guid");
            }

            // requestedSlice is passed on unchecked; any range rule is left to the agent.
            long asyncCommsObject = 0;
            DCOMHelpers.AomDComQueryTask(
                context.ConnectionIdentifier,
                guid,
                requestedSlice,
                ref asyncCommsObject);

            int catchedResultCode = 0;
            string returnXml;

            DCOMHelpers.WaitForCompletionHelper(asyncCommsObject, this.ConnectionManager, ref catchedResultCode, out returnXml);

            if (catchedResultCode != 0)
            {
                throw new COMException(Marshal.GetExceptionForHR(catchedResultCode).Message, catchedResultCode);
            }

            return returnXml;
        }

        /// <summary>
        /// Method used to forward on the Cancel Task call. 
        /// </summary>
        /// <param name="context">Context returned from the Connect API.</param>
        /// <param name="guid">GUID of the Task to be cancelled.</param>   
        /// <returns>XML chunk describing the data returned from the Cancel Task request on the Agent.</returns>
        public string CancelTask(ConnectionContext context, string guid)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            if (guid == null)
            {
                throw new ArgumentNullException("guid");
            }

            long asyncCommsObject = 0;
            DCOMHelpers.AomDComCancelTask(
                context.ConnectionIdentifier,
                guid,
                ref asyncCommsObject);

            int catchedResultCode = 0;
            string returnXml;

            DCOMHelpers.WaitForCompletionHelper(asyncCommsObject, this.ConnectionManager, ref catchedResultCode, out returnXml);

            if (catchedResultCode != 0)
            {
                throw new COMException(Marshal.GetExceptionForHR(catchedResultCode).Message, catchedResultCode);
            }

            return returnXml;
        }

        /// <summary>
        /// Method to prompt the user for Credentials given an optional set of options (TargetServerFlags)
        /// </summary>
        /// <param name="targetServer">Distinct name of the Service being connected to.</param>
        /// <param name="flags">A bitmask of options (see CREDUI_FLAGS). Note that this will be bitwised ORed with KEEP_USERNAME (0x10000) which disables the 
        /// tick box that allows the user to change their username.</param>
        /// <param name="userName">A fixed user name to be used for connection</param>
        /// <param name="domain">Domain of the named user.</param>
        /// <returns>A wrapper around the data returned from the Credentials dialog.</returns>
        public CredentialsResult PromptForCredentialsUI(string targetServer, int flags, string userName, string domain)
        {
            if (targetServer == null)
            {
                throw new ArgumentNullException("targetServer");
            }

            // Each output buffer holds 1000 characters; the native prompt writes the user name,
            // password and domain into them.
            StringBuilder _userName = new StringBuilder(1000);
            StringBuilder _password = new StringBuilder(1000);
            StringBuilder _domain = new StringBuilder(1000);

            // Set by the native prompt to report whether the user asked to save the credentials.
            int _saveCredentials = 0;

            // The nulls and 0 fill native parameters this method does not expose; userName and
            // domain are the preset values shown to the user.
            int returnValue = DCOMHelpers.AomDComPromptForCredentialsUI(
                targetServer,
                flags,
                null,
                0,
                null,
                null,
                userName,
                domain,
                _userName,
                _password,
                _domain,
                ref _saveCredentials);

            if (returnValue != 0)
            {
                // A non-zero return, including a cancelled dialog, is raised as the exception that
                // matches the HRESULT.
                throw Marshal.GetExceptionForHR(returnValue);
            }

            // The constructor takes domain before password, unlike the order of the buffers above.
            return new CredentialsResult(_userName.ToString(), _domain.ToString(), _password.ToString(), _saveCredentials);
        }

        /// <summary>
        /// Cmd prompt equivalent of  PromptForCredentialsUI.
        /// </summary>
        /// <param name="targetServer">Distinct name of the Service being connected to.</param>
        /// <param name="flags">A bitmask of options (see CREDUI_FLAGS).</param>
        /// <param name="userName">A fixed user name to be used for connection.</param>
        /// <param name="domain">Domain of the named user.</param>
        /// <returns>A wrapper around the data returned from the Credentials dialog.</returns>
        public CredentialsResult PromptForCredentialsCmd(string targetServer, int flags, string userName, string domain)
        {
            if (targetServer == null)
            {
                throw new ArgumentNullException("targetServer");
            }

            StringBuilder _userName = new StringBuilder(1000);
            StringBuilder _password = new StringBuilder(1000);
            StringBuilder _domain = new StringBuilder(1000);

            int _saveCredentials = 0;

            // Takes the same inputs as the window prompt without the native parameters that method
            // passes as null and 0.
            int returnValue = DCOMHelpers.AomDComPromptForCredentialsCmd(
                targetServer,
                flags,
                userName,
                domain,
                _userName,
                _password,
                _domain,
                ref _saveCredentials);

            if (returnValue != 0)
            {
                throw Marshal.GetExceptionForHR(returnValue);
            }

            return new CredentialsResult(_userName.ToString(), _domain.ToString(), _password.ToString(), _saveCredentials);
        }

        /// <summary>
        /// Method used to Obtain a Cookie from a remote branch. 
        /// As the cookie is backed by agent.state it should fail if there isn't a connection. 
        /// </summary>
        /// <param name="context">Context returned from the Connect API.</param>
        /// <param name="branchName">Branch that the Cookie requires. e.g. 'COOKIE_MONITOR'</param>
        /// <returns>Cookie or failure.</returns>
        public string QueryCookie(ConnectionContext context, string branchName)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            if (branchName == null)
            {
                throw new ArgumentNullException("branchName");
            }
 
            long asyncCommsObject = 0;
            DCOMHelpers.AomDComQueryCookie(
                context.ConnectionIdentifier,
                branchName,
                ref asyncCommsObject);

            int catchedResultCode = 0;
            // Preset to null, but WaitForCompletionHelper assigns it through the out parameter in
            // any case.
            string returnXml = null;

            DCOMHelpers.WaitForCompletionHelper(asyncCommsObject, this.ConnectionManager, ref catchedResultCode, out returnXml);

            if (catchedResultCode != 0)
            {
               throw new COMException(Marshal.GetExceptionForHR(catchedResultCode).Message, catchedResultCode);
            }

            return returnXml;
        }
        /// <summary>
        /// Method to Parse given a connection string. 
        /// We do this here such that it is easily available. 
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        /// <returns>Unpacked params object.</returns>
        public ConnectionParameters GetConnectionParameters(string connectionString)
        {
            ComConnectionStringBuilder builder = new ComConnectionStringBuilder();
            // The single-argument Parse is defined in the base class; the override here handles
            // the COM-specific keys.
            builder.Parse(connectionString);

            // Unset keys keep the builder defaults, such as Impersonate and a 1000 ms ping
            // frequency.
            ComConnectionParameters connectParams = new ComConnectionParameters();
            connectParams.Password = builder.Password;
            connectParams.UserName = builder.UserName;
            connectParams.Domain = builder.Domain;
            connectParams.RpcAuthenticationService = builder.RpcAuthenticationService;
            connectParams.RpcAuthorizationService = builder.RpcAuthorizationService;
            connectParams.RpcAuthenticationLevel = builder.RpcAuthenticationLevel;
            connectParams.RpcImpersonationLevel = builder.RpcImpersonationLevel;
            connectParams.PingFrequency = builder.PingFrequency;
            connectParams.CredPromptCmd = builder.CredPromptCmd;
            connectParams.CredPromptUI = builder.CredPromptUI;

            // Server is copied only when non-empty, so an absent or blank SERVER leaves the
            // parameters' own default in place.
            if (builder.Server != null && builder.Server.Length > 0)
            {
                connectParams.Server = builder.Server;
            }

            return connectParams;
        }

        /// <summary>
        /// Returns whether the Particular Connection / Agent Combination is available. 
        /// </summary>
        /// <param name="identities">The required Identity</param>
        /// <returns>True if the Agent supports the Connection Medium. </returns>
        bool IConnectionProxy.Supports(AgentIdentity[] identities)
        {
            return Supports(identities);
        }

        void IConnectionProxy.DisposeHelper()
        {
            DisposeHelper();
        }

        ConnectionContext IConnectionProxy.Connect(ConnectionParameters connectionParameters)
        {
            return Connect(connectionParameters);
        }

        /// <summary>
        /// Method used to Disconnect and finish the COM session. 
        /// </summary>
        /// <param name="context">Context Returned from the Connect API.</param>
        /// <returns></returns>
        ConnectionContext IConnectionProxy.Disconnect(ConnectionContext context)
        {
            return Disconnect(context);
        }

        /// <summary>
        /// Method used to forward on the Ping Request
        /// </summary>
        /// <param name="context">Context returned from the Connect API.</param>
        /// <param name="branchName">Branch that the Ping relates to. </param>
        /// <param name="path">Relative Path </param>
        /// <param name="cookie">Cookie of the Agent obtained from the Ping Result of the previous Connect API.</param>
        /// <returns>XML chunk describing the data returned from the Ping (GetProperty) on the Agent.</returns>
        string IConnectionProxy.DoGetPropertyEx(ConnectionContext context, string branchName, string path, string cookie)
        {
            return DoGetPropertyEx(context, branchName, path, cookie);
        }

        /// <summary>
        /// Method used to forward on the SetProperty (save settings) request to the Agent. 
        /// </summary>
        /// <param name="context">Context returned from the Connect API.</param>
        /// <param name="branchName">Branch that the Ping relates to. </param>
        /// <param name="path">Relative Path </param>
        /// <param name="xml">Chunk of XML as specified by the DoGetPropertyEx API</param>
        /// <param name="cookie">Cookie of the Agent obtained from the Ping Result of the previous Connect API.</param>
        /// <returns>XML chunk describing the data returned from the Ping (GetProperty) on the Agent.</returns>
        string IConnectionProxy.DoSetProperty(ConnectionContext context, string branchName, string path, string xml, string cookie)
        {
            return DoSetProperty(context, branchName, path, xml, cookie);
        }

        /// <summary>
        /// Method used to forward on the Schedule Task. 
        /// </summary>
        /// <param name="context">Context returned from the Connect API.</param>
        /// <param name="taskXml">Chunk of XML containing the ScheduledTask XML Information.</param>
        /// <returns>XML chunk describing the data returned from the ScheduleTask request on the Agent.</returns>
        string IConnectionProxy.ScheduleTask(ConnectionContext context, string taskXml)
        {
            return ScheduleTask(context, taskXml);
        }

        /// <summary>
        /// Method used to forward on the Task Query. 
        /// </summary>
        /// <param name="context">Context returned from the Connect API.</param>
        /// <param name="guid">GUID of the Task to Query.</param>
        /// <param name="requestedSlice">Requested Timeslice for the query to run.</param>
        /// <returns>XML chunk describing the data returned from the Query Task request on the Agent.</returns>
        string IConnectionProxy.QueryTask(ConnectionContext context, string guid, int requestedSlice)
        {
            return QueryTask(context, guid, requestedSlice);
        }

        /// <summary>
        /// Method used to forward on the Cancel Task call. 
        /// </summary>
        /// <param name="context">Context returned from the Connect API.</param>
        /// <param name="guid">GUID of the Task to be cancelled.</param>   
        /// <returns>XML chunk describing the data returned from the Cancel Task request on the Agent.</returns>
        string IConnectionProxy.CancelTask(ConnectionContext context, string guid)
        {
            return CancelTask(context, guid);
        }

        /// <summary>
        /// Method to prompt the user for Credentials given an optional set of options (TargetServerFlags)
        /// </summary>
        /// <param name="targetServer">Distinct name of the Service being connected to.</param>
        /// <param name="flags">A bitmask of options (see CREDUI_FLAGS). Note that this will be bitwised ORed with KEEP_USERNAME (0x10000) which disables the 
        /// tick box that allows the user to change their username.</param>
        /// <param name="userName">A fixed user name to be used for connection</param>
        /// <param name="domain">Domain of the named user.</param>
        /// <returns>A wrapper around the data returned from the Credentials dialog.</returns>
        CredentialsResult IConnectionProxy.PromptForCredentialsUI(string targetServer, int flags, string userName, string domain)
        {
            return PromptForCredentialsUI(targetServer, flags, userName, domain);
        }

        /// <summary>
        /// Method used to Obtain a Cookie from a remote branch. 
        /// As the cookie is backed by agent.state it should fail if there isn't a connection. 
        /// </summary>
        /// <param name="context">Context returned from the Connect API.</param>
        /// <param name="branchName">Branch that the Cookie requires. e.g. 'COOKIE_MONITOR'</param>
        /// <returns>Cookie or failure.</returns>
        string IConnectionProxy.QueryCookie(ConnectionContext context, string branchName)
        {
            return QueryCookie(context, branchName);
        }

        /// <summary>
        /// Method used to Parse a connection string and generate an equivalent ConnectionParameters object. 
        /// </summary>
        /// <param name="connectionString">Connection string.</param>
        /// <returns>ConnectionParameters derived object implemented by the type.</returns>
        ConnectionParameters IConnectionProxy.GetConnectionParameters(string connectionString)
        {
            // Returns a ComConnectionParameters, so the result can be passed straight to Connect
            // and its cast succeeds.
            return GetConnectionParameters(connectionString);
        }

        /// <summary>
        /// Cmd prompt equivalent of  PromptForCredentialsUI.
        /// </summary>
        /// <param name="targetServer">Distinct name of the Service being connected to.</param>
        /// <param name="flags">A bitmask of options (see CREDUI_FLAGS).</param>
        /// <param name="userName">A fixed user name to be used for connection.</param>
        /// <param name="domain">Domain of the named user.</param>
        /// <returns>A wrapper around the data returned from the Credentials dialog.</returns>
        CredentialsResult IConnectionProxy.PromptForCredentialsCmd(string targetServer, int flags, string userName, string domain)
        {
            return PromptForCredentialsCmd(targetServer, flags, userName, domain);
        }

        ///
        /// Type internals
        /// 
        protected long m_AomDComCookie;

        /// <summary>
        /// Set from the first AgentDComIdentity in the constructor and sent with every Connect.
        /// </summary>
        private string ComAgentGuid;
        private ConnectionManager ConnectionManager;

    }
}
