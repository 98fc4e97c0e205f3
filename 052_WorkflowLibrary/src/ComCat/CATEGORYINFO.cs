/*
 * Sequential, 4-byte-packed layout of a COM category record: a category GUID, a locale id, and a
 * fixed 128-element UTF-16 description buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace ComCat
{
	[StructLayout(LayoutKind.Sequential, Pack = 4), TypeIdentifier("ec53a143-9a10-11d8-bd9e-000c6e35c70e", "ComCat.CATEGORYINFO")]
	public struct CATEGORYINFO
	{
		public Guid catid;

		public uint lcid;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public ushort[] szDescription;
	}
}
