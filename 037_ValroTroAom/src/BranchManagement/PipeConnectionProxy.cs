using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

using ValroTro.Aom.BranchManagement.ApplicationOperations;
using System.Xml.XPath;


namespace ValroTro.Aom.BranchManagement
{
    /// <summary>
    /// This pipe specific proxy object
    /// </summary>


        public partial class PipeConnectionProxy : IConnectionProxy
        {
            /// <summary>
            /// A in/out parameter used by the C++ sync methods.
            /// </summary>
            protected Int64 m_AomPipeCookie = 0;

            /// <summary>
            /// The DataPipe name.
            /// </summary>
            private string PipeName;

            /// <summary>
            /// Holds the current ConnectionManager object
            /// </summary>
            private ConnectionManager ConnectionManager;


            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="connectionManager">A reference to the ConnectionManager instance that is instantiating this object.</param>
            /// <param name="identities">A list of AgentIdentities that this instance is required to support.</param>
            /// <param name="macroContext">A reference to the MacroContext to use when evaluating macro's</param>
            public PipeConnectionProxy(ConnectionManager connectionManager, AgentIdentity[] identities, object macroContext)
            {
                // Validate params
                if (identities == null)
                    throw new ArgumentNullException("identities");
                if (connectionManager == null)
                    throw new ArgumentNullException("ConnectionManager");

                // Supports runs before the loop below, so the loop always finds a PipeIdentity and
                // PipeName is always set. Identities of other types are ignored.
                if (this.Supports(identities) == false)
                {
                    throw new ArgumentOutOfRangeException("identities", "None of the identities are supported. An identity of type PipeIdentity is expected. ");
                }

                foreach (AgentIdentity identity in identities)
                {
                    // Only the first PipeIdentity in the array is used; any later ones are
                    // ignored.
                    if (identity is PipeIdentity)
                    {
                        PipeIdentity pipeIdentity = (PipeIdentity)identity;
                        this.PipeName = pipeIdentity.PipeName;
                        break;
                    }
                }

                // Initialize the pipe context info.
                PipeHelpers.AomPipeInitialize(ref m_AomPipeCookie);

                // The manager is stored after pipe initialization, so if AomPipeInitialize throws,
                // no instance is created. The manager is handed to every later wait for
                // completion.
                this.ConnectionManager = connectionManager;
            }

          

            /// <summary>
            /// Determines whether this object supports a identities supported.
            /// </summary>
            /// <param name="identities">The identities.</param>
            /// <returns>
            /// 	<c>true</c> if support the specified identities; otherwise, <c>false</c>.
            /// </returns>
            public bool Supports(AgentIdentity[] identities)
            {
                // An instance can only be built when this returns true, so the constructor and
                // this check must stay in step.
                return PipeIdentity.HasIdentity(identities);
            }

            /// <summary>
            /// Disposes this proxy.
            /// </summary>
            public void DisposeHelper()
            {
                // Clean up the pipe context info
                if (m_AomPipeCookie != 0)
                {
                    // The cookie is reset to 0 after uninitializing so that a second DisposeHelper
                    // call does nothing. A cookie of 0 means there is no pipe context to release.
                    PipeHelpers.AomPipeUninitialize(m_AomPipeCookie);
                    m_AomPipeCookie = 0;
                }
            }

