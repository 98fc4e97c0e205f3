/*
 * Holds the settings for pipe proxies: the shared ConnectionParameters fields plus a pipe name.
 * PipeConnectionProxy.GetConnectionParameters fills the pipe name and PingFrequency from a parsed
 * connection string. Clone returns a new PipeConnectionParameters with every base field except
 * m_connectionString, plus the pipe name.
 */
using System;
using System.Security.Cryptography.X509Certificates;


#pragma warning disable 1591 

namespace ValroTro.Aom.BranchManagement
{
    /// <summary>
    /// Connections parameters for pipe proxies
    /// </summary>
    public class PipeConnectionParameters : ConnectionParameters, ICloneable
    { 
        /// <summary>
        /// Carried through Clone, but PipeConnectionProxy.Connect uses the name taken from its
        /// PipeIdentity instead.
        /// </summary>
        public string PipeName;


        /// <summary>
        /// Creates a deep copy of this object.
        /// </summary>
        /// <returns>A new ConnectionParameters object that is a copy of this object.</returns>
        public object Clone()
        {
            PipeConnectionParameters c = new PipeConnectionParameters();

            c.ConnectionUpdateMode = this.ConnectionUpdateMode;

            // Strings are immutable, so the copy sharing the same text cannot change the source;
            // the null check avoids calling Clone on null.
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

            c.CredPromptUI= this.CredPromptUI;

            c.PipeName = this.PipeName;

            return c;

        }

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        #endregion
    }
}
#pragma warning restore 1591
