/*
 * Describes a cdecl native function that takes an instance pointer and an int and returns nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace OMSp_managed_linux.Delegates
{
	[SuppressUnmanagedCodeSecurity]
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void Action_IntPtr_int(IntPtr __instance, int arg1);
}