            /// <summary>
            /// Connect to the specified connection string.
            /// </summary>
            /// <param name="connectionParameters">The connection string.</param>
            /// <returns>A ConnectionContext instance wrapping any identifier and data required by this connection.</returns>
            public ConnectionContext Connect(ConnectionParameters connectionParameters)
            {
                // The pipe proxy returns a ComConnectionContext. Callers only rely on its
                // ConnectionIdentifier.
                ComConnectionContext retVal = new ComConnectionContext();
        

                // This throws InvalidCastException if the caller passes parameters of any other
                // type. Only PipeConnectionParameters are accepted.
                PipeConnectionParameters comParams = (PipeConnectionParameters)connectionParameters;

                // The value starts at -1, and the native call replaces it with the operation id.
                // After a successful wait, that id becomes the ConnectionIdentifier passed to
                // every later call.
                Int64 uniqueOpID_INOUT = -1;
                PipeHelpers.AomPipeConnect(this.PipeName, (int)comParams.InitialSynchronizationMode, (int)comParams.ConnectionUpdateMode, ref uniqueOpID_INOUT);
                int overallStatus = 0;
                string table;
                // This blocks until the pipe reply arrives. The returned table is not used for a
                // connect.
                PipeHelpers. WaitForCompletionHelper(uniqueOpID_INOUT, this.ConnectionManager, ref overallStatus, out table);
                // A non-zero status is an HRESULT. It is rethrown as a COMException that keeps the
                // code, so callers can switch on ErrorCode. For example, 0x80070005 gives the
                // access-denied message.
                if (overallStatus != 0)
                    throw new System.Runtime.InteropServices.COMException(Marshal.GetExceptionForHR(overallStatus).Message, overallStatus);



                // Success
                retVal.ConnectionIdentifier  = uniqueOpID_INOUT;
                return retVal;
            }

            /// <summary>
            /// Disconnect from a connection
            /// </summary>
            /// <param name="context">The connection identifier.</param>
            /// <returns></returns>
            public ConnectionContext Disconnect(ConnectionContext context)
            {
                // A null context skips the pipe call entirely and yields an empty context.
                if (context == null)
                {
                    return new ComConnectionContext();
                }
                if (context == null)
                    return new ComConnectionContext();

                // This is filled by AomPipeDisconnect with the operation id to wait on.
                Int64 uniqueOpID_INOUT = 0;

                PipeHelpers.AomPipeDisconnect(context.ConnectionIdentifier, ref uniqueOpID_INOUT);

                int overallStatus = 0;
                string table;
                // The status is collected but never checked, so a failed or unreachable server
                // never makes Disconnect throw.
                PipeHelpers.WaitForCompletionHelper(uniqueOpID_INOUT, this.ConnectionManager, ref overallStatus, out table);

                // Always succeed here. We still want to dispose cleanly even if the server has gone away.
                return new ComConnectionContext();
            }

            /// <summary>
            /// Performs the COM function call with the same name.
            /// </summary>
            /// <param name="context">The connection identifier.</param>
            /// <param name="branchName">Name of the branch.</param>
            /// <param name="path">The path.</param>
            /// <param name="cookie">The cookie.</param>
            /// <returns>The xml of the returned table.</returns>
            public string DoGetPropertyEx(ConnectionContext context, string branchName, string path, string cookie)
            {
                if (context == null)
                    throw new ArgumentNullException("context");
                if (branchName == null)
                    throw new ArgumentNullException("branchName");
                if (path == null)
                    throw new ArgumentNullException("path");
                if (cookie == null)
                    throw new ArgumentNullException("cookie");

                // This starts at 0. The native call fills it with the operation id that
                // WaitForCompletionHelper then waits on.
                Int64 cookie_INOUT = 0;

                PipeHelpers.AomPipeDoGetPropertyEx(context.ConnectionIdentifier, branchName, path, "", ref cookie_INOUT);
                int overallStatus = 0;
                string table;
                // Every pipe request follows the same three steps: send, block until completion,
                // and turn a non-zero status into a COMException. The reply XML arrives in table.
                PipeHelpers.WaitForCompletionHelper(cookie_INOUT, this.ConnectionManager, ref overallStatus, out table);
                if (overallStatus != 0)
                    throw new System.Runtime.InteropServices.COMException(Marshal.GetExceptionForHR(overallStatus).Message, overallStatus);

                return table;
            }

