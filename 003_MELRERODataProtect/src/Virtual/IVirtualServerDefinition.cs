/*
 * The read-only name, port and server type of a virtual management server, plus get and set access
 * to its certificate thumbprint bytes.
 */
namespace MELRERO.Data.Protect.Virtual
{
    public interface IVirtualServerDefinition
    {
        #region Properties

        string Name { get; }


        int Port { get; }


        VirtualManagementServerType ServerType { get; }

        #endregion

        #region Methods

        byte[] GetCertificateThumbprint();

        void SetCertificateThumbprint(byte[] certificateThumbprint);

        #endregion
    }
}
