using System;
using System.Runtime.InteropServices;
using System.DirectoryServices;
using System.Diagnostics;
using AM.Dialogs;
using DevExpress.XtraEditors;

namespace EMConditions.CommonViews.Dialogs
{
    /// <summary>
    /// Wrap up the DsBrowseForContainer unmanaged function here into an internal class to be consumed by
    /// the external dialog wrapper object
    /// </summary>
    public class BrowseForContainer
    {
        #region Fields (4) 

        #region PrivateFields 

        private const uint BFFM_ENABLEOK = 0x465;
        private const uint BFFM_SELCHANGED = 2;
        private const uint WM_USER = 0x400;
        /// <summary>
        /// Buffer of 260 characters handed to the dialog as its output path; cchPath must stay
        /// equal to this length.
        /// </summary>
        private static readonly string sRetPath = new string('\0', 260);

        #endregion
        #endregion Fields 

        #region Methods

        #region InternalMethods (2) 

        /// <summary>
        /// The W entry point is bound with CharSet.Auto, which resolves to Unicode on current
        /// Windows, so strings marshal as UTF-16.
        /// </summary>
        [DllImport("Dsuiext.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int DsBrowseForContainerW(ref DSBROWSEINFO info);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        #endregion InternalMethods 

        #region PublicMethods (1) 

        /// <summary>
        /// Main method to show the standard OU picker dialog and return the distinguished name of the selected container.
        /// </summary>
        /// <param name="handle">Handle of the parent control for the dialog</param>
        /// <param name="computerDomainBrowse">This flag indicates if the search should traverse the entire computers domain structure of just the current naming context</param>
        /// <returns>The distinguished name of the selected element or an empty string if it was unsuccesful, the user cancelled or an exception occurred</returns>
        [STAThread]
        public static string DoModal(IntPtr handle, bool computerDomainBrowse)
        {
            try
            {
                DSBROWSEINFO BrowseInfo = new DSBROWSEINFO();
                // The delegate is held in a local for the whole modal call so it stays reachable
                // while native code can still invoke it.
                BrowseCallbackHandler CallbackHandler = new BrowseCallbackHandler(BrowseCallback);

                int result;
                // The native side checks cbStruct against its own layout, so it must be the
                // marshalled size, not a managed size.
                BrowseInfo.cbStruct = (uint)Marshal.SizeOf(BrowseInfo);
                BrowseInfo.hwndOwner = handle;
                BrowseInfo.pszCaption = null; // No caption, we set the title text instead

                BrowseInfo.pszTitle = Properties.Resources.SelectOUMembership;

                // Chooses the root: the computer's own naming context through ADSystemInfo, or the
                // default naming context read from RootDSE.
                if (computerDomainBrowse)
                {
                    // If the browse type is the computer domain and not the current users domain then we need to use the ActiveDS ADSystemInfo
                    // Interface to retrieve the name.
                    activedstypelib.ADSystemInfo adsInfo = new activedstypelib.ADSystemInfoClass();

                    // LDAP query goes here...Browse the computers naming context
                    BrowseInfo.pszRoot = String.Format("LDAP://{0}", adsInfo.ComputerName);
                }
                else
                {
                    // Retrieve the current users default naming context;
                    string nc = String.Empty;

                    using (DirectoryEntry de = new DirectoryEntry("LDAP://RootDSE", null, null, AuthenticationTypes.Secure | AuthenticationTypes.ReadonlyServer))
                    {
                        // Throws if RootDSE has no defaultNamingContext; the catch below turns
                        // that into a message box and an empty result.
                        nc = de.Properties["defaultNamingContext"].Value.ToString();
                    }

                    // LDAP query goes here...Browse the current users naming context
                    BrowseInfo.pszRoot = String.Format("LDAP://{0}", nc);
                }

                BrowseInfo.pszPath = sRetPath;
                BrowseInfo.cchPath = 260;

                BrowseInfo.dwFlags = BrowseInfoFlags.DSBI_EXPANDONOPEN | BrowseInfoFlags.DSBI_ENTIREDIRECTORY | BrowseInfoFlags.DSBI_RETURN_FORMAT;
                BrowseInfo.pfnCallback = CallbackHandler;
                BrowseInfo.lParam = IntPtr.Zero;
                // X500 format makes the returned path an LDAP distinguished name.
                BrowseInfo.dwReturnFormat = ADS_FORMAT_ENUM.ADS_FORMAT_X500;
                BrowseInfo.pszObjectClass = null;
                BrowseInfo.cchObjectClass = 0; // Not setting any values

                result = DsBrowseForContainerW(ref BrowseInfo);
                // 0 and 1 are both treated as a selection; 2 means the user cancelled; any other
                // value is an error.
                if (result == 0 || result == 1)
                {
                    // A container was selected, return its path.
                    return BrowseInfo.pszPath;
                }
                else if (result == 2)
                {
                    // Canceled
                    //
                    return "";
                }
                else
                {
                    // We have an error, display the last error understanding that the exception we throw will usually make it pointless.
                    int err = Marshal.GetLastWin32Error();

                    // Shows the last Win32 error code appended to the resource text, then returns
                    // empty as for a cancel.
                    XtraMessageBox.Show((Properties.Resources.SelectOUMemebershipErrorMessage) + err.ToString(), Properties.Resources.SelectOUMemebershipTitle);

                    return "";
                }
            }
            catch (Exception ex)
            {
                // We log the exception in this case
                XtraMessageBox.Show(Properties.Resources.SelectOUMemebershipExcpetionMessage, Properties.Resources.SelectOUMemebershipTitle);
                // Every failure path returns an empty string, so callers cannot tell cancel from
                // error by the result.
                Trace.WriteLine(string.Format("Exception caught in BrowseForContainer::DoModal: {0}", ex));
                return "";
            }
        }
        /// <summary>
        /// This implements the call back required to react to setting the OK button as enabled on selection of the correct type of object
        /// </summary>
        /// <param name="hwnd">The handle of the browse dialog, not the parent passed earlier.</param>
        /// <param name="msg">The message code</param>
        /// <param name="lParam">The primary parameter, the object string in the case of the BFFM_SELCHANGED message, the DN string in the case of
        /// the BFFM_VALIDATE message.</param>
        /// <param name="dwData">Callback data setup by us.</param>
        /// <returns></returns>
        private static int BrowseCallback(IntPtr hwnd, uint msg, IntPtr lParam, IntPtr dwData)
        {
            // Only selection changes are handled; every message returns 0.
            if (msg == BFFM_SELCHANGED)
            {
                // Validate here, the lParam is a pointer to a string object that represents the full path
                string s = Marshal.PtrToStringAuto(lParam);

                // The second string is the actual allowed object type, if we traverse the pointer by the length of the first string
                // we get the second which is actually the object type, this is in teh documentation but is confusing, hence I have put it here.
                string s2 = Marshal.PtrToStringAuto(new IntPtr(lParam.ToInt64() + (s.Length * 2) +2));
                
                // OK is enabled only for organizational units, so other containers cannot be
                // returned.
                if (s2 == "organizationalUnit")
                {
                    SendMessage(hwnd, BFFM_ENABLEOK, new IntPtr(1), IntPtr.Zero);
                }
                else
                {
                    SendMessage(hwnd, BFFM_ENABLEOK, IntPtr.Zero, IntPtr.Zero);
                }
            }
            
            return 0;          
        }
        #endregion PublicMethods 

        #endregion Methods 
    }
}
