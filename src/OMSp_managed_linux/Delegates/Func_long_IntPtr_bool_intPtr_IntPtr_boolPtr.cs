/*
 * Describes a cdecl native function whose first argument is a bool. MarshalAs I1 sends it as one
 * byte rather than the four-byte default, and int and bool pointers follow.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace OMSp_managed_linux.Delegates
{
	[SuppressUnmanagedCodeSecurity]
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal unsafe delegate long Func_long_IntPtr_bool_intPtr_IntPtr_boolPtr(IntPtr __instance, [MarshalAs(UnmanagedType.I1)] bool arg1, int* arg2, IntPtr arg3, bool* arg4);
}
