/*
 * Describes a cdecl native function that receives a byte array, marshalled as a pointer to its
 * elements, then two uint values and int and bool pointers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace OMSp_managed_linux.Delegates
{
	[SuppressUnmanagedCodeSecurity]
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal unsafe delegate long Func_long_IntPtr_byteArray_uint_uint_intPtr_IntPtr_boolPtr(IntPtr __instance, byte[] arg1, uint arg2, uint arg3, int* arg4, IntPtr arg5, bool* arg6);
}
