using System;
using System.Runtime.InteropServices;

namespace AM.Dialogs
{
    /// <summary>
    /// Matches the native browse callback signature. The delegate must stay referenced for as long
    /// as the dialog can call it.
    /// </summary>
    internal delegate int BrowseCallbackHandler(IntPtr hwnd, uint msg, IntPtr lParam, IntPtr dwData);

    /// <summary>
    /// The field order here is the native layout order. Adding, removing or reordering fields
    /// breaks the interop call.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Unicode)]
    internal struct DSBROWSEINFO
    {
        /// <summary>
        /// Parent owning window for the dialog box. This must be a valid window handle.
        /// </summary>
        internal readonly IntPtr hwndOwner;

        /// <summary>
        /// Reserved. Must be NULL.
        /// </summary>
        internal readonly IntPtr pContext;

        /// <summary>
        /// Credentials used to authenticate this connection.
        /// </summary>
        ////
        /// <remarks>
        /// This member is used only if the DSBI_HASCREDENTIALS flag is set in the dwFlags field and the pUserName and pPassword are not NULL.
        /// This member is not used if the flag is not specified.
        /// </remarks>
        internal string pCredentials;

        /// <summary>
        ///  Password of administrator used to log on to the server.
        /// </summary>
        internal string pPassword;

        /// <summary>
        /// User name of an administrator who has authorization to log on to the server.
        /// </summary>
        internal string pUserName;

        /// <summary>
        /// Text that appears in the dialog box above the tree view control. Use this member to provide information or instructions to the user. This string can include a new line character to create multiple lines of explanatory text.
        /// If the DSBI_RETURNOBJECTCLASS flag is specified in the DSBROWSEINFO::dwFlags field, this text also appears for the “Set Filter” dialog box.
        /// </summary>
        internal readonly string pszCaption;

        /// <summary>
        /// DN or UNC path or UPN that defines the root of the directory tree displayed in the dialog box
        /// </summary>
        ////
        /// <value>
        /// The root of the tree control is what appears at the top, 
        /// unless the DSBI_NOROOT flag is specified in DSBROWSEINFO::dwFlags. 
        /// These strings can be UNC or LDAP names. 
        /// If pszRoot is an empty string or set to NULL, the domain is the root. 
        /// If pszServer is an empty string or set to NULL, the tree is rooted at the local domain.
        /// Strings for full distinguished names should have no leading or trailing slashes.
        /// </value>
        internal readonly string pszRoot;

        /// <summary>
        /// The server name to contact on first call to dialog box, CLSID_DsDomainTreeBrowser, and CLSID_DsObjectPicker object.
        ////
        /// <remarks> Specifies a string that defines the name of a server or a domain. 
        /// The name, format, string length, and contents of the string are determined by the flags you set in the DSBROWSEINFO::dwFlags field.
        /// To indicate that this member will specify a server name to preselect in the dialog box, set the DSBI_HASCREDENTIALS flag. 
        /// To provide the credentials to be used when connecting to that server, set the DSBI_HASCREDENTIALS flag as well, and set
        /// DSBROWSEINFO::pUserName to the user name, and DSBROWSEINFO::pPassword to the password
        /// </remarks>
        /// </summary>
        internal readonly string pszServer;

        /// <summary>
        /// Has no documentation comment, but it still takes a slot in the layout.
        /// </summary>
        internal readonly string pszObjectPickerClass;

        /// <summary>
        /// Filter string in DSA_SQL format.
        /// </summary>
        internal string pszQuery;

        /// <summary>
        /// Specifies the number of characters in the buffer pointed to by the DSBROWSEINFO::pszPath member.
        /// </summary>
        internal readonly int cchPath;

        /// <summary>
        /// Specifies the number of characters in the buffer pointed to by the DSBROWSEINFO::pszObjectClass member.
        /// </summary>
        internal readonly int cchObjectClass;

        /// <summary>
        /// Icon that appears to the left of the root of the namespace tree view control, if DSBI_NOROOT is not specified in the DSBROWSEINFO::dwFlags field.
        /// </summary>
        internal readonly IntPtr hIcon;

        /// <summary>
        /// Callback routine called each time an item gets selected that completes successfully. 
        /// This member can be NULL if the caller is interested only in returned string.
        /// </summary>
        internal readonly BrowseCallbackHandler pfnCallback;

        /// <summary>
        /// Application-defined value that the dialog box passes to the callback function when it calls the callback function.
        /// </summary>
        internal readonly IntPtr lParam;

        /// <summary>
        /// Value that defines the behavior of the pfnCallback member of DSBROWSEINFO structure
        /// </summary>
        internal BrowseInfoFlags dwFlags;

        /// <summary>
        /// Format of the string returned in DSBROWSEINFO::pszPath.
        /// </summary>
        internal ADS_FORMAT_ENUM dwReturnFormat;

        /// <summary>
        /// Buffer that receives the path the user has selected.
        /// </summary>
        ////
        /// <remarks>
        /// The required size is computed by calling the DSBROWSEINFO::pfnCallback callback function with the BFFM_GETPATH message.
        /// To minimize the required buffer size, use the real DSBROWSEINFO::pszRoot computed by the callback function. 
        /// before allocating the buffer.
        /// </remarks>
        internal IntPtr pszPath;

        /// <summary>
        /// Buffer that receives the object class name. 
        /// Specifies the filter class has been selected by the user.
        /// Set to NULL if you do not want to retrieve the object class.
        /// </summary>
        ////
        /// <remarks>
        /// If you specify DSBI_RETURNOBJECTCLASS in dwFlags, the function sets the object class of the last object selected. 
        /// Set to NULL if you do not want to retrieve the object class.
        /// </remarks>
        internal IntPtr pszObjectClass;
    }
}
