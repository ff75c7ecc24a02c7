/*
 * Wraps an 8-byte native SubscriptionReferenceIterator and forwards Cleanup, Next, Current and
 * AdvanceNextTransmitted to wrapper_native, so all iteration state lives on the native side.
 * Current passes the native address of a SubscriptionAttributeReference wrapper, and its bool
 * result comes back as one byte. Ownership, map registration and Dispose follow the same pattern
 * as SubscriptionAttributeReference. One difference: the public copy constructor runs the native
 * copy constructor, while __CopyValue still copies the bytes directly.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        internal unsafe class SubscriptionReferenceIterator : IDisposable
        {
            /// <summary>
            /// The native iterator holds a single pointer, as Iterator does; allocations use this
            /// size.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 8)]
            public struct __Internal
            {
                /// <summary>
                /// Constructs the iterator in place at the given address; the managed default
                /// constructor supplies an owned 8-byte block.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0SubscriptionReferenceIterator@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

                /// <summary>
                /// Only the public copy constructor calls this; __CopyValue bypasses it with a byte
                /// copy.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0SubscriptionReferenceIterator@OMSpWrapper@@QEAA@AEBV01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

                /// <summary>
                /// Dispose calls this with 0 for delete, then releases the block with FreeHGlobal
                /// if owned.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??1SubscriptionReferenceIterator@OMSpWrapper@@QEAA@XZ")]
                internal static extern void dtor(global::System.IntPtr __instance, int delete);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Cleanup@SubscriptionReferenceIterator@OMSpWrapper@@QEAAXXZ")]
                internal static extern void Cleanup(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Next@SubscriptionReferenceIterator@OMSpWrapper@@QEAAXXZ")]
                internal static extern void Next(global::System.IntPtr __instance);

                /// <summary>
                /// sar is the native address of a SubscriptionAttributeReference; I1 matches the
                /// one-byte C++ bool result.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Current@SubscriptionReferenceIterator@OMSpWrapper@@QEAA_NPEAVSubscriptionAttributeReference@2@@Z")]
                [return: MarshalAsAttribute(UnmanagedType.I1)]
                internal static extern bool Current(global::System.IntPtr __instance, global::System.IntPtr sar);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?AdvanceNextTransmitted@SubscriptionReferenceIterator@OMSpWrapper@@QEAAX_N@Z")]
                internal static extern void AdvanceNextTransmitted(global::System.IntPtr __instance, bool reset);
            }

            /// <summary>
            /// Added to __Instance on each forwarding call; this class never assigns it, so it is 0
            /// here.
            /// </summary>
            protected int __PointerAdjustment;
            /// <summary>
            /// Holds only wrappers made by the owning constructors, keyed by native address;
            /// Dispose removes the entry before tearing the object down.
            /// </summary>
            internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, SubscriptionReferenceIterator> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, SubscriptionReferenceIterator>();
            protected internal void*[] __OriginalVTables;

            protected bool __ownsNativeInstance;

            public IntPtr __Instance { get; protected set; }
            
            /// <summary>
            /// Wraps an iterator owned elsewhere: no copy, no registration, and no freeing on
            /// Dispose.
            /// </summary>
            internal static SubscriptionReferenceIterator __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new SubscriptionReferenceIterator(native.ToPointer(), skipVTables);
            }

            internal static SubscriptionReferenceIterator __CreateInstance(__Internal native, bool skipVTables = false)
            {
                return new SubscriptionReferenceIterator(native, skipVTables);
            }

            /// <summary>
            /// Assignment copies the 8 bytes, so the new block holds the source's pointer value
            /// without the native copy constructor running.
            /// </summary>
            private static void* __CopyValue(__Internal native)
            {
                var ret = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.SubscriptionReferenceIterator.__Internal));
                *(global::OMSp_managed_linux.OMSpWrapper.SubscriptionReferenceIterator.__Internal*) ret = native;
                return ret.ToPointer();
            }

            private SubscriptionReferenceIterator(__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            protected SubscriptionReferenceIterator(void* native, bool skipVTables = false)
            {
                if (native == null)
                    return;
                __Instance = new IntPtr(native);
            }

            /// <summary>
            /// Allocates and registers before the native constructor runs, and marks the block
            /// owned so Dispose frees it.
            /// </summary>
            public SubscriptionReferenceIterator()
            {
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.SubscriptionReferenceIterator.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                global::OMSp_managed_linux.OMSpWrapper.SubscriptionReferenceIterator.__Internal.ctor(__Instance + __PointerAdjustment);
            }

            /// <summary>
            /// Copies _0 through the native copy constructor;
            /// a null argument throws after allocation.
            /// </summary>
            public SubscriptionReferenceIterator(global::OMSp_managed_linux.OMSpWrapper.SubscriptionReferenceIterator _0)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.SubscriptionReferenceIterator.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                global::OMSp_managed_linux.OMSpWrapper.SubscriptionReferenceIterator.__Internal.cctor(__Instance + __PointerAdjustment, _0.__Instance);
            }

            public void Dispose()
            {
                Dispose(disposing: true);
            }

            /// <summary>
            /// Skips an already disposed wrapper. Otherwise it unregisters, destructs in place,
            /// frees owned memory and zeroes __Instance, so repeat calls do nothing.
            /// </summary>
            public virtual void Dispose(bool disposing)
            {
                if (__Instance == IntPtr.Zero)
                    return;
                global::OMSp_managed_linux.OMSpWrapper.SubscriptionReferenceIterator __dummy;
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                if (disposing)
                {
                    global::OMSp_managed_linux.OMSpWrapper.SubscriptionReferenceIterator.__Internal.dtor(__Instance + __PointerAdjustment, 0);
                }
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                __Instance = IntPtr.Zero;
            }

            public void Cleanup()
            {
                SubscriptionReferenceIterator.__Internal.Cleanup(__Instance + __PointerAdjustment);
            }

            public void Next()
            {
                SubscriptionReferenceIterator.__Internal.Next(__Instance + __PointerAdjustment);
            }

            /// <summary>
            /// A null sar sends a zero pointer instead of throwing; the native iterator alone
            /// decides the result.
            /// </summary>
            public bool Current(global::OMSp_managed_linux.OMSpWrapper.SubscriptionAttributeReference sar)
            {
                var __arg0 = sar is null ? global::System.IntPtr.Zero : sar.__Instance;
                var __ret = __Internal.Current(__Instance + __PointerAdjustment, __arg0);
                return __ret;
            }

            /// <summary>
            /// reset is passed through unchanged; since the managed side keeps no iteration state,
            /// the native iterator alone governs the calling order among Next, Current and this
            /// method.
            /// </summary>
            public void AdvanceNextTransmitted(bool reset)
            {
                __Internal.AdvanceNextTransmitted(__Instance + __PointerAdjustment, reset);
            }
        }
    }
}
