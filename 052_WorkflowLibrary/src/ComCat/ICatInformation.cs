/*
 * Declares an IUnknown-based COM interface for listing categories, reading a category's
 * description for a locale, and listing classes by implemented, required or per-class categories.
 * COM binds these methods by their position in the vtable, so their order must match the native
 * interface and must not be changed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ComCat
{
	[ComImport]
	[Guid("0002E013-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeIdentifier]
	public interface ICatInformation
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IEnumCATEGORYINFO EnumCategories([In] uint lcid);

		[return: MarshalAs(UnmanagedType.LPWStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string GetCategoryDesc([In] ref Guid rcatid, [In] uint lcid);

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IEnumGUID RemoteEnumClassesOfCategories([In] uint cImplemented, [MarshalAs(UnmanagedType.LPArray)] [In] Guid[] rgcatidImpl, [In] uint cRequired, [MarshalAs(UnmanagedType.LPArray)] [In] Guid[] rgcatidReq);

		/// <summary>
		/// Takes up one vtable slot so that EnumImplCategoriesOfClass and EnumReqCategoriesOfClass
		/// bind to the correct slots after it.
		/// </summary>
		void _VtblGap1_1();

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IEnumGUID EnumImplCategoriesOfClass([In] ref Guid rclsid);

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IEnumGUID EnumReqCategoriesOfClass([In] ref Guid rclsid);
	}
}
