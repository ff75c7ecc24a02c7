/*
 * Exposes static queries on unsigned integer value-type codes by forwarding each call unchanged to
 * the native library "wrapper_native". The nested __Internal struct holds the P/Invoke
 * declarations, and the public static methods of ValueType are one-line pass-throughs to them.
 * Results, ranges and error behaviour therefore come entirely from native code, and no state is
 * kept on the managed side.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    internal unsafe class ValueType
    {
        /// <summary>
        /// Each entry point is an MSVC-decorated C++ name bound with the Cdecl convention. If a
        /// native signature, class or namespace changes, the matching EntryPoint string must change
        /// too, or the call fails at first use with EntryPointNotFoundException.
        /// </summary>
        public struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetArrayVT@ValueType@OMSpWrapper@@SAII@Z")]
            internal static extern uint GetArrayVT(uint vt);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetCompleteVT@ValueType@OMSpWrapper@@SAII@Z")]
            internal static extern uint GetCompleteVT(uint scalar);

            /// <summary>
            /// The two-argument native overload gets its own declaration, GetCompleteVT1, so the
            /// runtime binds it to its separately decorated entry point.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetCompleteVT@ValueType@OMSpWrapper@@SAIII@Z")]
            internal static extern uint GetCompleteVT1(uint scalar, uint array);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetElementSize@ValueType@OMSpWrapper@@SAII@Z")]
            internal static extern uint GetElementSize(uint vt);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetScalarVT@ValueType@OMSpWrapper@@SAII@Z")]
            internal static extern uint GetScalarVT(uint vt);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?HasIndividualLength@ValueType@OMSpWrapper@@SA_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool HasIndividualLength(uint vt);
        }

        public static uint GetArrayVT(uint vt)
        {
            return __Internal.GetArrayVT(vt);
        }

        public static uint GetCompleteVT(uint scalar)
        {
            return __Internal.GetCompleteVT(scalar);
        }

        /// <summary>
        /// This overload routes to GetCompleteVT1, the two-argument native entry point.
        /// </summary>
        public static uint GetCompleteVT(uint scalar, uint array)
        {
            return __Internal.GetCompleteVT1(scalar, array);
        }

        public static uint GetElementSize(uint vt)
        {
            return __Internal.GetElementSize(vt);
        }

        public static uint GetScalarVT(uint vt)
        {
            return __Internal.GetScalarVT(vt);
        }

        public static bool HasIndividualLength(uint vt)
        {
            return __Internal.HasIndividualLength(vt);
        }
    }
}
