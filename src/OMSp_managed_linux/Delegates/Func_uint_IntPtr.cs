/*
 * Describes a cdecl native function that takes an instance pointer and returns an unsigned 32-bit
 * value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace OMSp_managed_linux.Delegates
{
	[SuppressUnmanagedCodeSecurity]
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate uint Func_uint_IntPtr(IntPtr __instance);
}
