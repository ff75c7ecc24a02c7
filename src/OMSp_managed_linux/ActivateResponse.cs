/*
 * Wraps a 16-byte unmanaged block of four 32-bit fields and keeps a table from each native address
 * to its wrapper. Wrappers made by the public constructors or from an __Internal value allocate
 * their own block, own it and register in NativeToManagedMap. __CreateInstance from an IntPtr only
 * points at memory held elsewhere and registers nothing. Dispose removes the address from the
 * table, frees the block only when it is owned, and zeroes __Instance.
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
        
        internal unsafe class ActivateResponse : IDisposable
        {
            protected int __PointerAdjustment;
            /// <summary>
            /// Keyed by native block address and shared by all threads because it is static and
            /// concurrent; Dispose removes the entry.
            /// </summary>
            internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ActivateResponse> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ActivateResponse>();
            protected internal void*[] __OriginalVTables;
            
            /// <summary>
            /// True only when this wrapper allocated the block itself, and it decides whether
            /// Dispose frees the block.
            /// </summary>
            protected bool __ownsNativeInstance;
            
            public IntPtr __Instance { get; protected set; }
            
            internal static ActivateResponse __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new ActivateResponse(native.ToPointer(), skipVTables);
            }
            
            internal static ActivateResponse __CreateInstance(ActivateResponse.__Internal native, bool skipVTables = false)
            {
                return new ActivateResponse(native, skipVTables);
            }
            
            /// <summary>
            /// Copies the value into a new block of sizeof(__Internal) bytes (16) by plain struct
            /// assignment, and the new owner must free that block.
            /// </summary>
            private static void* __CopyValue(ActivateResponse.__Internal native)
            {
                var ret = Marshal.AllocHGlobal(sizeof(ActivateResponse.__Internal));
                *(OMSp_managed_linux.OMSpWrapper.ActivateResponse.__Internal*) ret = native;
                return ret.ToPointer();
            }
            
            private ActivateResponse(ActivateResponse.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }
            
            /// <summary>
            /// A null pointer leaves __Instance at zero, so Dispose on such an object returns at
            /// once.
            /// </summary>
            protected ActivateResponse(void* native, bool skipVTables = false)
            {
                if (native == null)
                    return;
                __Instance = new IntPtr(native);
            }
            
            public ActivateResponse()
            {
                __Instance = Marshal.AllocHGlobal(sizeof(ActivateResponse.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }
            
            public ActivateResponse(OMSp_managed_linux.OMSpWrapper.ActivateResponse _0)
            {
                // Allocates a separate block and copies all 16 bytes from _0 into it, so later
                // writes to either block do not show in the other; _0 must be non-null and not
                // disposed, because its __Instance is dereferenced.
                __Instance = Marshal.AllocHGlobal(sizeof(ActivateResponse.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                *((OMSp_managed_linux.OMSpWrapper.ActivateResponse.__Internal*) __Instance) = *((OMSp_managed_linux.OMSpWrapper.ActivateResponse.__Internal*) _0.__Instance);
            }
            
            public void Dispose()
            {
                Dispose(disposing: true);
            }
            
            public virtual void Dispose(bool disposing)
            {
                // A zero __Instance means the wrapper was never attached or was already disposed,
                // so repeated Dispose calls do nothing.
                if (__Instance == IntPtr.Zero)
                    return;
                ActivateResponse __dummy;
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                __Instance = IntPtr.Zero;
            }
            
            /// <summary>
            /// The layout must match the native object byte for byte: four 4-byte fields at offsets
            /// 0, 4, 8 and 12 give the 16-byte Size.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 16)]
            public struct __Internal
            {
                [FieldOffset(0)]
                internal uint itemType;
                
                [FieldOffset(4)]
                internal int error;
                
                [FieldOffset(8)]
                internal uint rid;
                
                [FieldOffset(12)]
                internal uint aid;
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0ActivateResponse@OMSpWrapper@@QEAA@AEBU01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
            }
        }
    }
}
