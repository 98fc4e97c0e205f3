// Stand-in for activedstypelib (the COM interop of Active Directory Service Interfaces,
// activeds.tlb), which no package registry serves. A plain stand-in: the name translator the
// callers use, with no directory service behind it, so Init fails with a COMException as it does
// when no domain controller can be contacted.
using System.Runtime.InteropServices;

namespace activedstypelib
{
    /// <summary>Stand-in: translates directory object names between formats (ADS_NAME_TYPE values).</summary>
    public interface IADsNameTranslate
    {
        void Init(int lnSetType, string bstrADsPath);

        void Set(int lnSetType, string bstrADsPath);

        string Get(int lnFormatType);
    }

    /// <summary>Stand-in: the name translator; there is no directory to bind to here.</summary>
    public class NameTranslateClass : IADsNameTranslate
    {
        private bool _bound;

        public void Init(int lnSetType, string bstrADsPath)
        {
            throw new COMException(string.Format("The specified domain '{0}' either does not exist or could not be contacted.", bstrADsPath));
        }

        public void Set(int lnSetType, string bstrADsPath)
        {
            CheckBound();
        }

        public string Get(int lnFormatType)
        {
            CheckBound();
            return null;
        }

        private void CheckBound()
        {
            if (!_bound)
            {
                throw new COMException("The name translator is not bound to a directory.");
            }
        }
    }

    /// <summary>Stand-in: the names of the local computer and user in the directory.</summary>
    public interface ADSystemInfo
    {
        string ComputerName { get; }
    }

    /// <summary>Stand-in: this machine is joined to no domain, so asking for its directory name fails
    /// with a COMException as it does on a workgroup computer.</summary>
    public class ADSystemInfoClass : ADSystemInfo
    {
        public string ComputerName
        {
            get { throw new COMException("The computer is not joined to a domain."); }
        }
    }
}
