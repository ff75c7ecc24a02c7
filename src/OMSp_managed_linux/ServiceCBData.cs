/*
 * Wraps a 56-byte native block in a managed object that tracks ownership and registers owned
 * blocks in NativeToManagedMap. The default constructor allocates the block and runs the native
 * constructor, while the copy constructor copies raw bytes instead. Result and ResponseExtension
 * read through native getters, and ResponseExtension maps the returned address back to an Object
 * wrapper. Dispose unregisters the block, runs the native destructor when disposing is true, and
 * frees memory only when it is owned.
 */
#pragma warning disable CS0108

namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        using global::System;
        using global::System.Runtime.InteropServices;
        using global::System.Collections.Concurrent;
        using global::System.Security;
        
        internal unsafe class ServiceCBData : IDisposable
        {
            protected int __PointerAdjustment;
            /// <summary>
            /// Static, concurrent and keyed by native address; Dispose removes the entries.
            /// </summary>
            internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ServiceCBData> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ServiceCBData>();
            protected internal void*[] __OriginalVTables;
            
            /// <summary>
            /// Set by every allocating constructor; Dispose frees the block only when it is true.
            /// </summary>
            protected bool __ownsNativeInstance;
            
            public IntPtr __Instance { get; protected set; }
            
            internal static ServiceCBData __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new ServiceCBData(native.ToPointer(), skipVTables);
            }
            
            internal static ServiceCBData __CreateInstance(ServiceCBData.__Internal native, bool skipVTables = false)
            {
                return new ServiceCBData(native, skipVTables);
            }
            
            /// <summary>
            /// Copies the value bytewise into new unmanaged memory that the caller then owns; no
            /// native copy constructor runs.
            /// </summary>
            private static void* __CopyValue(ServiceCBData.__Internal native)
            {
                var ret = Marshal.AllocHGlobal(sizeof(ServiceCBData.__Internal));
                *(OMSp_managed_linux.OMSpWrapper.ServiceCBData.__Internal*) ret = native;
                return ret.ToPointer();
            }
            
            private ServiceCBData(ServiceCBData.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }
            
            /// <summary>
            /// With null, __Instance stays zero and the object behaves as if already disposed.
            /// </summary>
            protected ServiceCBData(void* native, bool skipVTables = false)
            {
                if (native == null)
                    return;
                __Instance = new IntPtr(native);
            }
            
            /// <summary>
            /// The block is registered and then constructed natively in place at __Instance +
            /// __PointerAdjustment, which is 0 here.
            /// </summary>
            public ServiceCBData()
            {
                __Instance = Marshal.AllocHGlobal(sizeof(ServiceCBData.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                ServiceCBData.__Internal.ctor((__Instance + __PointerAdjustment));
            }
            
            /// <summary>
            /// Copies all 56 bytes of _0 by value, so pointer fields such as m_session_ptr and
            /// m_responseExtension hold the same addresses in both blocks.
            /// </summary>
            public ServiceCBData(OMSp_managed_linux.OMSpWrapper.ServiceCBData _0)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(ServiceCBData.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                *((OMSp_managed_linux.OMSpWrapper.ServiceCBData.__Internal*) __Instance) = *((OMSp_managed_linux.OMSpWrapper.ServiceCBData.__Internal*) _0.__Instance);
            }
            
            public void Dispose()
            {
                Dispose(disposing: true);
            }
            
            /// <summary>
            /// Dispose() calls this with true. With false, only the map entry and the memory are
            /// released and the native destructor is skipped.
            /// </summary>
            public virtual void Dispose(bool disposing)
            {
                if (__Instance == IntPtr.Zero)
                    return;
                ServiceCBData __dummy;
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                // The destructor runs whenever disposing is true, for owned and borrowed blocks
                // alike; ownership only decides the FreeHGlobal below.
                if (disposing)
                {
                    ServiceCBData.__Internal.dtor((__Instance + __PointerAdjustment), 0);
                }
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                // Zeroing __Instance makes a second Dispose return at the first check.
                __Instance = IntPtr.Zero;
            }
            
            public long Result
            {
                get
                {
                    // Fetched from native code on every read; no value is cached here.
                    var __ret = ServiceCBData.__Internal.GetResult((__Instance + __PointerAdjustment));
                    return __ret;
                }
            }
            
            public OMSp_managed_linux.OMSpWrapper.Object ResponseExtension
            {
                get
                {
                    // A zero address gives null, a registered address returns its existing
                    // wrapper, and any other address gets a new wrapper from
                    // Object.__CreateInstance.
                    var __ret = ServiceCBData.__Internal.GetResponseExtension((__Instance + __PointerAdjustment));
                    OMSp_managed_linux.OMSpWrapper.Object __result0;
                    if (__ret == IntPtr.Zero) __result0 = null;
                    else if (OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap.ContainsKey(__ret))
                        __result0 = OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap[__ret];
                    else __result0 = OMSp_managed_linux.OMSpWrapper.Object.__CreateInstance(__ret);
                    return __result0;
                }
            }
            
            /// <summary>
            /// The offsets mirror the native layout. The 4-byte int at 16 is followed by 4 bytes of
            /// padding before the 8-byte field at 24. The 4-byte value at 40 is also followed by
            /// padding, so the pointer at 48 stays 8-aligned, for 56 bytes in all.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 56)]
            public struct __Internal
            {
                [FieldOffset(0)]
                internal global::System.IntPtr m_session_ptr;
                
                [FieldOffset(8)]
                internal long m_error;
                
                [FieldOffset(16)]
                internal int m_requestID;
                
                [FieldOffset(24)]
                internal long m_timestamp;
                
                [FieldOffset(32)]
                internal long m_elapsedTime;
                
                [FieldOffset(40)]
                internal uint m_progressInfo;
                
                [FieldOffset(48)]
                internal global::System.IntPtr m_responseExtension;
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0ServiceCBData@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0ServiceCBData@OMSpWrapper@@QEAA@AEBV01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??1ServiceCBData@OMSpWrapper@@QEAA@XZ")]
                internal static extern void dtor(global::System.IntPtr __instance, int delete);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetResult@ServiceCBData@OMSpWrapper@@QEAA_JXZ")]
                internal static extern long GetResult(global::System.IntPtr __instance);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetResponseExtension@ServiceCBData@OMSpWrapper@@QEAAPEAVObject@2@XZ")]
                internal static extern global::System.IntPtr GetResponseExtension(global::System.IntPtr __instance);
            }
        }
    }
}
