/*
 * Wraps a 16-byte native record that holds a pointer to 32-bit key values, a 32-bit range size and
 * a 16-bit key count, and exposes them as properties over the native memory. Constructors either
 * allocate and own the record and register it in NativeToManagedMap, or wrap a foreign address
 * without owning it. Dispose unregisters the record and frees only an owned record, never the key
 * buffer.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        internal unsafe class TextLibraryKey : IDisposable
        {
            /// <summary>
            /// mKey is at 0, mRangeSize at 8 and mKeyLength at 12, with padding up to 16. The count
            /// and range size come in the opposite order from TextLibraryEntry.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 16)]
            public struct __Internal
            {
                [FieldOffset(0)]
                internal global::System.IntPtr mKey;

                [FieldOffset(8)]
                internal uint mRangeSize;

                [FieldOffset(12)]
                internal ushort mKeyLength;

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0TextLibraryKey@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

                /// <summary>
                /// The argument order is key, count, range size, which differs from the field order
                /// of range size, then count.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0TextLibraryKey@OMSpWrapper@@QEAA@PEAIGI@Z")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, uint* mKey, ushort mKeyLength, uint mRangeSize);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0TextLibraryKey@OMSpWrapper@@QEAA@AEBU01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
            }

            public global::System.IntPtr __Instance { get; protected set; }

            /// <summary>
            /// Never assigned here, so native calls receive the record start.
            /// </summary>
            protected int __PointerAdjustment;
            protected internal void*[] __OriginalVTables;

            protected bool __ownsNativeInstance;

            /// <summary>
            /// Wraps an existing address without copying, owning or registering it.
            /// </summary>
            internal static TextLibraryKey __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new TextLibraryKey((void*) native, skipVTables);
            }

            internal static TextLibraryKey __CreateInstance(TextLibraryKey.__Internal native, bool skipVTables = false)
            {
                return new TextLibraryKey(native, skipVTables);
            }

            /// <summary>
            /// A bitwise copy into a new 16-byte block. The copy shares the source's key buffer.
            /// </summary>
            private static void* __CopyValue(TextLibraryKey.__Internal native)
            {
                var ret = Marshal.AllocHGlobal(16);
                *(TextLibraryKey.__Internal*) ret = native;
                return ret.ToPointer();
            }

            private TextLibraryKey(TextLibraryKey.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            /// <summary>
            /// Leaves __Instance zero when native is null. skipVTables has no effect here.
            /// </summary>
            protected TextLibraryKey(void* native, bool skipVTables = false)
            {
                if (native == null)
                    return;
                __Instance = new global::System.IntPtr(native);
            }

            /// <summary>
            /// Allocates, registers and owns a record, then has native code initialize it.
            /// </summary>
            public TextLibraryKey()
            {
                __Instance = Marshal.AllocHGlobal(16);
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                __Internal.ctor((__Instance + __PointerAdjustment));
            }

            /// <summary>
            /// Copies _0 bitwise without the native copy constructor, so both records point at the
            /// same key values. A null _0 throws NullReferenceException.
            /// </summary>
            public TextLibraryKey(OMSp_managed_linux.OMSpWrapper.TextLibraryKey _0)
            {
                __Instance = Marshal.AllocHGlobal(16);
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                *(TextLibraryKey.__Internal*) __Instance = *(TextLibraryKey.__Internal*) _0.__Instance;
            }

            /// <summary>
            /// Only the stored pointer changes. MKeyLength is not updated along with it.
            /// </summary>
            public uint* MKey
            {
                get
                {
                    return (uint*) ((TextLibraryKey.__Internal*) __Instance)->mKey;
                }

                set
                {
                    ((TextLibraryKey.__Internal*) __Instance)->mKey = (global::System.IntPtr) value;
                }
            }

            public ushort MKeyLength
            {
                get
                {
                    return ((TextLibraryKey.__Internal*) __Instance)->mKeyLength;
                }

                set
                {
                    ((TextLibraryKey.__Internal*) __Instance)->mKeyLength = value;
                }
            }

            public uint MRangeSize
            {
                get
                {
                    return ((TextLibraryKey.__Internal*) __Instance)->mRangeSize;
                }

                set
                {
                    ((TextLibraryKey.__Internal*) __Instance)->mRangeSize = value;
                }
            }

            public void Dispose()
            {
                Dispose(disposing: true);
            }

            /// <summary>
            /// A second call returns at once because __Instance is zero. Only owned records are
            /// freed, and disposing is ignored.
            /// </summary>
            public virtual void Dispose(bool disposing)
            {
                if (__Instance == IntPtr.Zero)
                    return;
                global::OMSp_managed_linux.OMSpWrapper.TextLibraryKey __dummy;
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                __Instance = IntPtr.Zero;
            }

            /// <summary>
            /// A thread-safe map from native address to wrapper. Owning constructors add to it and
            /// Dispose removes from it.
            /// </summary>
            internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, TextLibraryKey> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, TextLibraryKey>();
        }
    }
}
