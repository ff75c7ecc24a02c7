/*
 * Describes a cdecl native function with thirteen arguments after the instance pointer, mixing
 * uint and byte values with int and bool pointers, so it is declared unsafe. Argument positions
 * must match the native signature.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace OMSp_managed_linux.Delegates
{
	[SuppressUnmanagedCodeSecurity]
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal unsafe delegate long Func_long_IntPtr_uint_uint_uint_byte_byte_uint_byte_uint_intPtr_IntPtr_boolPtr_uint_uint(IntPtr __instance, uint arg1, uint arg2, uint arg3, byte arg4, byte arg5, uint arg6, byte arg7, uint arg8, int* arg9, IntPtr arg10, bool* arg11, uint arg12, uint arg13);
}
