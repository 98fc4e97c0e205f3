/*
 * Lets COM classes be created without registry entries. The constructor loads each DLL's type
 * library without registering it and collects its coclasses into a SideBySideManifest. It writes
 * that manifest to a uniquely named file in the side-by-side folder, then creates and activates a
 * Windows activation context from it; Dispose deactivates and releases that context. The
 * constructor prefers copies already in the side-by-side folder, which TakeCopyOfDlls produces.
 * Activation contexts are per thread, so CreateComponent sees the manifest only on the thread that
 * ran the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using TYPELIBATTR = System.Runtime.InteropServices.ComTypes.TYPELIBATTR;
using TYPEKIND = System.Runtime.InteropServices.ComTypes.TYPEKIND;
using TYPEATTR = System.Runtime.InteropServices.ComTypes.TYPEATTR;
using System.Security;
using System.Text;

namespace WorkflowLibrary.Utilities.Com
{
    /// <summary>
    /// Creates COM components from copies of a folder's libraries without registering them: the
    /// coclasses are read from each library's type library, written to an activation context
    /// manifest beside the copies, and that context is active while this object lives.
    /// </summary>
    public sealed class ComSideBySide : IDisposable
    {
        /// <summary>
        /// Tells CreateActCtx that lpAssemblyDirectory is set, so the files named in the manifest
        /// are looked up in the side-by-side folder.
        /// </summary>
        const uint ACTCTX_FLAG_ASSEMBLY_DIRECTORY_VALID = 0x004;
        /// <summary>
        /// This is the value CreateActCtx returns on failure, and actCtx holds it whenever no
        /// context is owned, which Dispose checks.
        /// </summary>
        static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        IntPtr actCtx = INVALID_HANDLE_VALUE;
        /// <summary>
        /// Non-zero only while the context is activated; DeactivateActCtx needs this cookie.
        /// </summary>
        IntPtr cookie = IntPtr.Zero;

        /// <summary>The type library a class was read from.</summary>
        public sealed class TypeLibDetails
        {
            public Guid TlbId { get; set; }
            public string Version { get; set; }
            /// <summary>The library's file name (relative to the side-by-side folder).</summary>
            public string FleName { get; set; }
        }

        /// <summary>A coclass found in a library.</summary>
        public sealed class ClassDetails
        {
            public Guid Clsid { get; set; }
            public string Name { get; set; }
            public TypeLibDetails TypeLib { get; set; }
        }

        /// <summary>The classes of the folder, by library file name.</summary>
        public sealed class SideBySideManifest
        {
            /// <summary>
            /// Keys ignore case, as Windows file names do, so one library is never listed twice
            /// under different casing.
            /// </summary>
            public Dictionary<string, List<ClassDetails>> Classes { get; } = new Dictionary<string, List<ClassDetails>>(StringComparer.OrdinalIgnoreCase);

            internal string ToXml()
            {
                var sb = new StringBuilder();
                sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
                sb.AppendLine("<assembly xmlns=\"urn:schemas-microsoft-com:asm.v1\" manifestVersion=\"1.0\">");
                sb.AppendLine("  <assemblyIdentity type=\"win32\" name=\"WorkflowLibrary.SideBySide\" version=\"1.0.0.0\" />");
                // Each library becomes one file element holding a comClass entry per coclass and a
                // single typelib entry.
                foreach (var pair in Classes)
                {
                    sb.AppendLine("  <file name=\"" + SecurityElement.Escape(pair.Key) + "\">");
                    TypeLibDetails typeLib = null;
                    foreach (var klass in pair.Value)
                    {
                        // Every class from one library shares the TypeLibDetails object that
                        // ReadClasses built, so the last one seen stands for the whole file.
                        typeLib = klass.TypeLib;
                        // Format B wraps the hyphenated GUID in braces, and every class is
                        // declared with the Both threading model.
                        sb.AppendLine("    <comClass clsid=\"" + klass.Clsid.ToString("B") + "\" threadingModel=\"Both\" tlbid=\"" + klass.TypeLib.TlbId.ToString("B") + "\" />");
                    }
                    // The constructor stores only non-empty lists, so each of its files gets this
                    // typelib element.
                    if (typeLib != null)
                        sb.AppendLine("    <typelib tlbid=\"" + typeLib.TlbId.ToString("B") + "\" version=\"" + typeLib.Version + "\" helpdir=\"\" />");
                    sb.AppendLine("  </file>");
                }
                sb.AppendLine("</assembly>");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Reads the classes of the libraries in <paramref name="componentsDir"/>, writes the
        /// manifest for their copies in <paramref name="sideBySideFolder"/> and activates it.
        /// </summary>
        public ComSideBySide(string componentsDir, string sideBySideFolder)
        {
            Manifest = new SideBySideManifest();
            foreach (var dll in Directory.GetFiles(componentsDir, "*.dll"))
            {
                var fileName = Path.GetFileName(dll);
                var copy = Path.Combine(sideBySideFolder, fileName);
                // Reading the copy when it exists makes the manifest describe the files the
                // context will load; otherwise the original in componentsDir is read. Libraries
                // with no coclasses are left out.
                var classes = ReadClasses(File.Exists(copy) ? copy : dll, fileName);
                if (classes.Count > 0)
                    Manifest.Classes[fileName] = classes;
            }

            // The N format adds 32 hex digits with no hyphens, so each instance writes its own
            // manifest file rather than overwriting one that another context was built from.
            var manifestPath = Path.Combine(sideBySideFolder, "WorkflowLibrary.SideBySide." + Guid.NewGuid().ToString("N") + ".manifest");
            File.WriteAllText(manifestPath, Manifest.ToXml(), Encoding.UTF8);

            var context = new ACTCTX
            {
                cbSize = Marshal.SizeOf(typeof(ACTCTX)),
                dwFlags = ACTCTX_FLAG_ASSEMBLY_DIRECTORY_VALID,
                lpSource = manifestPath,
                lpAssemblyDirectory = sideBySideFolder,
            };
            actCtx = CreateActCtx(ref context);
            if (actCtx == INVALID_HANDLE_VALUE)
                throw new Win32Exception(Marshal.GetLastWin32Error());
            // On failure the error code is read before ReleaseActCtx, which could overwrite it,
            // and the handle is reset so Dispose does not release it a second time.
            if (!ActivateActCtx(actCtx, out cookie))
            {
                var error = Marshal.GetLastWin32Error();
                ReleaseActCtx(actCtx);
                actCtx = INVALID_HANDLE_VALUE;
                throw new Win32Exception(error);
            }
        }

        /// <summary>The classes written to the activation context.</summary>
        public SideBySideManifest Manifest { get; }

        /// <summary>
        /// Copies the libraries (*.dll) of <paramref name="fromDir"/> into <paramref name="toDir"/>,
        /// replacing older copies. Copies in use are left as they are.
        /// </summary>
        public static void TakeCopyOfDlls(string fromDir, string toDir)
        {
            Directory.CreateDirectory(toDir);
            foreach (var dll in Directory.GetFiles(fromDir, "*.dll"))
            {
                var target = Path.Combine(toDir, Path.GetFileName(dll));
                try
                {
                    // A copy is made when the target is missing or its UTC write time is earlier:
                    // a target written at 10:00 with a source written at 11:00 is replaced, while
                    // equal times skip the copy.
                    if (!File.Exists(target) || File.GetLastWriteTimeUtc(target) < File.GetLastWriteTimeUtc(dll))
                        File.Copy(dll, target, true);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        /// <summary>Creates the component with the given class id (in the active context, if any).</summary>
        public static object CreateComponent(Guid clsid)
        {
            // throwOnError true makes an unknown class id raise an exception instead of returning
            // null.
            var type = Type.GetTypeFromCLSID(clsid, true);
            return Activator.CreateInstance(type);
        }

        public void Dispose()
        {
            // Deactivation comes before release, undoing the constructor's steps in reverse; each
            // handle is reset, so a second Dispose does nothing.
            if (cookie != IntPtr.Zero)
            {
                DeactivateActCtx(0, cookie);
                cookie = IntPtr.Zero;
            }
            if (actCtx != INVALID_HANDLE_VALUE)
            {
                ReleaseActCtx(actCtx);
                actCtx = INVALID_HANDLE_VALUE;
            }
        }

        static List<ClassDetails> ReadClasses(string path, string fileName)
        {
            var result = new List<ClassDetails>();
            ITypeLib typeLib;
            try
            {
                // RegKind.None loads the type library without registering it. A failing HRESULT, a
                // null library or an exception (such as a DLL with no type library) yields an
                // empty list, so the file is skipped.
                if (LoadTypeLibEx(path, RegKind.None, out typeLib) != 0 || typeLib == null)
                    return result;
            }
            catch (Exception)
            {
                return result;
            }

            IntPtr libAttrPtr;
            // PtrToStructure copies the attributes into managed memory, so the native block can be
            // released at once.
            typeLib.GetLibAttr(out libAttrPtr);
            var libAttr = (TYPELIBATTR)Marshal.PtrToStructure(libAttrPtr, typeof(TYPELIBATTR));
            typeLib.ReleaseTLibAttr(libAttrPtr);
            var details = new TypeLibDetails
            {
                TlbId = libAttr.guid,
                Version = libAttr.wMajorVerNum + "." + libAttr.wMinorVerNum,
                FleName = fileName,
            };

            for (int i = 0; i < typeLib.GetTypeInfoCount(); i++)
            {
                TYPEKIND kind;
                typeLib.GetTypeInfoType(i, out kind);
                // Only coclasses can be created, so interfaces, enums and other type kinds are
                // skipped.
                if (kind != TYPEKIND.TKIND_COCLASS)
                    continue;
                ITypeInfo typeInfo;
                typeLib.GetTypeInfo(i, out typeInfo);
                IntPtr typeAttrPtr;
                typeInfo.GetTypeAttr(out typeAttrPtr);
                var typeAttr = (TYPEATTR)Marshal.PtrToStructure(typeAttrPtr, typeof(TYPEATTR));
                typeInfo.ReleaseTypeAttr(typeAttrPtr);
                string name, doc, helpFile;
                int helpContext;
                // The class name comes from the library documentation for index i; the other
                // outputs are discarded.
                typeLib.GetDocumentation(i, out name, out doc, out helpContext, out helpFile);
                result.Add(new ClassDetails { Clsid = typeAttr.guid, Name = name, TypeLib = details });
            }
            return result;
        }

        /// <summary>
        /// Passed to LoadTypeLibEx as its registration kind; None leaves the registry untouched.
        /// </summary>
        enum RegKind
        {
            Default = 0,
            Register = 1,
            None = 2,
        }

        /// <summary>
        /// Field order and Unicode strings follow the native ACTCTXW layout, and cbSize tells
        /// Windows the size of the structure passed.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct ACTCTX
        {
            public int cbSize;
            public uint dwFlags;
            public string lpSource;
            public ushort wProcessorArchitecture;
            public ushort wLangId;
            public string lpAssemblyDirectory;
            public string lpResourceName;
            public string lpApplicationName;
            public IntPtr hModule;
        }

        /// <summary>
        /// PreserveSig returns the HRESULT as an int instead of throwing, and ReadClasses treats
        /// any non-zero value as failure.
        /// </summary>
        [DllImport("oleaut32.dll", CharSet = CharSet.Unicode, PreserveSig = true)]
        static extern int LoadTypeLibEx(string szFile, RegKind regKind, out ITypeLib pptlib);

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report why creation or activation failed.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern IntPtr CreateActCtx(ref ACTCTX actctx);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool ActivateActCtx(IntPtr hActCtx, out IntPtr lpCookie);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool DeactivateActCtx(uint dwFlags, IntPtr lpCookie);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern void ReleaseActCtx(IntPtr hActCtx);
    }
}
