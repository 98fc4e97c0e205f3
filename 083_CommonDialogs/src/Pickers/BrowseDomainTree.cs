/*
 * Shows the native domain tree browser through a COM interface and stores the picked domain name
 * in Domain. ShowDialog returns OK when a name came back and Cancel otherwise.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace CommonDialogs.Pickers
{
    public partial class BrowseDomainTree
    {
        /// <summary>
        /// This is a COM interop declaration; the Guid identifies the native interface the created
        /// object is cast to.
        /// </summary>
        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
        Guid("7cabcf1e-78f5-11d2-960c-00c04fa31a86")]
        private interface IDsBrowseDomainTree
        {
            /// <summary>
            /// The flags are passed as a raw uint, and the values line up with
            /// BrowseDomainTreeFlags.
            /// </summary>
            void BrowseTo(IntPtr hwnd, out IntPtr pszPath, uint /* BrowseDomainTreeFlags */ flags);
        };
        
        [Flags()]
        public enum BrowseDomainTreeFlags : uint
        {
            DBDTF_RETURNFQDN = 0x1,
            DBDTF_RETURNMIXEDDOMAINS = 0x2,
            DBDTF_RETURNEXTERNAL = 0x4,
            DBDTF_RETURNINBOUND = 0x8,
            DBDTF_RETURNINOUTBOUND = 0x10
        }
        
        public string Domain
        {
            get; set;
        }

        public DialogResult ShowDialog()
        {
            // Passing IntPtr.Zero shows the browser without an owner window.
            return ShowDialog(IntPtr.Zero);
        }

        public DialogResult ShowDialog(IntPtr windowHandle)
        {
            IntPtr domain;
            IDsBrowseDomainTree browse = (IDsBrowseDomainTree) (new DomainBrowser());
            // The flag value 4 equals BrowseDomainTreeFlags.DBDTF_RETURNEXTERNAL.
            browse.BrowseTo (windowHandle, out domain, /* DBDTF_RETURNEXTERNAL */ 4);
            // A null pointer means no domain was returned. In that case Domain is left as it was.
            if (domain != IntPtr.Zero)
            {
                Domain = Marshal.PtrToStringAuto(domain);
                // The native string is copied into Domain first, and then its buffer is released
                // with FreeCoTaskMem.
                Marshal.FreeCoTaskMem(domain);

                return DialogResult.OK;
            }
            else
            {
                return DialogResult.Cancel;
            }
        }
    }
}
