/*
 * Describes a cdecl native function that takes only an instance pointer and returns a 64-bit
 * integer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace OMSp_managed_linux.Delegates
{
	[SuppressUnmanagedCodeSecurity]
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate long Func_long_IntPtr(IntPtr __instance);
}
