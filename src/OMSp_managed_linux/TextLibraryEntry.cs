/*
 * Wraps a 32-byte native record that holds a pointer to 32-bit key values with a count, a range
 * size, and a pointer to data bytes with a length. Properties read and write straight through the
 * memory at __Instance, so native code sees every change at once. Constructors either allocate and
 * own a record and register it in NativeToManagedMap, or wrap a foreign address without owning it.
 * Dispose unregisters the record and frees it only when owned. It frees only the 32-byte record,
 * never the buffers that Key and Data point to.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        /// <summary>
        /// /brief The OMS text library is simply a number of entries stored with
        /// keys, where the keys are OMS object IDs.
        /// </summary>
        internal unsafe class TextLibraryEntry : IDisposable
        {
            /// <summary>
            /// Key is at 0 and the 16-bit KeyLength at 8. Two padding bytes put the 32-bit
            /// RangeSize at 12. Data is at 16 and the 16-bit DataLen at 24, with padding up to 32
            /// bytes.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 32)]
            public struct __Internal
            {
                [FieldOffset(0)]
                internal global::System.IntPtr Key;

                [FieldOffset(8)]
                internal ushort KeyLength;

                [FieldOffset(12)]
                internal uint RangeSize;

                [FieldOffset(16)]
                internal global::System.IntPtr Data;

                [FieldOffset(24)]
                internal ushort DataLen;

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0TextLibraryEntry@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

                /// <summary>
                /// The arguments come in field order: key pointer, key count, range size, data
                /// pointer and data length.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0TextLibraryEntry@OMSpWrapper@@QEAA@PEAIGIPEBEG@Z")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, uint* Key, ushort KeyLength, uint RangeSize, byte* Data, ushort DataLen);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0TextLibraryEntry@OMSpWrapper@@QEAA@AEBU01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
            }

            /// <summary>
            /// Address of the native record. It is zero after Dispose, or when the object was built
            /// from a null pointer.
            /// </summary>
            public global::System.IntPtr __Instance { get; protected set; }

            /// <summary>
            /// This class never assigns it, so it stays 0 and the native constructor receives the
            /// record start.
            /// </summary>
            protected int __PointerAdjustment;
            protected internal void*[] __OriginalVTables;

            /// <summary>
            /// True only for records that this class allocated. Dispose frees memory only when it
            /// is set.
            /// </summary>
            protected bool __ownsNativeInstance;

            /// <summary>
            /// Wraps an existing address without copying, owning or registering it.
            /// </summary>
            internal static TextLibraryEntry __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new TextLibraryEntry((void*) native, skipVTables);
            }

            internal static TextLibraryEntry __CreateInstance(TextLibraryEntry.__Internal native, bool skipVTables = false)
            {
                return new TextLibraryEntry(native, skipVTables);
            }

            /// <summary>
            /// Copies the struct bitwise into a new 32-byte allocation. The pointers are copied but
            /// not the buffers behind them, so the copy and the source share Key and Data.
            /// </summary>
            private static void* __CopyValue(TextLibraryEntry.__Internal native)
            {
                var ret = Marshal.AllocHGlobal(32);
                *(TextLibraryEntry.__Internal*) ret = native;
                return ret.ToPointer();
            }

            /// <summary>
            /// Owns and registers the copy made by __CopyValue.
            /// </summary>
            private TextLibraryEntry(TextLibraryEntry.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            /// <summary>
            /// Leaves __Instance zero when native is null. skipVTables has no effect here.
            /// </summary>
            protected TextLibraryEntry(void* native, bool skipVTables = false)
            {
                if (native == null)
                    return;
                __Instance = new global::System.IntPtr(native);
            }

            /// <summary>
            /// Allocates, registers and owns a record, then has native code initialize it.
            /// </summary>
            public TextLibraryEntry()
            {
                __Instance = Marshal.AllocHGlobal(32);
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                __Internal.ctor((__Instance + __PointerAdjustment));
            }

            /// <summary>
            /// Copies _0's record bitwise into new owned memory without calling the native copy
            /// constructor, so both records point at the same key and data buffers. A null _0
            /// throws NullReferenceException.
            /// </summary>
            public TextLibraryEntry(OMSp_managed_linux.OMSpWrapper.TextLibraryEntry _0)
            {
                __Instance = Marshal.AllocHGlobal(32);
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                *(TextLibraryEntry.__Internal*) __Instance = *(TextLibraryEntry.__Internal*) _0.__Instance;
            }

            /// <summary>
            /// Only the stored pointer is read or written. This class never copies or frees the
            /// buffer it points to.
            /// </summary>
            public uint* Key
            {
                get
                {
                    return (uint*) ((TextLibraryEntry.__Internal*) __Instance)->Key;
                }

                set
                {
                    ((TextLibraryEntry.__Internal*) __Instance)->Key = (global::System.IntPtr) value;
                }
            }

            public ushort KeyLength
            {
                get
                {
                    return ((TextLibraryEntry.__Internal*) __Instance)->KeyLength;
                }

                set
                {
                    ((TextLibraryEntry.__Internal*) __Instance)->KeyLength = value;
                }
            }

            public uint RangeSize
            {
                get
                {
                    return ((TextLibraryEntry.__Internal*) __Instance)->RangeSize;
                }

                set
                {
                    ((TextLibraryEntry.__Internal*) __Instance)->RangeSize = value;
                }
            }

            /// <summary>
            /// Same pointer-only access as Key. DataLen is stored separately and is not checked
            /// against the buffer.
            /// </summary>
            public byte* Data
            {
                get
                {
                    return (byte*) ((TextLibraryEntry.__Internal*) __Instance)->Data;
                }

                set
                {
                    ((TextLibraryEntry.__Internal*) __Instance)->Data = (global::System.IntPtr) value;
                }
            }

            public ushort DataLen
            {
                get
                {
                    return ((TextLibraryEntry.__Internal*) __Instance)->DataLen;
                }

                set
                {
                    ((TextLibraryEntry.__Internal*) __Instance)->DataLen = value;
                }
            }

            public void Dispose()
            {
                Dispose(disposing: true);
            }

            /// <summary>
            /// A second call returns at once because __Instance is already zero. Owned and foreign
            /// records are both unregistered, but only owned ones are freed. The disposing flag
            /// does not change what happens.
            /// </summary>
            public virtual void Dispose(bool disposing)
            {
                if (__Instance == IntPtr.Zero)
                    return;
                global::OMSp_managed_linux.OMSpWrapper.TextLibraryEntry __dummy;
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                __Instance = IntPtr.Zero;
            }

            /// <summary>
            /// A thread-safe map from native address to wrapper, shared by all instances. Owning
            /// constructors add to it and Dispose removes from it.
            /// </summary>
            internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, TextLibraryEntry> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, TextLibraryEntry>();
        }
    }
}
