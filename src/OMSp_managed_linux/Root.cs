/*
 * Binds a 32-byte native object to a managed wrapper derived from Object, and each public method
 * forwards the object's address to a native entry point. The public constructors allocate the
 * object, register it in NativeToManagedMap and construct it natively. When the runtime type is a
 * subclass, SetupVTables then replaces the object's leading table pointer with a two-slot managed
 * table whose thunks call _SetObjectDelegateHook and _SetObject1DelegateHook. Those hooks find the
 * wrapper by native address and run its SetObject or SetObject1, so native virtual calls reach
 * managed overrides. Objects wrapped from an existing pointer or value keep their native table.
 */
#pragma warning disable CS0108

namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        using global::System;
        using global::System.Runtime.InteropServices;
        using global::System.Security;
        
        internal unsafe partial class Root : OMSpWrapper.Object
        {
            /// <summary>
            /// Held in a static field so the delegate behind _Thunks[0] stays reachable; if it were
            /// collected, the native table would point at a dead thunk.
            /// </summary>
            private static global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;
            
            /// <summary>
            /// Keeps the delegate behind _Thunks[1] alive for the same reason.
            /// </summary>
            private static global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;
            
            /// <summary>
            /// One table shared by every subclass instance. The first SetupVTables call that gets
            /// past its early returns builds it, and later instances reuse it.
            /// </summary>
            private static void*[] __ManagedVTables;
            
            /// <summary>
            /// Native-callable entry points for the two hooks, stored in table slot order.
            /// </summary>
            private static void*[] _Thunks;
            
            internal new static Root __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new Root(native.ToPointer(), skipVTables);
            }
            
            internal static new Root __CreateInstance(Root.__Internal native, bool skipVTables = false)
            {
                return new Root(native, skipVTables);
            }
            
            /// <summary>
            /// The native copy constructor builds the new 32-byte block from &amp;native, a copy
            /// that exists only during this call, instead of a bytewise copy.
            /// </summary>
            private static void* __CopyValue(Root.__Internal native)
            {
                var ret = Marshal.AllocHGlobal(sizeof(Root.__Internal));
                Root.__Internal.cctor(ret, (global::System.IntPtr)(&native));
                return ret.ToPointer();
            }
            
            /// <summary>
            /// The chained constructor has already stored the address and recorded the original
            /// table, so this wrapper gets no managed table; it only takes ownership and registers.
            /// </summary>
            private Root(Root.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }
            
            /// <summary>
            /// Passing null to the base attaches nothing there. With a null pointer this returns
            /// early, which lets the public constructors start empty and allocate afterwards. With
            /// a real pointer, saving the table pointer here makes any later SetupVTables return
            /// immediately.
            /// </summary>
            protected Root(void* native, bool skipVTables = false)
                : base((void*) null, false)
            {
                __PointerAdjustment = 0;
                if (native == null)
                    return;
                __Instance = new global::System.IntPtr(native);
                __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
            }

            /// <summary>
            /// The order matters. The native constructor sets the object's first pointer, and
            /// SetupVTables then saves that pointer and, for a subclass, overwrites it. For an
            /// exact Root the argument is true, so SetupVTables saves the table and stops.
            /// </summary>
            public Root() : this((void*) null)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(Root.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                Root.__Internal.ctor(__Instance + __PointerAdjustment);
                // The full type name is compared, so any subclass at any depth gets the managed
                // table.
                SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.Root");
            }
            
            /// <summary>
            /// Copies another Root through the native copy constructor, then registers the copy and
            /// sets up its table as the default constructor does.
            /// </summary>
            public Root(OMSp_managed_linux.OMSpWrapper.Root _0) : this((void*) null)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(Root.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                // The native parameter is a reference, so null is rejected with
                // ArgumentNullException instead of being passed as zero.
                if (ReferenceEquals(_0, null))
                    throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
                var __arg0 = _0.__Instance;
                Root.__Internal.cctor(__Instance + __PointerAdjustment, __arg0);
                SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.Root");
            }
            
            public long StartClient()
            {
                // Every call passes __Instance plus __PointerAdjustment, which the constructors
                // set to 0, so native code receives the start of the block.
                var __ret = Root.__Internal.StartClient(__Instance + __PointerAdjustment);
                return __ret;
            }
            
            public long SetRIDRange(uint startRid, uint endRid)
            {
                var __ret = Root.__Internal.SetRIDRange(__Instance + __PointerAdjustment, startRid, endRid);
                return __ret;
            }
            
            public void StopClient()
            {
                Root.__Internal.StopClient(__Instance + __PointerAdjustment);
            }
            
            /// <summary>
            /// text is passed as a pointer to its elements and textlen is sent as given, separately
            /// from text.Length. hash and len go through unchanged, so they must point to writable
            /// memory that stays valid for the call.
            /// </summary>
            public long GetSHA1Hash(byte[] text, uint textlen, byte** hash, byte* len)
            {
                var __ret = Root.__Internal.GetSHA1Hash(__Instance + __PointerAdjustment, text, textlen, hash, len);
                return __ret;
            }
            
            /// <summary>
            /// value is handed to native code unchanged; this wrapper neither checks nor tracks it.
            /// </summary>
            public void ReleaseGetSHA1Hash(byte* value)
            {
                Root.__Internal.ReleaseGetSHA1Hash(__Instance + __PointerAdjustment, value);
            }
            
            public OMSp_managed_linux.OMSpWrapper.ClientSessions GetClientSessionsContainer(OMSp_managed_linux.OMSpWrapper.ClientSessions managed_clientsession)
            {
                // A null argument becomes a zero pointer. The returned address is resolved three
                // ways: zero gives null, an address already in Object.NativeToManagedMap gives
                // that wrapper cast to ClientSessions, and any other address gets a new wrapper
                // from ClientSessions.__CreateInstance.
                var __arg0 = ReferenceEquals(managed_clientsession, null) ? global::System.IntPtr.Zero : managed_clientsession.__Instance;
                var __ret = Root.__Internal.GetClientSessionsContainer(__Instance + __PointerAdjustment, __arg0);
                OMSp_managed_linux.OMSpWrapper.ClientSessions __result0;
                if (__ret == IntPtr.Zero) __result0 = null;
                else if (OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap.ContainsKey(__ret))
                    __result0 = (OMSp_managed_linux.OMSpWrapper.ClientSessions) OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap[__ret];
                else __result0 = OMSp_managed_linux.OMSpWrapper.ClientSessions.__CreateInstance(__ret);
                return __result0;
            }
            
            public uint FreeRid
            {
                get
                {
                    // Read from native code on each access; nothing is cached on the managed side.
                    var __ret = Root.__Internal.GetFreeRid(__Instance + __PointerAdjustment);
                    return __ret;
                }
            }
            
            public static uint CacheCount
            {
                get
                {
                    // A static entry point that takes no instance pointer, so no Root object is
                    // needed to read it.
                    var __ret = Root.__Internal.GetCacheCount();
                    return __ret;
                }
            }
            
            /// <summary>
            /// Native code reaches this through slot 0 of the managed table. An address with no
            /// registered wrapper throws, because there is then no object whose SetObject could
            /// run.
            /// </summary>
            private static long _SetObjectDelegateHook(IntPtr __instance, IntPtr obj_ptr)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");
                
                var __target = (OMSp_managed_linux.OMSpWrapper.Root) OMSp_managed_linux.OMSpWrapper.Root.NativeToManagedMap[__instance];
                // Owners built by the constructors here already have __OriginalVTables set, so
                // this call returns at its first check.
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                OMSp_managed_linux.OMSpWrapper.Object __result0;
                // obj_ptr becomes null, the existing Object wrapper for that address, or a new
                // wrapper from Object.__CreateInstance.
                if (obj_ptr == IntPtr.Zero) __result0 = null;
                else if (OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap.ContainsKey(obj_ptr))
                    __result0 = OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap[obj_ptr];
                else __result0 = OMSp_managed_linux.OMSpWrapper.Object.__CreateInstance(obj_ptr);
                var __ret = __target.SetObject(__result0);
                return __ret;
            }
            
            /// <summary>
            /// The slot 1 counterpart does the same lookup, but passes obj_ptr to SetObject1 as a
            /// raw address without mapping it.
            /// </summary>
            private static long _SetObject1DelegateHook(IntPtr __instance, IntPtr obj_ptr)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");
                
                var __target = (OMSp_managed_linux.OMSpWrapper.Root) OMSp_managed_linux.OMSpWrapper.Root.NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                var __ret = __target.SetObject1(obj_ptr);
                return __ret;
            }
            
            /// <summary>
            /// Example: the first subclass instance saves its table pointer, builds _Thunks and the
            /// managed table, then points its block at that table. A second instance reuses both
            /// statics and only saves and swaps its own pointer.
            /// </summary>
            private void SetupVTables(bool destructorOnly = false)
            {
                // A non-null __OriginalVTables marks an object that is already set up or was
                // wrapped from an existing pointer, so the swap runs at most once per wrapper.
                if (__OriginalVTables != null)
                    return;
                
                __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
                
                if (destructorOnly)
                    return;
                
                if (_Thunks == null)
                {
                    _Thunks = new void*[2];
                    _SetObjectDelegateInstance += _SetObjectDelegateHook;
                    _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_SetObjectDelegateInstance).ToPointer();
                    _SetObject1DelegateInstance += _SetObject1DelegateHook;
                    _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_SetObject1DelegateInstance).ToPointer();
                }
                
                // Every set-up instance points at this one table, so the slot order here must
                // match the native virtual order.
                if (__ManagedVTables == null)
                {
                    __ManagedVTables = new void*[1];
                    // 2 * (4 + 4) gives 16 bytes, room for two 8-byte function pointers at offsets
                    // 0 and 8, filled from _Thunks[0] and _Thunks[1].
                    var vfptr0 = Marshal.AllocHGlobal(2 * (4 + 4));
                    __ManagedVTables[0] = vfptr0.ToPointer();
                    *(void**)(vfptr0 + 0) = _Thunks[0];
                    *(void**)(vfptr0 + 8) = _Thunks[1];
                }
                
                *(void**)(__Instance + 0) = __ManagedVTables[0];
            }
            
            /// <summary>
            /// Matches the native 32-byte layout. The table pointer at offset 0 is the word
            /// SetupVTables reads and replaces, and three pointer fields follow at 8, 16 and 24.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 32)]
            public struct __Internal
            {
                [FieldOffset(0)]
                internal global::System.IntPtr vfptr_Object;
                
                [FieldOffset(8)]
                internal global::System.IntPtr m_obj_ptr;
                
                [FieldOffset(16)]
                internal global::System.IntPtr m_notification_list_ptr;
                
                [FieldOffset(24)]
                internal global::System.IntPtr m_root_ptr;
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0Root@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0Root@OMSpWrapper@@QEAA@AEBV01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??1Root@OMSpWrapper@@QEAA@XZ")]
                internal static extern void dtor(global::System.IntPtr __instance, int delete);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?StartClient@Root@OMSpWrapper@@QEAA_JXZ")]
                internal static extern long StartClient(global::System.IntPtr __instance);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetRIDRange@Root@OMSpWrapper@@QEAA_JII@Z")]
                internal static extern long SetRIDRange(global::System.IntPtr __instance, uint startRid, uint endRid);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?StopClient@Root@OMSpWrapper@@QEAAXXZ")]
                internal static extern void StopClient(global::System.IntPtr __instance);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetSHA1Hash@Root@OMSpWrapper@@QEAA_JQEAEIAEAPEAEAEAE@Z")]
                internal static extern unsafe long GetSHA1Hash(global::System.IntPtr __instance, byte[] text, uint textlen, byte** hash, byte* len);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?ReleaseGetSHA1Hash@Root@OMSpWrapper@@QEAAXPEAE@Z")]
                internal static extern unsafe void ReleaseGetSHA1Hash(global::System.IntPtr __instance, byte* value);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetClientSessionsContainer@Root@OMSpWrapper@@QEAAPEAVClientSessions@2@PEAV32@@Z")]
                internal static extern global::System.IntPtr GetClientSessionsContainer(global::System.IntPtr __instance, global::System.IntPtr managed_clientsession);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetRIDRange@Root@OMSpWrapper@@QEAAXAEAI0@Z")]
                internal static extern unsafe void GetRIDRange(global::System.IntPtr __instance, uint* startRid, uint* endRid);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetFreeRid@Root@OMSpWrapper@@QEAAIXZ")]
                internal static extern uint GetFreeRid(global::System.IntPtr __instance);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetCacheCount@Root@OMSpWrapper@@SAIXZ")]
                internal static extern uint GetCacheCount();
            }
        }
    }
}
