/*
 * Describes a cdecl native function that takes an instance pointer and one more pointer and
 * returns a 64-bit integer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace OMSp_managed_linux.Delegates
{
	[SuppressUnmanagedCodeSecurity]
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate long Func_long_IntPtr_IntPtr(IntPtr __instance, IntPtr arg1);
}
