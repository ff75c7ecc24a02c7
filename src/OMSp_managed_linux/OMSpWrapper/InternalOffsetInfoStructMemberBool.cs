/*
 * Holds a 16-byte block matching a wrapper_native structure: three unsigned 32-bit values followed
 * by two single-byte values, all exposed as read-write properties. Values come in by copy. One
 * __CreateInstance overload takes an __Internal by value, the other reads 16 bytes through a
 * native pointer once, and after that the managed copy and native memory are independent. The
 * public constructor fills this struct by calling the native cctor entry with the address of its
 * own pinned field and the address of a local copy of the source.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    internal unsafe struct InternalOffsetInfoStructMemberBool
    {
        /// <summary>
        /// The offsets add up as 4 + 4 + 4 + 1 + 1 = 14 bytes at offsets 0 to 13. Bytes 14 and 15
        /// are padding that make up the declared Size of 16, so the native layout must reserve
        /// those same two bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint Accessability;

            [FieldOffset(4)]
            internal uint OffsetClassic;

            [FieldOffset(8)]
            internal uint OffsetNena;

            /// <summary>
            /// A byte, so each of these two values is limited to 0 through 255; wider values
            /// written on the native side would not fit.
            /// </summary>
            [FieldOffset(12)]
            internal byte BitOffsetClassic;

            [FieldOffset(13)]
            internal byte BitOffsetNena;

            /// <summary>
            /// Destination first, source second; the constructor below discards the returned
            /// pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0InternalOffsetInfoStructMemberBool@OMSpWrapper@@QEAA@AEBU01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance,
                global::System.IntPtr _0);
        }

        private global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMemberBool.__Internal __instance;

        internal global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMemberBool.__Internal __Instance
        {
            get
            {
                return __instance;
            }
        }

        internal static global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMemberBool __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMemberBool(native.ToPointer(), skipVTables);
        }

        internal static global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMemberBool __CreateInstance(global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMemberBool.__Internal native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMemberBool(native, skipVTables);
        }

        private InternalOffsetInfoStructMemberBool(global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMemberBool.__Internal native, bool skipVTables = false)
            : this()
        {
            __instance = native;
        }

        /// <summary>
        /// Reads all 16 bytes, padding included, so native must point at that much readable memory;
        /// the pointer itself is not checked.
        /// </summary>
        private InternalOffsetInfoStructMemberBool(void* native, bool skipVTables = false)
            : this()
        {
            __instance = *(global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMemberBool.__Internal*) native;
        }

        public InternalOffsetInfoStructMemberBool(global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMemberBool _0)
            : this()
        {
            // The local gives the native call an addressable source, which the __Instance
            // property's temporary can't provide.
            var __arg0 = _0.__Instance;
            var __argPtr0 = new IntPtr(&__arg0);
            // The destination field stays pinned for the duration of the native write.
            fixed (global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMemberBool.__Internal* __dstPtr17 = &__instance)
            {
                global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMemberBool.__Internal.cctor(new IntPtr(__dstPtr17), __argPtr0);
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

        public byte BitOffsetClassic
        {
            get
            {
                return __instance.BitOffsetClassic;
            }

            set
            {
                __instance.BitOffsetClassic = value;
            }
        }

        public byte BitOffsetNena
        {
            get
            {
                return __instance.BitOffsetNena;
            }

            set
            {
                __instance.BitOffsetNena = value;
            }
        }
    }
}
