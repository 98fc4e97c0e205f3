/*
 * Declares COM interop types: a CLSCTX bit mask for class contexts, a delegate that tests a
 * resource name, and ComImport interfaces for category registration, GUID and category
 * enumeration, and getting a schema. Each ComImport interface is called through the native vtable
 * in declaration order, so its methods must keep their listed order and signatures.
 */
using ComCat;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace WorkflowLibrary.Utilities.Com {
    #pragma warning disable CA1069 // Enums values should not be duplicated
    #pragma warning disable CA1008 // Enums should have zero value
    /// <summary>
    /// Values for the dwClsContext parameter of CoGetClassObject, CoCreateInstance and CoCreateInstanceEx.
    /// </summary>
    /// <exclude/>
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "User-defined bit mask.")]
    public enum CLSCTX {
        /// <summary>
        /// Every value is a distinct power of two, so contexts combine with bitwise OR; for
        /// example, CLSCTX_INPROC_SERVER | CLSCTX_LOCAL_SERVER gives 0x5. There is no zero member,
        /// so default(CLSCTX), which is 0, matches no named member.
        /// </summary>
        CLSCTX_INPROC_SERVER = 0x1,
        CLSCTX_INPROC_HANDLER = 0x2,
        CLSCTX_LOCAL_SERVER = 0x4,
        CLSCTX_INPROC_SERVER16 = 0x8,
        CLSCTX_REMOTE_SERVER = 0x10,
        CLSCTX_INPROC_HANDLER16 = 0x20,
        CLSCTX_RESERVED1 = 0x40,
        CLSCTX_RESERVED2 = 0x80,
        CLSCTX_RESERVED3 = 0x100,
        CLSCTX_RESERVED4 = 0x200,
        CLSCTX_NO_CODE_DOWNLOAD = 0x400,
        CLSCTX_RESERVED5 = 0x800,
        CLSCTX_NO_CUSTOM_MARSHAL = 0x1000,
        CLSCTX_ENABLE_CODE_DOWNLOAD = 0x2000,
        CLSCTX_NO_FAILURE_LOG = 0x4000,
        CLSCTX_DISABLE_AAA = 0x8000,
        CLSCTX_ENABLE_AAA = 0x10000,
        CLSCTX_FROM_DEFAULT_CONTEXT = 0x20000
    }
    #pragma warning restore CA1069
    #pragma warning restore CA1008
}

namespace WorkflowLibrary {
    /// <summary>
    /// Any method or lambda that takes one string and returns bool fits this delegate, for example
    /// name =&gt; name.EndsWith(".json").
    /// </summary>
    public delegate bool IncludeResourceNameDelegate(string resourceName);
}

namespace ComCat {

    #region Interface ICatRegister
    /// <summary>
    /// TypeIdentifier marks this interface for type equivalence, so copies of it with the same Guid
    /// in other assemblies are treated as the same type.
    /// </summary>
    [ComImport]
    [Guid("0002E012-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier()]
    [SuppressMessage("Microsoft.Interoperability", "CA1403:AutoLayoutTypesShouldNotBeComVisible")]
    public interface ICatRegister {
        /// <summary>
        /// Each uint count is passed separately from its array, and LPArray marshals the array at
        /// its full managed length. The count should therefore not exceed the array length.
        /// </summary>
        void RegisterCategories([In] uint cCategories, [In, MarshalAs(UnmanagedType.LPArray)] CATEGORYINFO[] rgCategoryInfo);
        void UnRegisterCategories([In] uint cCategories, [In, MarshalAs(UnmanagedType.LPArray)] Guid[] rgcatid);
        void RegisterClassImplCategories([In] ref Guid rclsid, [In] uint cCategories, [In, MarshalAs(UnmanagedType.LPArray)] Guid[] rgcatid);
        void UnRegisterClassImplCategories([In] ref Guid rclsid, [In] uint cCategories, [In, MarshalAs(UnmanagedType.LPArray)] Guid[] rgcatid);
        void RegisterClassReqCategories([In] ref Guid rclsid, [In] uint cCategories, [In, MarshalAs(UnmanagedType.LPArray)] Guid[] rgcatid);
        void UnRegisterClassReqCategories([In] ref Guid rclsid, [In] uint cCategories, [In, MarshalAs(UnmanagedType.LPArray)] Guid[] rgcatid);
    }
    #endregion Interface ICatRegister

    #region Interface IEnumGUID
    [ComImport]
    [Guid("0002E000-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)] [TypeIdentifier()]
    [SuppressMessage("Microsoft.Interoperability", "CA1403:AutoLayoutTypesShouldNotBeComVisible")]
    public interface IEnumGUID  {
        /// <summary>
        /// Without PreserveSig, the returned uint is marshalled as a trailing out parameter of the
        /// native method, and a failing HRESULT is raised as an exception rather than returned.
        /// </summary>
        uint Next([In] uint celt, out Guid rgelt);
        void Skip([In] uint celt);
        void Reset();
    }
    #endregion Interface IEnumGUID

    #region Interface IEnumCATEGORYINFO
    [ComImport]
    [Guid("0002E011-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier()]
    [SuppressMessage("Microsoft.Interoperability", "CA1403:AutoLayoutTypesShouldNotBeComVisible")]
    public interface IEnumCATEGORYINFO {
        uint Next([In] uint celt, out CATEGORYINFO rgelt);
        void Skip([In] uint celt);
        void Reset();
    }
    #endregion Interface IEnumCATEGORYINFO

} // End of ComCat namespace

namespace ContextTlb {
    #region Interface IEcaSchema
    [ComImport]
    [Guid("875C0728-5E2F-437C-9077-921127CC5E15")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)] [TypeIdentifier()]
    [SuppressMessage("Microsoft.Interoperability", "CA1403:AutoLayoutTypesShouldNotBeComVisible")]
    // Re: CA1033 -- Useless here because the interface is implemented by native code, and therefore we won't be able to make a CCW for it.
    #pragma warning disable CA1033
    public interface IEcaSchema {
        /// <summary>
        /// The string is passed as a BSTR in both directions, and whatever the native side stores
        /// is copied back into the caller's variable.
        /// </summary>
        void GetSchema([In, Out, MarshalAs(UnmanagedType.BStr)] ref string schema);
    }
    #pragma warning restore CA1033
    #endregion Interface IEcaSchema
} // End of ContextTlb namespace
