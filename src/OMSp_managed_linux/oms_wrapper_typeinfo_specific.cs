/*
 * Exposes a single native function, Classic2OMS, which takes an InternalVariableTypeSmall wrapper
 * and returns a 32-bit unsigned value.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        /// <summary>
        /// /brief Gernal helper funciton to convert a given string input iterator
        /// to an OMS object ID.
        /// </summary>
        internal unsafe class oms_wrapper_typeinfo_specific
        {
            public struct __Internal
            {
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Classic2OMS@OMSpWrapper@@YAIPEAVInternalVariableTypeSmall@1@@Z")]
                internal static extern uint Classic2OMS(global::System.IntPtr iterator);
            }

            /// <summary>
            /// A null iterator is not rejected; it reaches native code as a zero pointer. The
            /// native result is returned unchanged.
            /// </summary>
            public static uint Classic2OMS(OMSp_managed_linux.OMSpWrapper.InternalVariableTypeSmall iterator)
            {
                var __ret = __Internal.Classic2OMS(ReferenceEquals(iterator, null) ? global::System.IntPtr.Zero : iterator.__Instance);
                return __ret;
            }
        }
    }
}
