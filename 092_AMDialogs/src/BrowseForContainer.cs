using System;
using System.Diagnostics;
using System.DirectoryServices;
using System.Globalization;
using System.Runtime.InteropServices;
using AM.Language;
using DevExpress.XtraEditors;

namespace AM.Dialogs;

/// <summary>
/// Static helper that shows the native directory container picker, rooted at the current domain,
/// and lets OK be pressed only while an organizational unit is selected.
/// </summary>
public static class BrowseForContainer
{
    // Sent by the application to the browse dialog box to enable or
    // disable the OK button.
    private const uint BFFM_ENABLEOK = 1125u;

    // Sent by the browse dialog box when the selection changes, i.e. the
    // user has selected a new item in the tree-view.
    private const uint BFFM_SELCHANGED = 2u;

    private const uint WM_USER = 1024u;

    // Buffer that receives the path chosen in the browse dialog box.
    private static readonly string sRetPath = new('\0', 260);

    /// <summary>
    ///     Open the browse for object dialog box with our supplied options
    /// </summary>
    /// <param name="handle">Handle to parent window</param>
    /// <returns>The choosen path or null if none selected</returns>
    [STAThread]
    public static string DoModal(IntPtr handle)
    {
        try
        {
            var dsbrowseInfo = new DSBROWSEINFO();
            // Holding the delegate in a local keeps it referenced while the native call can still
            // invoke it.
            BrowseCallbackHandler cb = BrowseCallback;

            // Prepare the structure
            dsbrowseInfo.cbStruct =
                (uint)Marshal.SizeOf(dsbrowseInfo);
            dsbrowseInfo.hwndOwner = handle;
            dsbrowseInfo.pszCaption = null;
            dsbrowseInfo.pszTitle = Phrase.SelectOUMembership;

            var rootDSE = string.Empty;
            using (var rootDSEEntry = new DirectoryEntry("LDAP://RootDSE", null, null,
                       AuthenticationTypes.Secure | AuthenticationTypes.ReadonlyServer))
            {
                // The browse tree is rooted at the default naming context of the domain that
                // RootDSE reports.
                rootDSE = rootDSEEntry.Properties["defaultNamingContext"].Value.ToString();
            }

            dsbrowseInfo.pszRoot = string.Format(CultureInfo.InvariantCulture, "LDAP://{0}",
                rootDSE);
            dsbrowseInfo.pszPath = sRetPath;
            // This must match the 260-character length of the buffer assigned to pszPath.
            dsbrowseInfo.cchPath = 260u;
            dsbrowseInfo.dwFlags = BrowseInfoFlags.DSBI_EXPANDONOPEN |
                                   BrowseInfoFlags.DSBI_ENTIREDIRECTORY |
                                   BrowseInfoFlags.DSBI_RETURN_FORMAT;
            dsbrowseInfo.pfnCallback = cb;
            dsbrowseInfo.lParam = IntPtr.Zero;
            dsbrowseInfo.dwReturnFormat = ADS_FORMAT_ENUM.ADS_FORMAT_X500;
            dsbrowseInfo.pszObjectClass = null;
            dsbrowseInfo.cchObjectClass = 0;

            // Call the OU browse dialog box
            var i = BrowseForContainerNativeMethods.DsBrowseForContainerW(ref dsbrowseInfo);
            // Results 0 and 1 return the chosen path and 2 means cancel. Any other value shows the
            // last Win32 error code, and "" is returned.
            switch (i)
            {
                // If user pressed OK path will be returned
                case 0:
                case 1:
                    return dsbrowseInfo.pszPath;
                // User pressed cancel, path will be empty
                case 2:
                    break;
                default:
                {
                    var win32Error = Marshal.GetLastWin32Error();
                    XtraMessageBox.Show(
                        Phrase.SelectOUMembershipErrorMessage + win32Error.ToString(CultureInfo.CurrentCulture),
                        Phrase.SelectOUMembershipTitle);
                    break;
                }
            }

            return "";
        }
        catch (Exception exp)
        {
            XtraMessageBox.Show(Phrase.SelectOUMembershipExceptionMessage, Phrase.SelectOUMembershipTitle);
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture,
                "Exception caught in BrowseForContainer::DoModal: {0}", exp));
        }

        return "";
    }

    /// <summary>
    ///     Callback function used by the dialog box to signal events, we use it
    ///     to disable the OK button when a container is not selcted
    /// </summary>
    /// <param name="hwnd">Window handle</param>
    /// <param name="msg">The message.</param>
    /// <param name="lParam">Message parameter</param>
    /// <param name="dwData">Not used</param>
    /// <returns>0</returns>
    private static int BrowseCallback(IntPtr hwnd, uint msg, IntPtr lParam, nint dwData)
    {
        if (msg == BFFM_SELCHANGED)
        {
            var s = Marshal.PtrToStringAuto(lParam);
            // The callback data holds two null-terminated UTF-16 strings back to back, the path
            // and then the object class. The second one starts after the path's characters (2
            // bytes each) plus its 2-byte terminator. For example, a 10-character path puts the
            // class 22 bytes past lParam.
            var o = Marshal.PtrToStringAuto(new IntPtr(lParam.ToInt64() + (s.Length * 2) + 2L));
            // Only the organizationalUnit class enables OK. Every other selection disables it, so
            // the dialog cannot be confirmed on a non-OU.
            if (o == "organizationalUnit")
                BrowseForContainerNativeMethods.SendMessage(hwnd, BFFM_ENABLEOK, new IntPtr(1), IntPtr.Zero);
            else
                BrowseForContainerNativeMethods.SendMessage(hwnd, BFFM_ENABLEOK, IntPtr.Zero, IntPtr.Zero);
        }

        return 0;
    }
}
