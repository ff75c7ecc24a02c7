/*
 * Wraps an 8-byte native SubscriptionAttributeReference with no vtable handling and forwards every
 * method and getter to wrapper_native using the object's address. An instance either owns an
 * AllocHGlobal block, or only wraps a pointer handed to __CreateInstance. An owned block is either
 * initialized by the native default constructor or filled by a raw byte copy. Owned instances are
 * registered in NativeToManagedMap under their native address and removed by Dispose, which also
 * runs the native destructor in place and frees memory it owns. Properties read live from native
 * code on each access, and the ref-parameter methods pin the caller's variable only for the length
 * of one call.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        internal unsafe class SubscriptionAttributeReference : IDisposable
        {
            /// <summary>
            /// The native reference holds a single pointer, as the binding's iterators do;
            /// allocations use this size.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 8)]
            public struct __Internal
            {
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0SubscriptionAttributeReference@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0SubscriptionAttributeReference@OMSpWrapper@@QEAA@AEBV01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??1SubscriptionAttributeReference@OMSpWrapper@@QEAA@XZ")]
                internal static extern void dtor(global::System.IntPtr __instance, int delete);

                /// <summary>
                /// The native side takes the handle by reference, which crosses the boundary as a
                /// uint pointer; GetHandle supplies a pinned address.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?getHandle@SubscriptionAttributeReference@OMSpWrapper@@QEAA_JAEAI@Z")]
                internal static extern long GetHandle(global::System.IntPtr __instance, uint* handle);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?getTargetAddress@SubscriptionAttributeReference@OMSpWrapper@@QEAAPEAIAEAI@Z")]
                internal static extern uint* GetTargetAddress(global::System.IntPtr __instance, uint* arrayLength);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?getTargetValue@SubscriptionAttributeReference@OMSpWrapper@@QEAA_JPEAVValue@2@@Z")]
                internal static extern long GetTargetValue(global::System.IntPtr __instance, global::System.IntPtr value);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?getTargetValueTS@SubscriptionAttributeReference@OMSpWrapper@@QEAA_JAEAEPEAVValue@2@@Z")]
                internal static extern long GetTargetValueTS(global::System.IntPtr __instance, byte* access_result, global::System.IntPtr target_value);

                /// <summary>
                /// I1 matches the one-byte C++ bool on return; the parameterless overload below
                /// uses the same rule.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetFlagTransmitted@SubscriptionAttributeReference@OMSpWrapper@@QEAA_N_N@Z")]
                [return: MarshalAsAttribute(UnmanagedType.I1)]
                internal static extern bool GetFlagTransmitted(global::System.IntPtr __instance, bool reset);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetFlagTransmitted@SubscriptionAttributeReference@OMSpWrapper@@QEAA_NXZ")]
                [return: MarshalAsAttribute(UnmanagedType.I1)]
                internal static extern bool GetFlagTransmitted(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetFlagTransmitted@SubscriptionAttributeReference@OMSpWrapper@@QEAAX_N@Z")]
                internal static extern void SetFlagTransmitted(global::System.IntPtr __instance, bool newTransmittedFlag);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?getUserId@SubscriptionAttributeReference@OMSpWrapper@@QEAA_KXZ")]
                internal static extern ulong GetUserId(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?getObjectState@SubscriptionAttributeReference@OMSpWrapper@@QEAAEXZ")]
                internal static extern byte GetObjectState(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?getAccessResult@SubscriptionAttributeReference@OMSpWrapper@@QEAAEXZ")]
                internal static extern byte GetAccessResult(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?getTargetRID@SubscriptionAttributeReference@OMSpWrapper@@QEAAIXZ")]
                internal static extern uint GetTargetRID(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?getTargetAID@SubscriptionAttributeReference@OMSpWrapper@@QEAAIXZ")]
                internal static extern uint GetTargetAID(global::System.IntPtr __instance);
            }

            /// <summary>
            /// Added to __Instance before most native calls; this class never assigns it, so it
            /// stays 0 unless a subclass changes it.
            /// </summary>
            protected int __PointerAdjustment;
            /// <summary>
            /// Shared by all instances and safe for concurrent adds and removals; only the owning
            /// constructors add entries, keyed by native address.
            /// </summary>
            internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, SubscriptionAttributeReference> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, SubscriptionAttributeReference>();
            protected internal void*[] __OriginalVTables;

            /// <summary>
            /// True only when this wrapper allocated __Instance itself; Dispose frees the block
            /// only in that case.
            /// </summary>
            protected bool __ownsNativeInstance;

            /// <summary>
            /// Dispose sets this to zero, which makes a second Dispose return at once.
            /// </summary>
            public IntPtr __Instance { get; protected set; }
            
            /// <summary>
            /// The resulting wrapper neither owns nor registers the pointer, so it stays absent
            /// from NativeToManagedMap.
            /// </summary>
            internal static SubscriptionAttributeReference __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new SubscriptionAttributeReference(native.ToPointer(), skipVTables);
            }

            internal static SubscriptionAttributeReference __CreateInstance(__Internal native, bool skipVTables = false)
            {
                return new SubscriptionAttributeReference(native, skipVTables);
            }

            /// <summary>
            /// Copies the 8 bytes by plain assignment rather than through the native copy
            /// constructor, so the new block holds the same inner pointer value as the source.
            /// </summary>
            private static void* __CopyValue(__Internal native)
            {
                var ret = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.SubscriptionAttributeReference.__Internal));
                *(global::OMSp_managed_linux.OMSpWrapper.SubscriptionAttributeReference.__Internal*) ret = native;
                return ret.ToPointer();
            }

            private SubscriptionAttributeReference(__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            /// <summary>
            /// Used by __CreateInstance and the private copying constructor; a null pointer leaves
            /// __Instance at IntPtr.Zero.
            /// </summary>
            protected SubscriptionAttributeReference(void* native, bool skipVTables = false)
            {
                if (native == null)
                    return;
                __Instance = new IntPtr(native);
            }

            /// <summary>
            /// Allocates 8 bytes, marks them owned and registers them, then lets the native default
            /// constructor initialize them in place.
            /// </summary>
            public SubscriptionAttributeReference()
            {
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.SubscriptionAttributeReference.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                global::OMSp_managed_linux.OMSpWrapper.SubscriptionAttributeReference.__Internal.ctor(__Instance + __PointerAdjustment);
            }

            /// <summary>
            /// Copies _0's bytes directly, as __CopyValue does, instead of calling the native copy
            /// constructor; afterwards both wrappers hold the same inner pointer value.
            /// </summary>
            public SubscriptionAttributeReference(global::OMSp_managed_linux.OMSpWrapper.SubscriptionAttributeReference _0)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.SubscriptionAttributeReference.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                *((global::OMSp_managed_linux.OMSpWrapper.SubscriptionAttributeReference.__Internal*) __Instance) = *((global::OMSp_managed_linux.OMSpWrapper.SubscriptionAttributeReference.__Internal*) _0.__Instance);
            }

            /// <summary>
            /// Public disposal always takes the disposing path, so the native destructor runs.
            /// </summary>
            public void Dispose()
            {
                Dispose(disposing: true);
            }

            /// <summary>
            /// Returns at once when already disposed. Otherwise it unregisters the wrapper and,
            /// when disposing, runs the native destructor with 0 for delete. It frees the
            /// AllocHGlobal block only if this wrapper allocated it, then zeroes __Instance. The
            /// destructor must come before FreeHGlobal, or it would run on released memory.
            /// </summary>
            public virtual void Dispose(bool disposing)
            {
                if (__Instance == IntPtr.Zero)
                    return;
                global::OMSp_managed_linux.OMSpWrapper.SubscriptionAttributeReference __dummy;
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                if (disposing)
                {
                    global::OMSp_managed_linux.OMSpWrapper.SubscriptionAttributeReference.__Internal.dtor(__Instance + __PointerAdjustment, 0);
                }
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                __Instance = IntPtr.Zero;
            }

            /// <summary>
            /// fixed pins the caller's variable, so native code can write through a stable address
            /// while the call lasts; the 64-bit result is returned as is.
            /// </summary>
            public long GetHandle(ref uint handle)
            {
                fixed (uint* __handle = &handle)
                {
                    return __Internal.GetHandle(__Instance, __handle);
                }
            }

            /// <summary>
            /// Pins arrayLength only for the call and returns the native pointer unchanged; this
            /// wrapper neither copies nor frees the memory it points to.
            /// </summary>
            public uint* GetTargetAddress(ref uint arrayLength)
            {
                fixed (uint* __arrayLength = &arrayLength)
                {
                    return __Internal.GetTargetAddress(__Instance, __arrayLength);
                }
            }

            /// <summary>
            /// A null value is sent as a zero pointer; otherwise the native side receives the Value
            /// wrapper's own object address.
            /// </summary>
            public global::System.Int64 GetTargetValue(global::OMSp_managed_linux.OMSpWrapper.Value value)
            {
                var __arg0 = value is null ? global::System.IntPtr.Zero : value.__Instance;
                var __ret = __Internal.GetTargetValue(__Instance + __PointerAdjustment, __arg0);
                return __ret;
            }

            /// <summary>
            /// access_result is a raw pointer that the caller must keep valid and fixed during the
            /// call; unlike GetHandle, this method does no pinning of its own.
            /// </summary>
            public global::System.Int64 GetTargetValueTS(byte* access_result, global::OMSp_managed_linux.OMSpWrapper.Value target_value)
            {
                var __arg1 = target_value is null ? global::System.IntPtr.Zero : target_value.__Instance;
                var __ret = __Internal.GetTargetValueTS(__Instance + __PointerAdjustment, access_result, __arg1);
                return __ret;
            }

            /// <summary>
            /// Binds to the overload taking reset, while the FlagTransmitted getter binds to the
            /// parameterless one; only their mangled entry points tell them apart.
            /// </summary>
            public bool GetFlagTransmitted(bool reset)
            {
                var __ret = __Internal.GetFlagTransmitted(__Instance + __PointerAdjustment, reset);
                return __ret;
            }

            /// <summary>
            /// Both accessors cross into native code; no managed copy of the flag exists.
            /// </summary>
            public bool FlagTransmitted
            {
                get
                {
                    var __ret = __Internal.GetFlagTransmitted(__Instance + __PointerAdjustment);
                    return __ret;
                }

                set
                {
                    __Internal.SetFlagTransmitted(__Instance + __PointerAdjustment, value);
                }
            }

            public ulong UserId
            {
                get
                {
                    var __ret = __Internal.GetUserId(__Instance + __PointerAdjustment);
                    return __ret;
                }
            }

            /// <summary>
            /// Returned as the raw native byte, as AccessResult is; the wrapper attaches no enum or
            /// range to these values.
            /// </summary>
            public byte ObjectState
            {
                get
                {
                    var __ret = __Internal.GetObjectState(__Instance + __PointerAdjustment);
                    return __ret;
                }
            }

            public byte AccessResult
            {
                get
                {
                    var __ret = __Internal.GetAccessResult(__Instance + __PointerAdjustment);
                    return __ret;
                }
            }

            public uint TargetRID
            {
                get
                {
                    var __ret = __Internal.GetTargetRID(__Instance + __PointerAdjustment);
                    return __ret;
                }
            }

            public uint TargetAID
            {
                get
                {
                    var __ret = __Internal.GetTargetAID(__Instance + __PointerAdjustment);
                    return __ret;
                }
            }
        }
    }
}
