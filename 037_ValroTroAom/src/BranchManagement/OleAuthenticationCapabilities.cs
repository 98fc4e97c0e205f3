/*
 * Bit flags that can be combined with bitwise OR. Each member is a single distinct bit except
 * EoacNone, which is zero. The members are not declared in numeric order, so their position in the
 * list says nothing about their value.
 */
using System;

namespace ValroTro.Aom.BranchManagement
{
	[Flags()]
	internal enum OleAuthenticationCapabilities : int
	{
		EoacNone					= 0,
		EoacMutualAuthentication	= 0x0001,
		EoacStaticCloaking			= 0x0020,
		EoacDynamicCloaking			= 0x0040,
		EoacAnyAuthority			= 0x0080,
		EoacMakeFullSic				= 0x0100,
		EoacDefault					= 0x0800,
		EoacSecureRefs				= 0x0002,
		EoacAccessControl			= 0x0004,
		EoacAppId					= 0x0008,
		EoacDynamic					= 0x0010,
		EoacRequireFullSix			= 0x0200,
		EoacAutoImpersonate			= 0x0400,
		EoacNoCustomMarshal			= 0x2000,
		EoacDisableAAA				= 0x1000,
	}
}
