/*
 * A 64-bit flags set with one bit per action or condition kind, plus grouping masks, so that
 * several kinds can be held and tested in one value. Each single member owns a distinct bit, from
 * 2^0 for Registry up to 2^56 for Pinning. Each grouping is a set of those bits.
 */
using System;

namespace UEM.Helpers
{
    [Flags]
    public enum ActionTypeFlags : long
    {
        /// <summary>
        /// Zero means no kind is set. HasFlag(None) is true for every value, so test for None by
        /// equality.
        /// </summary>
        None                             = 0,
        Registry                         = 1,
        Folder                           = 2,
        File                             = 4,
        Execute                          = 8,
        Shortcut                         = 16,
        EnvironmentVariables             = 32,
        ODBCConnections                  = 64,
        ADMPolicies                      = 128,
        ADMXPolicies                     = 256,
        CounterCondition                 = 512,
        SelfHealFile                     = 1024,
        SelfHealProcess                  = 2048,
        SelfHealService                  = 4096,
        SelfHealRegistryKey              = 8192,
        HiveRegistry                     = 16384,
        FolderRedirection                = 32768,
        Drive                            = 65536,
        DriveUnMap                       = 131072,
        Printer                          = 262144,
        PrinterUnMap                     = 524288,
        GeneralLockdown                  = 1048576,
        KeyboardLockdown                 = 2097152,
        OfficeLockdown                   = 4194304,
        DesktopSettings                  = 8388608,
        ConditionActiveDirectory         = 16777216,
        UserOUMemberShip                 = 33554432,
        ConditionalUser                  = 67108864,
        ConditionalComputer              = 134217728,
        ConditionalSession               = 268435456,
        ConditionalClient                = 536870912,
        ConditionalCustomRule            = 1073741824,
        ConditionalComputerProcessName   = 2147483648,
        ConditionalUserProcessName       = 4294967296,
        OSDEditor                        = 8589934592,
        StartUpWizard                    = 17179869184,
        RegistryImportWizard             = 34359738368,
        ShortcutImportWizard             = 68719476736,
        RemovableStorageControl          = 137438953472,
        EMValueActions                   = 274877906944,
        EnvironmentCondition             = 549755813888,
        FileFolderCondition              = 1099511627776,
        RegistryValueCondition           = 2199023255552,
        RegistryKeyCondition             = 4398046511104,
        IfElseGroup                      = 8796093022208,
        IfExpression                     = 17592186044416,
        ElseIfExpression                 = 35184372088832,
        Else                             = 70368744177664,
        ScreenText                       = 140737488355328,
        FastLogoff                       = 281474976710656,
        DataNowComputer                  = 562949953421312,
        DataNowUser                      = 1125899906842624,
        VMware                           = 2251799813685248,
        Citrix                           = 4503599627370496,
        SetDesktopWallpaper              = 9007199254740992,
        FileTypeAssociation              = 18014398509481984,
        Outlook                          = 36028797018963968,
        Pinning                          = 72057594037927936,
        /// <summary>
        /// PlugIn is 2^61. No single member uses 2^57 to 2^60.
        /// </summary>
        PlugIn                           = 2305843009213693952,

        //custom groupings
        Actions                          = 2443062446923972095,
        /// <summary>
        /// The grouping values, All included, are fixed literals rather than ORs of the members.
        /// Adding a member therefore changes no grouping. They overlap single flags, so HasFlag on
        /// a value holding Conditions reports many individual members. Use (value &amp; flag) != 0
        /// to test for any shared bit.
        /// </summary>
        Conditions                       = 6895595746755072,
        /// <summary>
        /// Bits 24 to 30, 39 and 40, all of which are also in Conditions.
        /// </summary>
        UserConditions                   = 1651398148096,
        /// <summary>
        /// Example: 2^24 + 2^27 + 2^30 + 2^39 + 2^40 = 1650492178432. That is
        /// ConditionActiveDirectory, ConditionalComputer, ConditionalCustomRule,
        /// EnvironmentCondition and FileFolderCondition, a subset of UserConditions.
        /// </summary>
        ComputerConditions               = 1650492178432,

        //the mighty all
        All                              = 2449958042670727167
    }
}
