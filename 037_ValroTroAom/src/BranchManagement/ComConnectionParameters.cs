/*
 * Holds the settings for COM proxies: the shared ConnectionParameters fields plus four RPC
 * security settings. It makes an independent copy through Clone, which returns a
 * ComConnectionParameters holding every base field except m_connectionString, along with the RPC
 * settings.
 */
using System;
using System.Security.Cryptography.X509Certificates;


#pragma warning disable 1591 
namespace ValroTro.Aom.BranchManagement
{
    /// <summary>
    /// Connections parameters for Com proxies
    /// </summary>
    public class ComConnectionParameters : ConnectionParameters, ICloneable
    {
        public RpcAuthenticationService RpcAuthenticationService;
        public RpcAuthorizationService RpcAuthorizationService;
        public RpcAuthenticationLevel RpcAuthenticationLevel;
        public RpcImpersonationLevel RpcImpersonationLevel;


        /// <summary>
        /// Hides rather than overrides the base Clone, so a call through a
        /// ConnectionParameters-typed reference yields a plain ConnectionParameters without the RPC
        /// fields.
        /// </summary>
        public object Clone()
        {
            ComConnectionParameters c = new ComConnectionParameters();

            c.ConnectionUpdateMode = this.ConnectionUpdateMode;

            // A null string is skipped, so the copy keeps its default null instead of throwing on
            // Clone.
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

            return c;

        }

        #region ICloneable Members

        /// <summary>
        /// Re-implementing ICloneable here sends interface calls to this type's Clone, not the base
        /// one.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        #endregion
    }
}
#pragma warning restore 1591
