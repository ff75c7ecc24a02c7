/*
 * Wraps a 16-byte native record that holds a byte pointer and a 16-bit length, and exposes both as
 * properties that read and write the native memory directly. Constructors either allocate and own
 * the record and register it in NativeToManagedMap, or wrap a foreign address without owning it.
 * Dispose unregisters the record and frees it only when owned. Only the 16-byte record is ever
 * freed; the byte buffer behind mData is left to whoever supplied it.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        internal unsafe class TextLibraryEntryData : IDisposable
        {
            /// <summary>
            /// mData is at offset 0 and the 16-bit mDataLen at 8, with padding up to 16 bytes.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 16)]
            public struct __Internal
            {
                [FieldOffset(0)]
                internal global::System.IntPtr mData;

                [FieldOffset(8)]
                internal ushort mDataLen;

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0TextLibraryEntryData@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0TextLibraryEntryData@OMSpWrapper@@QEAA@PEAEG@Z")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, byte* mData, ushort mDataLen);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0TextLibraryEntryData@OMSpWrapper@@QEAA@AEBU01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
            }

            public global::System.IntPtr __Instance { get; protected set; }

            /// <summary>
            /// Never assigned here, so it stays 0 and native calls receive the record start.
            /// </summary>
            protected int __PointerAdjustment;
            protected internal void*[] __OriginalVTables;

            /// <summary>
            /// Set only by the constructors that allocate. Dispose frees memory only when it is
            /// true.
            /// </summary>
            protected bool __ownsNativeInstance;

            /// <summary>
            /// Wraps an existing address without copying, owning or registering it.
            /// </summary>
            internal static TextLibraryEntryData __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new TextLibraryEntryData((void*) native, skipVTables);
            }

            internal static TextLibraryEntryData __CreateInstance(TextLibraryEntryData.__Internal native, bool skipVTables = false)
            {
                return new TextLibraryEntryData(native, skipVTables);
            }

            /// <summary>
            /// A bitwise copy into a new 16-byte block. The copy shares the source's byte buffer.
            /// </summary>
            private static void* __CopyValue(TextLibraryEntryData.__Internal native)
            {
                var ret = Marshal.AllocHGlobal(16);
                *(TextLibraryEntryData.__Internal*) ret = native;
                return ret.ToPointer();
            }

            private TextLibraryEntryData(TextLibraryEntryData.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            /// <summary>
            /// Leaves __Instance zero when native is null. skipVTables has no effect here.
            /// </summary>
            protected TextLibraryEntryData(void* native, bool skipVTables = false)
            {
                if (native == null)
                    return;
                __Instance = new global::System.IntPtr(native);
            }

            public TextLibraryEntryData()
            {
                __Instance = Marshal.AllocHGlobal(16);
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                __Internal.ctor((__Instance + __PointerAdjustment));
            }

            /// <summary>
            /// Passes the pointer and length to native initialization exactly as given.
            /// </summary>
            public TextLibraryEntryData(byte* mData, ushort mDataLen)
            {
                __Instance = Marshal.AllocHGlobal(16);
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                __Internal.ctor((__Instance + __PointerAdjustment), mData, mDataLen);
            }

            /// <summary>
            /// Copies _0 bitwise, so both wrappers point at the same byte buffer. A null _0 throws
            /// NullReferenceException.
            /// </summary>
            public TextLibraryEntryData(OMSp_managed_linux.OMSpWrapper.TextLibraryEntryData _0)
            {
                __Instance = Marshal.AllocHGlobal(16);
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                *(TextLibraryEntryData.__Internal*) __Instance = *(TextLibraryEntryData.__Internal*) _0.__Instance;
            }

            /// <summary>
            /// Reads or replaces only the stored pointer. MDataLen is not updated along with it.
            /// </summary>
            public byte* MData
            {
                get
                {
                    return (byte*) ((TextLibraryEntryData.__Internal*) __Instance)->mData;
                }

                set
                {
                    ((TextLibraryEntryData.__Internal*) __Instance)->mData = (global::System.IntPtr) value;
                }
            }

            public ushort MDataLen
            {
                get
                {
                    return ((TextLibraryEntryData.__Internal*) __Instance)->mDataLen;
                }

                set
                {
                    ((TextLibraryEntryData.__Internal*) __Instance)->mDataLen = value;
                }
            }

            public void Dispose()
            {
                Dispose(disposing: true);
            }

            /// <summary>
            /// A second call returns at once because __Instance is zero. Foreign records are
            /// unregistered but not freed, and disposing is ignored.
            /// </summary>
            public virtual void Dispose(bool disposing)
            {
                if (__Instance == IntPtr.Zero)
                    return;
                global::OMSp_managed_linux.OMSpWrapper.TextLibraryEntryData __dummy;
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                __Instance = IntPtr.Zero;
            }

            /// <summary>
            /// A thread-safe map from native address to wrapper. Owning constructors add to it and
            /// Dispose removes from it.
            /// </summary>
            internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, TextLibraryEntryData> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, TextLibraryEntryData>();
        }
    }
}
