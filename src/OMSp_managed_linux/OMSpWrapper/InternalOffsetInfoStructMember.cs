/*
 * Holds a 12-byte block of three unsigned 32-bit values that must line up with a wrapper_native
 * structure, and exposes them as read-write properties. Wrappers built by __CreateInstance are
 * detached copies: one overload takes an __Internal by value, and the other reads 12 bytes through
 * a native pointer once, so setters never reach native memory. The public constructor copies
 * another instance by handing the native cctor entry two addresses, this struct's pinned field and
 * a local copy of the source.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    internal unsafe struct InternalOffsetInfoStructMember
    {
        /// <summary>
        /// Offsets 0, 4 and 8 with 4 bytes each add up to the declared Size of 12. Any change here
        /// must match the native definition, since data crosses as raw memory.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 12)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint Accessability;

            [FieldOffset(4)]
            internal uint OffsetClassic;

            [FieldOffset(8)]
            internal uint OffsetNena;

            /// <summary>
            /// The cctor entry takes destination then source; the pointer it returns is not used by
            /// this struct.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0InternalOffsetInfoStructMember@OMSpWrapper@@QEAA@AEBU01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance,
                global::System.IntPtr _0);
        }

        private global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMember.__Internal __instance;

        internal global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMember.__Internal __Instance
        {
            get
            {
                return __instance;
            }
        }

        internal static global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMember __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMember(native.ToPointer(), skipVTables);
        }

        internal static global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMember __CreateInstance(global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMember.__Internal native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMember(native, skipVTables);
        }

        private InternalOffsetInfoStructMember(global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMember.__Internal native, bool skipVTables = false)
            : this()
        {
            __instance = native;
        }

        /// <summary>
        /// No null or size check is made; native must point at 12 readable bytes, the
        /// sizeof(__Internal) copied here.
        /// </summary>
        private InternalOffsetInfoStructMember(void* native, bool skipVTables = false)
            : this()
        {
            __instance = *(global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMember.__Internal*) native;
        }

        public InternalOffsetInfoStructMember(global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMember _0)
            : this()
        {
            // A local copy supplies an addressable source, since the property returns a temporary
            // value.
            var __arg0 = _0.__Instance;
            var __argPtr0 = new IntPtr(&__arg0);
            // Pinning keeps the destination still while native code writes through the pointer.
            fixed (global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMember.__Internal* __dstPtr10 = &__instance)
            {
                global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMember.__Internal.cctor(new IntPtr(__dstPtr10), __argPtr0);
            }
        }

        public uint Accessability
        {
            get
            {
                return __instance.Accessability;
            }

            set
            {
                __instance.Accessability = value;
            }
        }

        public uint OffsetClassic
        {
            get
            {
                return __instance.OffsetClassic;
            }

            set
            {
                __instance.OffsetClassic = value;
            }
        }

        public uint OffsetNena
        {
            get
            {
                return __instance.OffsetNena;
            }

            set
            {
                __instance.OffsetNena = value;
            }
        }
    }
}
