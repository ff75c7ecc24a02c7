/*
 * Holds a 16-byte block of four unsigned 32-bit values that must match a structure used by
 * wrapper_native, and exposes each value as a read-write property. Instances are value copies.
 * __CreateInstance either takes an __Internal by value or reads it once through a native pointer,
 * so later property writes change only the managed copy and never the native memory. The public
 * copying constructor goes through the native cctor entry instead, passing the address of this
 * struct's own field as the destination and the address of a local copy of the source.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    internal unsafe struct InternalOffsetInfoPlainMember
    {
        /// <summary>
        /// The four 4-byte fields sit at offsets 0, 4, 8 and 12 and fill the declared Size of 16
        /// exactly. Native code reads and writes this block through raw pointers, so offsets and
        /// size have to agree byte for byte with the native layout.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint Accessability;

            [FieldOffset(4)]
            internal uint Section;

            [FieldOffset(8)]
            internal uint TComOffset;

            [FieldOffset(12)]
            internal uint Offset;

            /// <summary>
            /// The destination address comes first and the source address second. The constructor
            /// below ignores the returned pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0InternalOffsetInfoPlainMember@OMSpWrapper@@QEAA@AEBU01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance,
                global::System.IntPtr _0);
        }

        private global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoPlainMember.__Internal __instance;

        internal global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoPlainMember.__Internal __Instance
        {
            get
            {
                return __instance;
            }
        }

        internal static global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoPlainMember __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoPlainMember(native.ToPointer(), skipVTables);
        }

        internal static global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoPlainMember __CreateInstance(global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoPlainMember.__Internal native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoPlainMember(native, skipVTables);
        }

        private InternalOffsetInfoPlainMember(global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoPlainMember.__Internal native, bool skipVTables = false)
            : this()
        {
            __instance = native;
        }

        /// <summary>
        /// Copies sizeof(__Internal) bytes, 16 here, out of native into the field. Nothing checks
        /// the pointer, so it must address at least 16 readable bytes; a zero IntPtr given to
        /// __CreateInstance is dereferenced as is.
        /// </summary>
        private InternalOffsetInfoPlainMember(void* native, bool skipVTables = false)
            : this()
        {
            __instance = *(global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoPlainMember.__Internal*) native;
        }

        public InternalOffsetInfoPlainMember(global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoPlainMember _0)
            : this()
        {
            // The source is copied to a local first because a value returned by the __Instance
            // property has no address; the native call needs a pointer to it.
            var __arg0 = _0.__Instance;
            var __argPtr0 = new IntPtr(&__arg0);
            // The field is pinned while native code writes through its address, because this
            // struct may live inside a movable heap object such as an array element or a box.
            fixed (global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoPlainMember.__Internal* __dstPtr24 = &__instance)
            {
                global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoPlainMember.__Internal.cctor(new IntPtr(__dstPtr24), __argPtr0);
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

        public uint Section
        {
            get
            {
                return __instance.Section;
            }

            set
            {
                __instance.Section = value;
            }
        }

        public uint TComOffset
        {
            get
            {
                return __instance.TComOffset;
            }

            set
            {
                __instance.TComOffset = value;
            }
        }

        public uint Offset
        {
            get
            {
                return __instance.Offset;
            }

            set
            {
                __instance.Offset = value;
            }
        }
    }
}
