using System;

using ValroTro.Aom.BranchManagement.ApplicationOperations;

#pragma warning disable 1591




namespace ValroTro.Aom.BranchManagement
{
    #region ConnectionParameters

    /// <summary>
    /// Common connection parameters
    /// </summary>
    public class ConnectionParameters : ICloneable
    {
        #region member
        /// <summary>
        /// The cast to int in Connect sends these enum values over the pipe as raw integers.
        /// </summary>
        public InitialSynchronizationMode InitialSynchronizationMode;
        public ConnectionUpdateMode ConnectionUpdateMode;

        public string Server;
        public string UserName;
        public string Password;
        public string Domain;
        /// <summary>
        /// This is copied by every Clone and by GetConnectionParameters; no unit or range is
        /// enforced here.
        /// </summary>
        public int PingFrequency;

        public bool CredPromptUI;
        public bool CredPromptCmd;

        /// <summary>
        /// This field is not copied by any Clone shown.
        /// </summary>
        protected string m_connectionString;

        #endregion member

        #region ctor

        /// <summary>
        /// Initializes a new instance of the ConnectionParameters class.
        /// </summary>
        public ConnectionParameters()
        {
        }

        #endregion ctor

        #region properties
        /// <summary>
        /// Specifies whether the connection manager is local or not.
        /// </summary>
        public bool IsLocal
        {
            get
            {
                // A null or empty Server means the local machine.
                if (Server == null || Server.Length == 0)
                    return true;
                // The comparison ignores case, so "branch01" matches machine "BRANCH01". A fully
                // qualified name or an IP address of the same machine does not match and counts as
                // remote.
                if (Server.ToUpper().CompareTo(Environment.MachineName.ToUpper()) == 0)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Indicates whether there a user name is specified for this connection.
        /// Usually indicating that is is not the 'CurrentUser'.
        /// </summary>
        /// <value><c>true</c> if [user name specified]; otherwise, <c>false</c>.</value>
        public bool UserNameSpecified
        {
            get
            {
                // This is true only for a non-empty name, so a UserName of "" counts as
                // unspecified.
                return !string.IsNullOrEmpty(UserName);
            }
        }
        #endregion properties

        #region ICloneable
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Creates a deep copy of this object.
        /// </summary>
        /// <returns>A new ConnectionParameters object that is a copy of this object.</returns>
        public object Clone()
        {
            // This always builds the base type. Subclasses hide Clone with their own versions, so
            // calling through a ConnectionParameters reference loses the subclass fields.
            ConnectionParameters c = new ConnectionParameters();

            c.ConnectionUpdateMode = this.ConnectionUpdateMode;

            if (this.Domain != null)
                c.Domain = (string)this.Domain.Clone();

            c.InitialSynchronizationMode = this.InitialSynchronizationMode;

            if (this.Password != null)
                c.Password = (string)this.Password.Clone();

            if (this.Server != null)
                c.Server = (string)this.Server.Clone();

            if (this.UserName != null)
                c.UserName = (string)this.UserName.Clone();

            c.PingFrequency = this.PingFrequency;

            c.CredPromptCmd = this.CredPromptCmd;

            c.CredPromptUI = this.CredPromptUI;

            return c;

        }
        #endregion
    }


    #endregion
}
#pragma warning restore 1591
