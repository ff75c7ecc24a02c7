/*
 * Holds a managed copy of a 32-byte native record with a uint at offset 0 and three ulongs at
 * offsets 8, 16 and 24. An instance can be made in three ways: by copying the 32 bytes out of
 * native memory, by taking an existing __Internal value, or by having the native library fill a
 * new copy from another FileInfo. The properties then read and write only that managed copy, so
 * setting one never changes the native memory the record came from.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    internal struct FileInfo
    {
        /// <summary>
        /// Offsets and Size must stay equal to the native layout; mode takes 4 bytes, so bytes 4 to
        /// 7 are padding and size starts at 8.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 32)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint mode;

            [FieldOffset(8)]
            internal ulong size;

            [FieldOffset(16)]
            internal ulong ctime;

            [FieldOffset(24)]
            internal ulong mtime;

            /// <summary>
            /// Takes the destination address first and the source address second; both must point
            /// to 32-byte blocks laid out as above.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                 EntryPoint="??0FileInfo@OMSpWrapper@@QEAA@AEBU01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        private __Internal __instance;
        internal __Internal __Instance => __instance;

        /// <summary>
        /// The pointer is dereferenced without a check, so it must be non-zero and address at least
        /// 32 readable bytes; the result is a snapshot taken at call time.
        /// </summary>
        internal static unsafe global::OMSp_managed_linux.OMSpWrapper.FileInfo __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.FileInfo(native.ToPointer(), skipVTables);
        }

        internal static global::OMSp_managed_linux.OMSpWrapper.FileInfo __CreateInstance(global::OMSp_managed_linux.OMSpWrapper.FileInfo.__Internal native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.FileInfo(native, skipVTables);
        }

        private FileInfo(global::OMSp_managed_linux.OMSpWrapper.FileInfo.__Internal native, bool skipVTables = false)
            : this()
        {
            __instance = native;
        }

        private unsafe FileInfo(void* native, bool skipVTables = false)
            : this()
        {
            __instance = *(global::OMSp_managed_linux.OMSpWrapper.FileInfo.__Internal*) native;
        }

        public unsafe FileInfo(global::OMSp_managed_linux.OMSpWrapper.FileInfo _0)
            : this()
        {
            // The source is copied into a local first so its address can be taken, and the fixed
            // block pins this struct's own field so the native call can write into it without the
            // runtime moving it.
            var __arg0 = _0.__Instance;
            fixed (global::OMSp_managed_linux.OMSpWrapper.FileInfo.__Internal* __instancePtr = &__instance)
            {
                global::OMSp_managed_linux.OMSpWrapper.FileInfo.__Internal.cctor(new IntPtr(__instancePtr), new global::System.IntPtr(&__arg0));
            }
        }

        public uint Mode
        {
            get
            {
                return __instance.mode;
            }

            set
            {
                __instance.mode = value;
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
    }
}
