/*
 * Lists network names through the Windows network enumeration functions in mpr.dll.
 * EnumerateResources chooses where to start. Enumerate opens a handle, pulls batches of
 * NETRESOURCE records into an unmanaged buffer until no items remain, copies each record into a
 * managed object, and then releases the buffer and the handle. Any result other than success, end
 * of items or a buffer-growth request becomes a Win32Exception.
 */
namespace MELRERO.Core.Net {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Network browsing over the Windows networking functions (WNetOpenEnum, WNetEnumResource).
    /// Failures throw <see cref="Win32Exception"/>.
    /// </summary>
    public static class WNet {
        private const Int32 RESOURCE_GLOBALNET = 0x00000002;
        private const Int32 RESOURCETYPE_ANY = 0x00000000;
        private const Int32 RESOURCEUSAGE_CONTAINER = 0x00000002;
        private const Int32 RESOURCEDISPLAYTYPE_DOMAIN = 0x00000001;
        private const Int32 NO_ERROR = 0;
        private const Int32 ERROR_MORE_DATA = 234;
        private const Int32 ERROR_NO_MORE_ITEMS = 259;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class NETRESOURCE {
            public Int32 dwScope;
            public Int32 dwType;
            public Int32 dwDisplayType;
            public Int32 dwUsage;
            public String lpLocalName;
            public String lpRemoteName;
            public String lpComment;
            public String lpProvider;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern Int32 WNetOpenEnum(Int32 dwScope, Int32 dwType, Int32 dwUsage, NETRESOURCE lpNetResource, out IntPtr lphEnum);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern Int32 WNetEnumResource(IntPtr hEnum, ref Int32 lpcCount, IntPtr lpBuffer, ref Int32 lpBufferSize);

        [DllImport("mpr.dll")]
        private static extern Int32 WNetCloseEnum(IntPtr hEnum);

        /// <summary>
        /// Returns the names below <paramref name="parent"/>: with null, the domains and workgroups
        /// of every network provider; with a domain or workgroup name, its machines as the browse
        /// list gives them ("\\NAME").
        /// </summary>
        public static IList<String> EnumerateResources(String parent) {
            var names = new List<String>();
            if (parent == null) {
                foreach (NETRESOURCE provider in Enumerate(null)) {
                    // Only providers whose usage includes the container bit are walked a second
                    // level; the others are skipped.
                    if ((provider.dwUsage & RESOURCEUSAGE_CONTAINER) != 0) {
                        foreach (NETRESOURCE domain in Enumerate(provider)) {
                            if (!String.IsNullOrEmpty(domain.lpRemoteName)) {
                                names.Add(domain.lpRemoteName);
                            }
                        }
                    }
                }
            }
            else {
                // A record built from the parent name and marked as a global domain container lets
                // enumeration start from the name alone, without first walking the providers.
                var container = new NETRESOURCE {
                    dwScope = RESOURCE_GLOBALNET,
                    dwType = RESOURCETYPE_ANY,
                    dwDisplayType = RESOURCEDISPLAYTYPE_DOMAIN,
                    dwUsage = RESOURCEUSAGE_CONTAINER,
                    lpRemoteName = parent
                };
                foreach (NETRESOURCE machine in Enumerate(container)) {
                    if (!String.IsNullOrEmpty(machine.lpRemoteName)) {
                        names.Add(machine.lpRemoteName);
                    }
                }
            }

            return names;
        }

        private static List<NETRESOURCE> Enumerate(NETRESOURCE container) {
            IntPtr handle;
            Int32 result = WNetOpenEnum(RESOURCE_GLOBALNET, RESOURCETYPE_ANY, 0, container, out handle);
            if (result != NO_ERROR) {
                throw new Win32Exception(result);
            }

            var items = new List<NETRESOURCE>();
            Int32 bufferSize = 16384;
            IntPtr buffer = Marshal.AllocHGlobal(bufferSize);
            try {
                while (true) {
                    // A count of -1 asks for as many entries as fit. Size goes in as the buffer
                    // length and can come back larger.
                    Int32 count = -1;
                    Int32 size = bufferSize;
                    result = WNetEnumResource(handle, ref count, buffer, ref size);
                    if (result == ERROR_NO_MORE_ITEMS) {
                        break;
                    }

                    // When the buffer is too small, the API reports the size it needs, so the
                    // buffer is replaced with one of that size and the same call is retried.
                    // ERROR_MORE_DATA without a larger size falls through and is thrown.
                    if (result == ERROR_MORE_DATA && size > bufferSize) {
                        Marshal.FreeHGlobal(buffer);
                        bufferSize = size;
                        buffer = Marshal.AllocHGlobal(bufferSize);
                        continue;
                    }

                    if (result != NO_ERROR) {
                        throw new Win32Exception(result);
                    }

                    Int32 itemSize = Marshal.SizeOf(typeof(NETRESOURCE));
                    for (Int32 i = 0; i < count; i++) {
                        var item = new NETRESOURCE();
                        // Entries sit back to back from the start of the buffer, so entry i begins
                        // i record sizes in. Each entry is copied out here, before the next call
                        // reuses the buffer.
                        Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + i * itemSize), item);
                        items.Add(item);
                    }
                }
            }
            finally {
                // Runs on every path, including exceptions thrown inside the loop.
                Marshal.FreeHGlobal(buffer);
                WNetCloseEnum(handle);
            }

            return items;
        }
    }
}
