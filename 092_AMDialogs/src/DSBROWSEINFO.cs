/*
 * Declares the browse callback delegate and the managed layout of the structure that
 * DsBrowseForContainerW receives by reference, with its strings marshaled as pointers to text.
 */
using System;
using System.Runtime.InteropServices;

namespace AM.Dialogs
{
    internal delegate int BrowseCallbackHandler(IntPtr hwnd, uint msg, IntPtr lParam, IntPtr dwData);

    /// <summary>
    /// Sequential layout keeps the fields in their declared order, so each one sits at the offset
    /// the native side reads; reordering fields would misplace every later member.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct DSBROWSEINFO
    {
        internal uint cbStruct;
        internal IntPtr hwndOwner;
        [MarshalAs(UnmanagedType.LPTStr)]
        internal string pszCaption;
        [MarshalAs(UnmanagedType.LPTStr)]
        internal string pszTitle;
        [MarshalAs(UnmanagedType.LPWStr)]
        internal string pszRoot;
        [MarshalAs(UnmanagedType.LPWStr)]
        internal string pszPath;
        internal uint cchPath;
        internal BrowseInfoFlags dwFlags;
        /// <summary>
        /// The delegate is marshaled as a function pointer, so it must stay referenced for as long
        /// as native code may call it.
        /// </summary>
        internal BrowseCallbackHandler pfnCallback;
        internal IntPtr lParam;
        internal ADS_FORMAT_ENUM dwReturnFormat;
        [MarshalAs(UnmanagedType.LPWStr)]
        internal string pUserName;
        [MarshalAs(UnmanagedType.LPWStr)]
        internal string pPassword;
        [MarshalAs(UnmanagedType.LPWStr)]
        internal string pszObjectClass;
        internal uint cchObjectClass;
    }
}
