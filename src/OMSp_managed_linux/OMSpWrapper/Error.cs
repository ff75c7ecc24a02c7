/*
 * Static access to native helpers that take apart or build a 64-bit OMS error value. Every public
 * method passes its arguments straight to the entry point of the same name in wrapper_native and
 * returns the result unchanged, so all decoding happens on the native side. Nothing is cached and
 * no state is kept between calls.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    internal unsafe class Error
    {
        /// <summary>
        /// Has no fields; it only groups the native declarations.
        /// </summary>
        public struct __Internal
        {
            /// <summary>
            /// Return types bound each part: the byte getters give 0 to 255, the ushort getters 0
            /// to 65535, and the int getters the full int range.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?OmsGetDebugInfo@Error@OMSpWrapper@@SAG_J@Z")]
            internal static extern ushort OmsGetDebugInfo(long err);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?OmsGetError@Error@OMSpWrapper@@SAH_J@Z")]
            internal static extern int OmsGetError(long err);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?OmsGetErrorGeneric@Error@OMSpWrapper@@SAE_J@Z")]
            internal static extern byte OmsGetErrorGeneric(long err);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?OmsGetErrorSrc@Error@OMSpWrapper@@SAE_J@Z")]
            internal static extern byte OmsGetErrorSrc(long err);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?OmsGetOmsError@Error@OMSpWrapper@@SAH_J@Z")]
            internal static extern int OmsGetOmsError(long err);

            /// <summary>
            /// Returns ushort, the base type of oms_filenames_t, so a result can be cast to that
            /// enum; a number outside 6277 to 6310 names no member of it.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?OmsGetOmsFile@Error@OMSpWrapper@@SAG_J@Z")]
            internal static extern ushort OmsGetOmsFile(long err);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?OmsGetOmsLine@Error@OMSpWrapper@@SAG_J@Z")]
            internal static extern ushort OmsGetOmsLine(long err);

            /// <summary>
            /// Takes four ints; file numbers from oms_filenames_t, such as 6290, fit the int
            /// parameter without loss.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?OmsSetOmsError@Error@OMSpWrapper@@SA_JHHHH@Z")]
            internal static extern long OmsSetOmsError(int errorCode, int genericErrorCode, int fileNumber, int line);
        }

        public static ushort OmsGetDebugInfo(long err)
        {
            return __Internal.OmsGetDebugInfo(err);
        }

        public static int OmsGetError(long err)
        {
            return __Internal.OmsGetError(err);
        }

        public static byte OmsGetErrorGeneric(long err)
        {
            return __Internal.OmsGetErrorGeneric(err);
        }

        public static byte OmsGetErrorSrc(long err)
        {
            return __Internal.OmsGetErrorSrc(err);
        }

        public static int OmsGetOmsError(long err)
        {
            return __Internal.OmsGetOmsError(err);
        }

        public static ushort OmsGetOmsFile(long err)
        {
            return __Internal.OmsGetOmsFile(err);
        }

        public static ushort OmsGetOmsLine(long err)
        {
            return __Internal.OmsGetOmsLine(err);
        }

        /// <summary>
        /// The result is a long, the same type the getters above take as err.
        /// </summary>
        public static long OmsSetOmsError(int errorCode, int genericErrorCode, int fileNumber, int line)
        {
            return __Internal.OmsSetOmsError(errorCode, genericErrorCode, fileNumber, line);
        }
    }
}
