using System;

namespace PlugInActions.Dialogs.Helpers
{
    /// <summary>
    /// Values match the shell ASSOCF constants. Init_ByExeName and Open_ByExeName share 0x2, so
    /// ToString may print either name.
    /// </summary>
    [Flags]
    public enum AssocFlags
    {
        Init_NoRemapCLSID = 0x00000001, /* No remap clsid */
        Init_ByExeName = 0x00000002, /* executable is being passed in */
        Open_ByExeName = 0x00000002, /* executable is being passed in */
        Init_DefaultToStar = 0x00000004, /* treat "*" as the BaseClass */
        Init_DefaultToFolder = 0x00000008, /* treat "Folder" as the BaseClass */
        NoUserSettings = 0x00000010, /* don't use HKCU */
        NoTruncate = 0x00000020, /* don't truncate the return string */
        Verify = 0x00000040, /* verify data */
        RemapRunDll = 0x00000080, /* if (Flags & ASSOCSTR_COMMAND) */
        NoFixUps = 0x00000100, /* attempt loose linkages */
        IgnoreBaseClass = 0x00000200, /* don't search base class */
        IgnoreUnknown = 0x00000400  /* Dont find an ASSOCSTR_UNKNOWN type */
    }

    /// <summary>
    /// Numbers match the shell ASSOCSTR constants one to one, from Command = 1 to DDETopic = 10.
    /// </summary>
    public enum AssocType
    {
        Command = 1,
        Executable = 2,
        FriendlyDocName = 3,
        FriendlyAppName = 4,
        NoOpen = 5,
        ShellNewValue = 6,
        DDECommand = 7,
        DDEIfExec = 8,
        DDEApplication = 9,
        DDETopic = 10
    }
}
