/*
 * Holds a managed copy of a second 32-byte native record: three ulongs at offsets 0, 8 and 16,
 * followed by four single-byte fields at offsets 24 through 27. It is built the same three ways as
 * FileInfo: by reading 32 bytes from a native pointer, by wrapping an __Internal value, or by
 * having the native library fill the struct from another instance through the imported cctor. All
 * properties work on the managed copy alone, so setting one changes nothing in native memory.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    internal struct FileInfo2
    {
        /// <summary>
        /// The four byte fields fill bytes 24 to 27, and bytes 28 to 31 are padding that keeps Size
        /// at 32 to match the native record; moving a field changes what the native side reads.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 32)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal ulong ctime;

            [FieldOffset(8)]
            internal ulong mtime;

            [FieldOffset(16)]
            internal ulong size;

            [FieldOffset(24)]
            internal byte isreadable;

            [FieldOffset(25)]
            internal byte iswritable;

            [FieldOffset(26)]
            internal byte isdir;

            [FieldOffset(27)]
            internal byte isreg;

            /// <summary>
            /// Called with the address of this struct's field as the destination and the address of
            /// a local copy of the source; the pointer it returns is not used by the wrapper.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                 EntryPoint="??0FileInfo2@OMSpWrapper@@QEAA@AEBU01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        private __Internal __instance;
        internal __Internal __Instance => __instance;

        /// <summary>
        /// Copies 32 bytes out of the given address without a null check, so the address must be
        /// readable; later native changes are not seen by the copy.
        /// </summary>
        internal static unsafe global::OMSp_managed_linux.OMSpWrapper.FileInfo2 __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.FileInfo2(native.ToPointer(), skipVTables);
        }

        internal static global::OMSp_managed_linux.OMSpWrapper.FileInfo2 __CreateInstance(global::OMSp_managed_linux.OMSpWrapper.FileInfo2.__Internal native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.FileInfo2(native, skipVTables);
        }

        private FileInfo2(global::OMSp_managed_linux.OMSpWrapper.FileInfo2.__Internal native, bool skipVTables = false)
            : this()
        {
            __instance = native;
        }

        private unsafe FileInfo2(void* native, bool skipVTables = false)
            : this()
        {
            __instance = *(global::OMSp_managed_linux.OMSpWrapper.FileInfo2.__Internal*) native;
        }

        public unsafe FileInfo2(global::OMSp_managed_linux.OMSpWrapper.FileInfo2 _0)
            : this()
        {
            // Copying into __arg0 gives a local whose address can be passed, and fixed keeps
            // __instance from moving while the native call writes into it.
            var __arg0 = _0.__Instance;
            fixed (global::OMSp_managed_linux.OMSpWrapper.FileInfo2.__Internal* __instancePtr = &__instance)
            {
                global::OMSp_managed_linux.OMSpWrapper.FileInfo2.__Internal.cctor(new IntPtr(__instancePtr), new global::System.IntPtr(&__arg0));
            }
        }

        public ulong Ctime
        {
            get
            {
                return __instance.ctime;
            }

            set
            {
                __instance.ctime = value;
            }
        }

        public ulong Mtime
        {
            get
            {
                return __instance.mtime;
            }

            set
            {
                __instance.mtime = value;
            }
        }

        public ulong Size
        {
            get
            {
                return __instance.size;
            }

            set
            {
                __instance.size = value;
            }
        }

        /// <summary>
        /// The four flags are exposed as raw bytes, not bool, so whatever byte the native side
        /// stored comes back unchanged and any byte value can be written.
        /// </summary>
        public byte Isreadable
        {
            get
            {
                return __instance.isreadable;
            }

            set
            {
                __instance.isreadable = value;
            }
        }

        public byte Iswritable
        {
            get
            {
                return __instance.iswritable;
            }

            set
            {
                __instance.iswritable = value;
            }
        }

        public byte Isdir
        {
            get
            {
                return __instance.isdir;
            }

            set
            {
                __instance.isdir = value;
            }
        }

        public byte Isreg
        {
            get
            {
                return __instance.isreg;
            }

            set
            {
                __instance.isreg = value;
            }
        }
    }
}
