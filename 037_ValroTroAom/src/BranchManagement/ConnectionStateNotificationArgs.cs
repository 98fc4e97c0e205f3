using System;

using ValroTro.Aom.BranchManagement.ApplicationOperations;

#pragma warning disable 1591 

namespace ValroTro.Aom.BranchManagement
{
    /// <summary>
    /// This is the payload for connection-state notices. All fields are readonly and set only in
    /// the constructors.
    /// </summary>
    public class ConnectionStateNotificationArgs
    {

        public readonly object Sender;
        public readonly ILiveConnectionManager Manager;

        /// <summary>
        /// The new state
        /// </summary>
        public readonly ConnectionManagerState State;


        //
        //** For WellKnownErrors the following article explains how to tell if the server
        //is not running but exists. 
        //
        //There are two tcp/ip ports used by DCOM:
        //135:  DCOM endpoint mapper, on which clients send request packets
        //1025: dynamically assigned if not set.

        //This application is trying to access TCP port 1025 on the DCOM server.
        //This port is dynamically assigned for DCOM, and might not always be the
        //same port number.

        //1025 can be wrong if the server is up, this is because other applications can get
        //1025 dynamically, whereas the service itself is shut down.

        //The client on the other hand insists on happening upon 1025, and this is the error code
        //you get when trying to connect to the port: "No connection could be made because the target
        //machine actively refused it".

        //There is no way for the client to differ between "up, but not serving - 1025 being used by
        //another application" or "Server is down".

        //http://support.microsoft.com/default.aspx?scid=kb;en-us;157213 
        //http://support.microsoft.com/default.aspx?scid=kb;EN-US;q232185

        /// <summary>
        /// Good for all Error coes. Error Code Explains the error.
        /// </summary>
        public readonly ConnectionManagerWellKnownError WellKnownError;

        //
        //
        //** Just incase we do not define the exception type.
        public readonly System.Exception Exception;


        /// <summary>
        /// The first constructor sets this to "" rather than null. The second stores whatever
        /// branch name it is given, including null.
        /// </summary>
        public readonly String BranchName;
        /// <summary>
        /// This stays null when the state-only constructor is used.
        /// </summary>
        public readonly OperationBase Operation;


        /// <summary>
        /// for just a state change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="state"></param>
        public ConnectionStateNotificationArgs(object sender, ILiveConnectionManager mgr, ConnectionManagerState state,
                                               ConnectionManagerWellKnownError wellKnownError, System.Exception e)
        {
            // No argument is validated, so mgr, e and the other references may be null.
            this.Sender = sender;
            this.Manager = mgr;
            this.State = state;
            this.WellKnownError = wellKnownError;
            this.Exception = e;
            // This is "" so handlers can concatenate the branch name without a null check for
            // plain state changes.
            this.BranchName = "";
        }

        /// <summary>
        /// Additionally takes the BranchName being queried, and the Operation that the exception occured on.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="state"></param>
        public ConnectionStateNotificationArgs(object sender, ILiveConnectionManager mgr, ConnectionManagerState state,
                                                    ConnectionManagerWellKnownError wellKnownError, System.Exception e, 
                                                    string branchName, 
                                                    OperationBase operation)
        {
            this.Sender = sender;
            this.Manager = mgr;
            this.State = state;
            this.WellKnownError = wellKnownError;
            this.Exception = e;
            // The branch name and operation are set only by this overload, for notices tied to one
            // operation.
            this.BranchName = branchName;
            this.Operation = operation;
        }


    }



}
#pragma warning restore 1591
