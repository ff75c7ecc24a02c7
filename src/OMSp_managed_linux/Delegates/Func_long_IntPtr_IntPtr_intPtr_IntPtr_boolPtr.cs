/*
 * Describes a cdecl native function that returns a 64-bit integer. Its raw int and bool pointer
 * parameters make the delegate unsafe, so each pointer must stay valid for the whole call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace OMSp_managed_linux.Delegates
{
	[SuppressUnmanagedCodeSecurity]
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal unsafe delegate long Func_long_IntPtr_IntPtr_intPtr_IntPtr_boolPtr(IntPtr __instance, IntPtr arg1, int* arg2, IntPtr arg3, bool* arg4);
}