            /// <summary>
            /// Performs the COM function call with the same name.
            /// </summary>
            /// <param name="context">The connection identifier.</param>
            /// <param name="branchName">Name of the branch.</param>
            /// <param name="path">The path.</param>
            /// <param name="xml">The XML.</param>
            /// <param name="cookie">The cookie.</param>
            /// <returns>The xml of the returned table.</returns>
            public string DoSetProperty(ConnectionContext context, string branchName, string path, string xml, string cookie)
            {
                // Unlike DoGetPropertyEx, cookie is not null-checked here. It is handed to the
                // pipe call as given.
                if (context == null)
                    throw new ArgumentNullException("context");
                if (branchName == null)
                    throw new ArgumentNullException("branchName");
                if (path == null)
                    throw new ArgumentNullException("path");
                if (xml == null)
                    throw new ArgumentNullException("xml");

                Int64 cookie_INOUT = 0;

                // The caller's cookie string is sent in. The id returned in cookie_INOUT is local
                // to this call.
                PipeHelpers.AomPipeDoSetProperty(context.ConnectionIdentifier, branchName, path, xml, cookie, ref cookie_INOUT);
                int overallStatus = 0;
                string table;
                PipeHelpers.WaitForCompletionHelper(cookie_INOUT, this.ConnectionManager, ref overallStatus, out table);
                if (overallStatus != 0)
                    throw new System.Runtime.InteropServices.COMException(Marshal.GetExceptionForHR(overallStatus).Message, overallStatus);

                return table;

            }

            /// <summary>
            /// Schedules task
            /// </summary>
            /// <param name="context">The connection identifier.</param>
            /// <param name="taskXml">The task XML.</param>
            public string ScheduleTask(ConnectionContext context, string taskXml)
            {
                if (context == null)
                    throw new ArgumentNullException("context");
                if (taskXml == null)
                    throw new ArgumentNullException("taskXml");

                // This is the operation id for this single request, not a persistent cookie. It is
                // discarded once the wait returns.
                Int64 cookie = 0;
                PipeHelpers.AomPipeScheduleTask(context.ConnectionIdentifier, taskXml, ref cookie);
                int overallStatus = 0;
                string table;
                PipeHelpers.WaitForCompletionHelper(cookie, this.ConnectionManager, ref overallStatus, out table);
                if (overallStatus != 0)
                    throw new System.Runtime.InteropServices.COMException(Marshal.GetExceptionForHR(overallStatus).Message, overallStatus);

                return table;
            }

            /// <summary>
            /// Queries task
            /// </summary>
            /// <param name="context">The connection id.</param>
            /// <param name="guid">The task guid.</param>
            /// <param name="requestedSlice">The slice.</param>
            public string QueryTask(ConnectionContext context, string guid, int requestedSlice)
            {
                if (context == null)
                    throw new ArgumentNullException("context");
                if (guid == null)
                    throw new ArgumentNullException("guid");

                Int64 cookie = 0;
                // requestedSlice is passed through unchanged; no range is checked here.
                PipeHelpers.AomPipeQueryTask(context.ConnectionIdentifier, guid, requestedSlice, ref cookie);
                int overallStatus = 0;
                string table;
                PipeHelpers.WaitForCompletionHelper(cookie, this.ConnectionManager, ref overallStatus, out table);
                if (overallStatus != 0)
                    throw new System.Runtime.InteropServices.COMException(Marshal.GetExceptionForHR(overallStatus).Message, overallStatus);

                return table;
            }

            /// <summary>
            /// Cancels the task
            /// </summary>
            /// <param name="context">The connection identifier.</param>
            /// <param name="guid">The task guid.</param>
            public string CancelTask(ConnectionContext context, string guid)
            {
                if (context == null)
                    throw new ArgumentNullException("context");
                if (guid == null)
                    throw new ArgumentNullException ("guid");

                Int64 cookie = 0;
                PipeHelpers.AomPipeCancelTask(context.ConnectionIdentifier, guid, ref cookie);
                int overallStatus = 0;
                string table;
                PipeHelpers.WaitForCompletionHelper(cookie, this.ConnectionManager, ref overallStatus, out table);
                if (overallStatus != 0)
                    throw new System.Runtime.InteropServices.COMException(Marshal.GetExceptionForHR(overallStatus).Message, overallStatus);

                return table;

            }

