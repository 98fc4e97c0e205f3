/*
 * Holds the settings for WCF proxies, which extend the COM settings with a port number, and copies
 * them through Clone. The copy carries the base connection fields, the four RPC security settings
 * and Port, but not m_connectionString.
 */
using System;
using System.Security.Cryptography.X509Certificates;


#pragma warning disable 1591 

namespace ValroTro.Aom.BranchManagement
{
    /// <summary>
    /// Connections parameters for WCF proxies
    /// </summary>
    public class WcfConnectionParameters : ComConnectionParameters, ICloneable
    {
        /// <summary>
        /// The port. If 0, then the default is returned.
        /// </summary>
        public int Port;

        /// <summary>
        /// Like the COM version, this hides the inherited Clone, so only a WcfConnectionParameters
        /// or ICloneable reference reaches it and keeps Port.
        /// </summary>
        public object Clone()
        {
            WcfConnectionParameters c = new WcfConnectionParameters();

            c.ConnectionUpdateMode = this.ConnectionUpdateMode;

            if (this.Domain != null)
                c.Domain = (string)this.Domain.Clone();

            c.InitialSynchronizationMode = this.InitialSynchronizationMode;


            if (this.Password != null)
                c.Password = (string)this.Password.Clone();

            c.RpcAuthenticationLevel = this.RpcAuthenticationLevel;


            c.RpcAuthenticationService = this.RpcAuthenticationService;


            c.RpcAuthorizationService = this.RpcAuthorizationService;

            c.RpcImpersonationLevel = this.RpcImpersonationLevel;



            if (this.Server != null)
                c.Server = (string)this.Server.Clone();

            if (this.UserName != null)
                c.UserName = (string)this.UserName.Clone();

            c.PingFrequency = this.PingFrequency;

            c.CredPromptCmd = this.CredPromptCmd;

            c.CredPromptUI = this.CredPromptUI;

            // Port is copied as is, so a value of 0 stays 0 in the copy rather than being resolved
            // to a default.
            c.Port = this.Port;
            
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
