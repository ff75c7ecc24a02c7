/*
 * Describes a cdecl native function with thirteen arguments after the instance pointer: uint and
 * byte values, a bool sent as one byte, and two trailing pointers. Argument order must match the
 * native signature exactly.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace OMSp_managed_linux.Delegates
{
	[SuppressUnmanagedCodeSecurity]
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate long Func_long_IntPtr_uint_uint_uint_byte_byte_uint_byte_uint_bool_uint_uint_IntPtr_IntPtr(IntPtr __instance, uint arg1, uint arg2, uint arg3, byte arg4, byte arg5, uint arg6, byte arg7, uint arg8, [MarshalAs(UnmanagedType.I1)] bool arg9, uint arg10, uint arg11, IntPtr arg12, IntPtr arg13);
}
