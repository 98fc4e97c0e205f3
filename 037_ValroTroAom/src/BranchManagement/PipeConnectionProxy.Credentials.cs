using System;
using System.Text;
using System.Runtime.InteropServices;

namespace ValroTro.Aom.BranchManagement
{
        public partial class PipeConnectionProxy : IConnectionProxy
        {
            /// <summary>
            /// Prompts the user for credentials with the same native prompt the DCOM connection
            /// uses; the pipe connection has no prompt of its own.
            /// </summary>
            /// <param name="targetServer">Distinct name of the Service being connected to.</param>
            /// <param name="flags">A bitmask of options (see CREDUI_FLAGS).</param>
            /// <param name="userName">A fixed user name to be used for connection</param>
            /// <param name="domain">Domain of the named user.</param>
            /// <returns>A wrapper around the data returned from the Credentials dialog.</returns>
            public CredentialsResult PromptForCredentialsUI(string targetServer, int flags, string userName, string domain)
            {
                if (targetServer == null)
                {
                    throw new ArgumentNullException("targetServer");
                }

                StringBuilder _userName = new StringBuilder(1000);
                StringBuilder _password = new StringBuilder(1000);
                StringBuilder _domain = new StringBuilder(1000);
                int _saveCredentials = 0;

                int returnValue = DCOMHelpers.AomDComPromptForCredentialsUI(
                    targetServer, flags, null, 0, null, null, userName, domain,
                    _userName, _password, _domain, ref _saveCredentials);

                if (returnValue != 0)
                {
                    throw Marshal.GetExceptionForHR(returnValue);
                }

                return new CredentialsResult(_userName.ToString(), _domain.ToString(), _password.ToString(), _saveCredentials);
            }
        }
}