            /// <summary>
            /// Query cookie
            /// </summary>
            /// <param name="context">The connection id.</param>
            /// <param name="branchName">Name of the branch.</param>
            /// <returns></returns>
            public string QueryCookie(ConnectionContext context, string branchName)
            {
                if (context == null)
                    throw new ArgumentNullException ("context");
                if (branchName == null)
                    throw new ArgumentNullException ("branchName");

                Int64 cookie = 0;
                // The table returned by the wait is the cookie reply and is returned as the
                // result.
                PipeHelpers.AomPipeQueryCookie(context.ConnectionIdentifier, branchName, ref cookie);
                int overallStatus = 0;
                string table;
                PipeHelpers.WaitForCompletionHelper(cookie, this.ConnectionManager, ref overallStatus, out table);
                if (overallStatus != 0)
                    throw new System.Runtime.InteropServices.COMException(Marshal.GetExceptionForHR(overallStatus).Message, overallStatus);

                return table;
            }

            /// <summary>
            /// Convert connection string to a ConnectionParameters object.
            /// </summary>
            /// <param name="connectionString">The connection string to convert.</param>
            /// <returns>A ConnectionParameters derived class.</returns>
            public ConnectionParameters GetConnectionParameters(string connectionString)
            {
                // Parse clears the builder first, so only values from this string are used. A
                // malformed pair such as "=x" throws ArgumentException.
                PipeConnectionStringBuilder builder = new PipeConnectionStringBuilder();

                builder.Parse(connectionString);

                // Only PipeName and PingFrequency are copied. Sync modes, credentials and Server
                // keep their defaults, so Connect sends the default enum values.
                PipeConnectionParameters p = new PipeConnectionParameters();
                p.PipeName = builder.PipeName;
                p.PingFrequency= builder.PingFrequency;
                

                return p;
            }

            #region IConnectionProxy Members

            /// <summary>
            /// The explicit interface members forward to the public methods, so behavior is
            /// identical whichever way the object is called.
            /// </summary>
            bool IConnectionProxy.Supports(AgentIdentity[] identities)
            {
                return this.Supports(identities);
            }

            void IConnectionProxy.DisposeHelper()
            {
                this.DisposeHelper();
            }

            ConnectionContext IConnectionProxy.Connect(ConnectionParameters connectionParameters)
            {
                return this.Connect(connectionParameters);
            }

            ConnectionContext IConnectionProxy.Disconnect(ConnectionContext context)
            {
                return this.Disconnect(context);
            }

            string IConnectionProxy.DoGetPropertyEx(ConnectionContext context, string branchName, string path, string cookie)
            {
                return this.DoGetPropertyEx(context, branchName, path, cookie);
            }

            string IConnectionProxy.DoSetProperty(ConnectionContext context, string branchName, string path, string xml, string cookie)
            {
                return this.DoSetProperty(context, branchName, path, xml, cookie);
            }

            string IConnectionProxy.ScheduleTask(ConnectionContext context, string taskXml)
            {
                return this.ScheduleTask(context, taskXml);
            }

            string IConnectionProxy.QueryTask(ConnectionContext context, string guid, int requestedSlice)
            {
                return this.QueryTask(context, guid, requestedSlice);
            }

            string IConnectionProxy.CancelTask(ConnectionContext context, string guid)
            {
                return this.CancelTask(context, guid);
            }

            /// <summary>
            /// This forwards to this class's own PromptForCredentialsUI member.
            /// </summary>
            CredentialsResult IConnectionProxy.PromptForCredentialsUI(string targetServer, int flags, string userName, string domain)
            {
                return this.PromptForCredentialsUI(targetServer, flags, userName, domain);
            }

            string IConnectionProxy.QueryCookie(ConnectionContext context, string branchName)
            {
                return this.QueryCookie(context, branchName);
            }

            ConnectionParameters IConnectionProxy.GetConnectionParameters(string connectionString)
            {
                return this.GetConnectionParameters(connectionString);
            }

            #endregion



            #region IConnectionProxy Members


            /// <summary>
            /// The command-line prompt reuses the UI prompt, so both interface entry points give
            /// the same result.
            /// </summary>
            CredentialsResult IConnectionProxy.PromptForCredentialsCmd(string targetServer, int flags, string userName, string domain)
            {
                // For the pipe connection, there is no difference between Console and UI.
                return PromptForCredentialsUI(targetServer, flags, userName, domain);
            }

            #endregion
        }
}
