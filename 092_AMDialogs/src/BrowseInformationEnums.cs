/*
 * Values for the two enum-typed DSBROWSEINFO fields: BrowseInfoFlags fills dwFlags and
 * ADS_FORMAT_ENUM fills dwReturnFormat.
 */
using System;

namespace AM.Dialogs
{
    /// <summary>
    /// Flags lets values combine with bitwise OR; for example, DSBI_NOBUTTONS | DSBI_NOLINES gives
    /// 0x3.
    /// </summary>
    [Flags]
    public enum BrowseInfoFlags : uint
    {
        DSBI_NOBUTTONS = 0x00000001,
        DSBI_NOLINES = 0x00000002,
        DSBI_NOLINESATROOT = 0x00000004,
        DSBI_CHECKBOXES = 0x00000100,
        DSBI_NOROOT = 0x00010000,
        DSBI_INCLUDEHIDDEN = 0x00020000,
        DSBI_EXPANDONOPEN = 0x00040000,

        /// <summary>
        /// This value also carries the DSBI_NOROOT bit, giving 0x00090000, so setting it also sets
        /// NOROOT, and HasFlag(DSBI_ENTIREDIRECTORY) is true only when both bits are set.
        /// </summary>
        DSBI_ENTIREDIRECTORY = 0x00080000 | DSBI_NOROOT,
        DSBI_RETURN_FORMAT = 0x00100000,
        DSBI_HASCREDENTIALS = 0x00200000,
        DSBI_IGNORETREATASLEAF = 0x00400000,
        DSBI_SIMPLEAUTHENTICATE = 0x00800000,
        DSBI_RETURNOBJECTCLASS = 0x01000000,
        DSBI_DONTSIGNSEAL = 0x02000000
    }
    
    public enum ADS_FORMAT_ENUM
    {
        ADS_FORMAT_WINDOWS = 1,
        ADS_FORMAT_WINDOWS_NO_SERVER = 2,
        ADS_FORMAT_WINDOWS_DN = 3,
        ADS_FORMAT_WINDOWS_PARENT = 4,
        ADS_FORMAT_X500 = 5,
        ADS_FORMAT_X500_NO_SERVER = 6,
        ADS_FORMAT_X500_DN = 7,
        ADS_FORMAT_X500_PARENT = 8,
        ADS_FORMAT_SERVER = 9,
        ADS_FORMAT_PROVIDER = 10,
        ADS_FORMAT_LEAF = 11,
    }
}
