/*
 * Wraps one native iterator object from the wrapper_native library so managed code can step
 * through values. The native block's address is kept in __Instance, and every method forwards that
 * address plus __PointerAdjustment to a Cdecl entry point declared in __Internal. Constructors
 * that allocate or copy a block register it in the static NativeToManagedMap, and Dispose removes
 * it, runs the native destructor and frees owned memory. SetIteratingValue, Next, Done,
 * ResetIterator and ElementKey all work on the same native block, so iteration state lives on the
 * native side.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        using EnumUnderlyingType = System.Int32;

        internal unsafe class ArrayValueIterator : IDisposable
        {
            /// <summary>
            /// Mirrors the native object's memory as 8 bytes with a single pointer at offset 0. Its
            /// sizeof sets how much the owning constructors allocate, so it has to match the native
            /// layout.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 8)]
            public struct __Internal
            {
                [FieldOffset(0)]
                internal global::System.IntPtr m_iter_ptr;

                /// <summary>
                /// Runs the native constructor in place on memory the caller has already allocated.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0ArrayValueIterator@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0ArrayValueIterator@OMSpWrapper@@QEAA@AEBV01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
                /// <summary>
                /// Runs the native destructor on the block. The managed side frees the memory
                /// separately with FreeHGlobal.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??1ArrayValueIterator@OMSpWrapper@@QEAA@XZ")]
                internal static extern void dtor(global::System.IntPtr __instance, int delete);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetIteratingValue@ArrayValueIterator@OMSpWrapper@@QEAA_JPEAVValue@2@@Z")]
                internal static extern long SetIteratingValue(global::System.IntPtr __instance, global::System.IntPtr value);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Next@ArrayValueIterator@OMSpWrapper@@QEAAXXZ")]
                internal static extern void Next(global::System.IntPtr __instance);

                /// <summary>
                /// Reads the native result as a 1-byte bool. Default bool marshaling would read 4
                /// bytes instead.
                /// </summary>
                [return: MarshalAsAttribute(UnmanagedType.I1)]
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Done@ArrayValueIterator@OMSpWrapper@@QEAA_NXZ")]
                internal static extern bool Done(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?ResetIterator@ArrayValueIterator@OMSpWrapper@@QEAAXXZ")]
                internal static extern void ResetIterator(global::System.IntPtr __instance);
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetElementKey@ArrayValueIterator@OMSpWrapper@@QEBAIXZ")]
                internal static extern uint GetElementKey(global::System.IntPtr __instance);
            }

            /// <summary>
            /// Address of the native block. It is zero when the wrapper was built from a null
            /// pointer, and again after Dispose.
            /// </summary>
            public global::System.IntPtr __Instance { get; protected set; }

            /// <summary>
            /// Added to __Instance on every native call. This class never assigns it, so it keeps
            /// the int default of 0.
            /// </summary>
            protected int __PointerAdjustment;
            /// <summary>
            /// Maps native addresses to their wrappers and is shared by all instances and threads.
            /// Only the constructors that allocate or copy a block add entries.
            /// </summary>
            internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ArrayValueIterator> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ArrayValueIterator>();
            protected internal void*[] __OriginalVTables;

            /// <summary>
            /// True when this wrapper allocated __Instance itself and must free it in Dispose.
            /// </summary>
            protected bool __ownsNativeInstance;

            /// <summary>
            /// Wraps an existing address without copying, owning or registering it. Dispose(true)
            /// still runs the native destructor on that address but does not free the memory.
            /// </summary>
            internal static ArrayValueIterator __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new ArrayValueIterator(native.ToPointer(), skipVTables);
            }

            internal static ArrayValueIterator __CreateInstance(ArrayValueIterator.__Internal native, bool skipVTables = false)
            {
                return new ArrayValueIterator(native, skipVTables);
            }

            /// <summary>
            /// Copies the struct bit for bit into a new HGlobal block without running the native
            /// copy constructor, so the copy holds the same m_iter_ptr value as the source.
            /// </summary>
            private static void* __CopyValue(ArrayValueIterator.__Internal native)
            {
                var ret = Marshal.AllocHGlobal(sizeof(ArrayValueIterator.__Internal));
                *((ArrayValueIterator.__Internal*) ret) = native;
                return ret.ToPointer();
            }

            /// <summary>
            /// Unlike the pointer overload, this wrapper owns the copied block and registers it in
            /// the map.
            /// </summary>
            private ArrayValueIterator(ArrayValueIterator.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            /// <summary>
            /// A null pointer leaves __Instance at zero, which turns Dispose into a no-op.
            /// </summary>
            protected ArrayValueIterator(void* native, bool skipVTables = false)
            {
                if (native == null)
                    return;
                __Instance = new global::System.IntPtr(native);
            }

            public ArrayValueIterator()
            {
                // Memory is allocated and registered before the native constructor runs, because
                // ctor builds into this block.
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.ArrayValueIterator.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                global::OMSp_managed_linux.OMSpWrapper.ArrayValueIterator.__Internal.ctor((__Instance + __PointerAdjustment));
            }

            /// <summary>
            /// Copies through the native copy constructor, so each iterator has its own native
            /// iteration state. A null argument throws when it is dereferenced.
            /// </summary>
            public ArrayValueIterator(global::OMSp_managed_linux.OMSpWrapper.ArrayValueIterator _0)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.ArrayValueIterator.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                global::OMSp_managed_linux.OMSpWrapper.ArrayValueIterator.__Internal.cctor((__Instance + __PointerAdjustment), (_0.__Instance + _0.__PointerAdjustment));
            }

            public void Dispose()
            {
                Dispose(disposing: true);
            }

            public virtual void Dispose(bool disposing)
            {
                // A zero address means the wrapper is already disposed or was never bound, so a
                // second call does nothing.
                if (__Instance == IntPtr.Zero)
                    return;
                global::OMSp_managed_linux.OMSpWrapper.ArrayValueIterator __dummy;
                // Unregisters first, so map lookups no longer return a wrapper whose native object
                // is being destroyed.
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                // The native destructor runs only when disposing is true. With false, owned memory
                // is still freed without being destructed.
                if (disposing)
                {
                    global::OMSp_managed_linux.OMSpWrapper.ArrayValueIterator.__Internal.dtor((__Instance + __PointerAdjustment), 0);
                }
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                __Instance = IntPtr.Zero;
            }

            public long SetIteratingValue(global::OMSp_managed_linux.OMSpWrapper.Value value)
            {
                // A null Value is passed as a null native pointer. The long result comes back
                // unchanged.
                var __arg0 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
                var __ret = global::OMSp_managed_linux.OMSpWrapper.ArrayValueIterator.__Internal.SetIteratingValue((__Instance + __PointerAdjustment), __arg0);
                return __ret;
            }

            public void Next()
            {
                global::OMSp_managed_linux.OMSpWrapper.ArrayValueIterator.__Internal.Next((__Instance + __PointerAdjustment));
            }

            public bool Done()
            {
                var __ret = global::OMSp_managed_linux.OMSpWrapper.ArrayValueIterator.__Internal.Done((__Instance + __PointerAdjustment));
                return __ret;
            }

            public void ResetIterator()
            {
                global::OMSp_managed_linux.OMSpWrapper.ArrayValueIterator.__Internal.ResetIterator((__Instance + __PointerAdjustment));
            }

            /// <summary>
            /// Each read calls into native code, so nothing is cached between reads.
            /// </summary>
            public uint ElementKey
            {
                get
                {
                    var __ret = global::OMSp_managed_linux.OMSpWrapper.ArrayValueIterator.__Internal.GetElementKey((__Instance + __PointerAdjustment));
                    return __ret;
                }
            }
        }
    }
}
