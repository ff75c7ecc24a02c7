/*
 * Describes a shorter relative of the thirteen-argument variant, with nine arguments after the
 * instance pointer: uint values, one byte, raw int and bool pointers and two trailing uint values.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace OMSp_managed_linux.Delegates
{
	[SuppressUnmanagedCodeSecurity]
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal unsafe delegate long Func_long_IntPtr_uint_uint_uint_byte_intPtr_IntPtr_boolPtr_uint_uint(IntPtr __instance, uint arg1, uint arg2, uint arg3, byte arg4, int* arg5, IntPtr arg6, bool* arg7, uint arg8, uint arg9);
}
