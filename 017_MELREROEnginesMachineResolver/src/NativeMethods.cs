/*
 * Declares the netapi32 entry points and native structures for asking a Windows machine or domain
 * about its domain controller, role, workstation and server details and user accounts, plus the
 * Win32 status codes those calls return. DsGetDcName and the Net* calls hand back their native
 * buffer in a SafeNetApiBufferHandle. DsRoleGetPrimaryDomainInformation hands back a
 * SafeDSRoleMemoryHandle, which DsRoleFreeMemory releases. The structures mirror native layouts
 * field for field, so their field order must not change.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using MELRERO.Core.Win32;
using MELRERO.Engines.MachineResolver.Win32;

namespace MELRERO.Engines.MachineResolver
{
    internal static class NativeMethods
    {
        /// <summary>
        /// Status values that the netapi32 calls below return as their result, not through
        /// GetLastError; NO_ERROR and NERR_Success both equal ERROR_SUCCESS, so a test for 0 means
        /// success for each spelling.
        /// </summary>
        internal const uint ERROR_SUCCESS = 0;
        internal const uint NO_ERROR = ERROR_SUCCESS;
        internal const uint ERROR_FILE_NOT_FOUND = 2;
        internal const uint ERROR_ACCESS_DENIED = 5;
        internal const uint ERROR_BAD_NETPATH = 53;
        /// <summary>
        /// NetUserEnum returns this when more entries remain; the caller calls again with the
        /// updated resume_handle to get the rest.
        /// </summary>
        internal const uint ERROR_MORE_DATA = 234;
        internal const uint ERROR_NO_SUCH_DOMAIN = 1355;
        // What DsGetDcName answers for a name that is no domain (a workgroup).
        internal const uint ERROR_NON_DOMAIN_NAME = ERROR_NO_SUCH_DOMAIN;
        internal const uint RPC_S_SERVER_UNAVAILABLE = 1722;
        internal const uint RPC_S_SERVER_TOO_BUSY = 1723;
        internal const uint RPC_S_CALL_FAILED = 1726;
        internal const uint RPC_S_CALL_FAILED_DNE = 1727;

        internal const uint NERR_Success = 0;

        /// <summary>
        /// Bit flags for NetUserEnum's filter argument that select machine trust accounts; they can
        /// be OR-ed, e.g. 0x0010 | 0x0020 = 0x0030 asks for workstation and server accounts
        /// together.
        /// </summary>
        internal const uint FILTER_WORKSTATION_TRUST_ACCOUNT = 0x0010;
        internal const uint FILTER_SERVER_TRUST_ACCOUNT = 0x0020;
        /// <summary>
        /// Passed as prefmaxlen so the API allocates a buffer large enough for all the data.
        /// </summary>
        internal const uint MAX_PREFERRED_LENGTH = 0xFFFFFFFF;

        /// <summary>
        /// The status comes back as the result; the DOMAIN_CONTROLLER_INFO buffer arrives in a
        /// SafeNetApiBufferHandle and is read with the layout declared below.
        /// </summary>
        [DllImport("netapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern uint DsGetDcName(
            string ComputerName,
            string DomainName,
            IntPtr DomainGuid,
            string SiteName,
            uint Flags,
            out SafeNetApiBufferHandle DOMAIN_CONTROLLER_INFO);

        /// <summary>
        /// Frees what DsRoleGetPrimaryDomainInformation allocated; the reliability contract lets
        /// SafeDSRoleMemoryHandle.ReleaseHandle call it while the handle is being released.
        /// </summary>
        [DllImport("netapi32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        internal static extern void DsRoleFreeMemory(IntPtr buffer);

        /// <summary>
        /// Only the basic info level is declared, so this buffer is always read as
        /// DSROLE_PRIMARY_DOMAIN_INFO_BASIC.
        /// </summary>
        [DllImport("netapi32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        internal static extern uint DsRoleGetPrimaryDomainInformation(
            string lpServer,
            DSROLE_PRIMARY_DOMAIN_INFO_LEVEL InfoLevel,
            out SafeDSRoleMemoryHandle Buffer);

        /// <summary>
        /// Level 100 fills WKSTA_INFO_100; a null servername queries the local machine.
        /// </summary>
        [DllImport("netapi32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        internal static extern uint NetWkstaGetInfo(
            string servername,
            uint level,
            out SafeNetApiBufferHandle buffer);

        /// <summary>
        /// Level 101 fills SERVER_INFO_101.
        /// </summary>
        [DllImport("netapi32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        internal static extern uint NetServerGetInfo(
            string servername,
            uint level,
            out SafeNetApiBufferHandle buffer);

        /// <summary>
        /// Level 2 fills an array of USER_INFO_2 entries; resume_handle starts at 0 and is updated
        /// in place, so a later call continues where the last one stopped.
        /// </summary>
        [DllImport("netapi32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        internal static extern UInt32 NetUserEnum(
            string servername,
            uint level,
            uint filter,
            out SafeNetApiBufferHandle bufptr,
            uint prefmaxlen,
            out uint entriesread,
            out uint totalentries,
            ref uint resume_handle);

        /// <summary>
        /// Field order and types follow the native structure; with CharSet.Unicode each string
        /// field is marshalled from a UTF-16 pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct DOMAIN_CONTROLLER_INFO
        {
            public string DomainControllerName;
            public string DomainControllerAddress;
            public uint DomainControllerAddressType;
            public Guid DomainGuid;
            public string DomainName;
            public string DnsForestName;
            public uint Flags;
            public string DcSiteName;
            public string ClientSiteName;
        }

        /// <summary>
        /// Values start at 0 by default and must keep the native order, e.g.
        /// DsRole_RoleMemberServer is 3.
        /// </summary>
        internal enum DSROLE_MACHINE_ROLE
        {
            DsRole_RoleStandaloneWorkstation,
            DsRole_RoleMemberWorkstation,
            DsRole_RoleStandaloneServer,
            DsRole_RoleMemberServer,
            DsRole_RoleBackupDomainController,
            DsRole_RolePrimaryDomainController,
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct DSROLE_PRIMARY_DOMAIN_INFO_BASIC
        {
            public DSROLE_MACHINE_ROLE MachineRole;

            public uint Flags;

            public string DomainNameFlat;

            public string DomainNameDns;

            public string DomainForestName;

            public Guid DomainGuid;
        }

        internal enum DSROLE_PRIMARY_DOMAIN_INFO_LEVEL
        {
            DsRolePrimaryDomainInfoBasic = 1
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct SERVER_INFO_101
        {
            public uint sv101_platform_id;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string sv101_name;
            public uint sv101_version_major;
            public uint sv101_version_minor;
            public uint sv101_type;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string sv101_comment;
        }

        /// <summary>
        /// Field order must match the native entry, so each element of the NetUserEnum array is
        /// read at the right offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct USER_INFO_2
        {
            public string usri2_name;

            public string usri2_password;

            public uint usri2_password_age;

            public uint usri2_priv;

            public string usri2_home_dir;

            public string usri2_comment;

            public uint usri2_flags;

            public string usri2_script_path;

            public uint usri2_auth_flags;

            public string usri2_full_name;

            public string usri2_usr_comment;

            public string usri2_parms;

            public string usri2_workstations;

            public uint usri2_last_logon;

            public uint usri2_last_logoff;

            public uint usri2_acct_expires;

            public uint usri2_max_storage;

            public uint usri2_units_per_week;

            public IntPtr usri2_logon_hours;
            public uint usri2_bad_pw_count;

            public uint usri2_num_logons;

            public string usri2_logon_server;

            public uint usri2_country_code;

            public uint usri2_code_page;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct WKSTA_INFO_100
        {
            public uint wki100_platform_id;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string wki100_computername;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string wki100_langroup;

            public uint wki100_ver_major;

            public uint wki100_ver_minor;
        }
    }
}
