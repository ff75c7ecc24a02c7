/*
 * Wraps a native ClientSessions object held in unmanaged memory so managed code can create, pair
 * and destroy client sessions through exported functions of wrapper_native. The constructors
 * allocate a 24-byte block, run the native constructor or copy constructor on it, and record the
 * block in NativeToManagedMap so that callbacks can find the wrapper again. Instance methods pass
 * the block's address, plus the __Instance of each wrapper argument or IntPtr.Zero for null, and
 * return the native long result unchanged. For subclasses only, SetupVTables replaces the object's
 * vtable pointer with a managed table whose two slots call the hooks below, which dispatch to the
 * managed SetObject and SetObject1.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using global::System.Runtime.CompilerServices;
    
    
    internal unsafe partial class ClientSessions : global::OMSp_managed_linux.OMSpWrapper.Object, IDisposable
    {
        /// <summary>
        /// Mirrors the native object's 24-byte layout: a vtable pointer at offset 0 and two
        /// pointer-sized members at 8 and 16. sizeof of this struct decides how much unmanaged
        /// memory each owned instance gets, so it has to match the native class.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public new struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_Object;

            [FieldOffset(8)]
            internal global::System.IntPtr m_obj_ptr;

            [FieldOffset(16)]
            internal global::System.IntPtr m_notification_list_ptr;

            /// <summary>
            /// Runs the native default constructor in place on memory the caller has already
            /// allocated.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ClientSessions@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Copy-constructs the object at __instance from the object at _0, so both must point
            /// to valid native memory.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ClientSessions@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1ClientSessions@OMSpWrapper@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance, int delete);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CreateSession@ClientSessions@OMSpWrapper@@QEAA_JPEAVOMS_ACE_Addr@2@0EPEAVClientSession@2@_N@Z")]
            internal static extern long CreateSession(global::System.IntPtr __instance, global::System.IntPtr remote, global::System.IntPtr local, byte proxy, global::System.IntPtr session, bool blocal);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CreateVirtualSession@ClientSessions@OMSpWrapper@@QEAA_JPEAVClientSession@2@0@Z")]
            internal static extern long CreateVirtualSession(global::System.IntPtr __instance, global::System.IntPtr session, global::System.IntPtr virtualSession);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?DestroySession@ClientSessions@OMSpWrapper@@QEAA_JPEAVClientSession@2@@Z")]
            internal static extern long DestroySession(global::System.IntPtr __instance, global::System.IntPtr session);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CancelPendingOperations@ClientSessions@OMSpWrapper@@SAXXZ")]
            internal static extern void CancelPendingOperations();
        }

        /// <summary>
        /// Binds an existing native pointer without copying it; this path does not set
        /// __ownsNativeInstance or add the wrapper to NativeToManagedMap.
        /// </summary>
        internal static new ClientSessions __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ClientSessions(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Takes the struct by value, so the wrapper gets its own native copy through __CopyValue
        /// and marks itself as owner.
        /// </summary>
        internal static ClientSessions __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ClientSessions(native, skipVTables);
        }

        /// <summary>
        /// Allocates a new block and copy-constructs into it from the stack copy of native; the
        /// returned block belongs to the wrapper built from it.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ClientSessions.__Internal));
            ClientSessions.__Internal.cctor(ret, (IntPtr)(&native));
            return ret.ToPointer();
        }

        private ClientSessions(ClientSessions.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// This constructor only records the current vtable pointer in __OriginalVTables and never
        /// installs the managed table, whatever skipVTables says. Because __OriginalVTables is then
        /// non-null, later SetupVTables calls return at once, so objects wrapped here keep native
        /// dispatch.
        /// </summary>
        protected ClientSessions(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            // A null pointer leaves __Instance unset, so the public constructors can allocate and
            // fill it afterwards.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Chains to the pointer constructor with null, which returns early, then allocates 24
        /// bytes, registers the block and only after that builds the native object in place.
        /// </summary>
        public ClientSessions() : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ClientSessions.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor((__Instance + __PointerAdjustment));
            // The type check passes true only when the runtime type is exactly ClientSessions,
            // which merely saves the native vtable. A subclass passes false and gets the managed
            // table, so native virtual calls reach its overrides.
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.ClientSessions");
        }

        public ClientSessions(global::OMSp_managed_linux.OMSpWrapper.ClientSessions _0) : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ClientSessions.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Null is refused because the native copy constructor takes a reference.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = _0.__Instance;
            __Internal.cctor((__Instance + __PointerAdjustment), __arg0);
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.ClientSessions");
        }

        public long CreateSession(global::OMSp_managed_linux.OMSpWrapper.OMS_ACE_Addr remote, global::OMSp_managed_linux.OMSpWrapper.OMS_ACE_Addr local, byte proxy, global::OMSp_managed_linux.OMSpWrapper.ClientSession session, bool blocal)
        {
            // Null wrappers become IntPtr.Zero; non-null ones pass their native address, so each
            // wrapped object has to stay alive for the duration of the call.
            var __arg0 = ReferenceEquals(remote, null) ? global::System.IntPtr.Zero : remote.__Instance;
            var __arg1 = ReferenceEquals(local, null) ? global::System.IntPtr.Zero : local.__Instance;
            var __arg3 = ReferenceEquals(session, null) ? global::System.IntPtr.Zero : session.__Instance;
            // __PointerAdjustment is set to 0 in the pointer constructor that every constructor
            // here chains through, so the instance pointer is passed unchanged.
            var __ret = __Internal.CreateSession((__Instance + __PointerAdjustment), __arg0, __arg1, proxy, __arg3, blocal);
            return __ret;
        }

        /// <summary>
        /// Both session wrappers go through as raw addresses or IntPtr.Zero, and the native long
        /// result is returned unchanged.
        /// </summary>
        public long CreateVirtualSession(global::OMSp_managed_linux.OMSpWrapper.ClientSession session, global::OMSp_managed_linux.OMSpWrapper.ClientSession virtualSession)
        {
            var __arg0 = ReferenceEquals(session, null) ? global::System.IntPtr.Zero : session.__Instance;
            var __arg1 = ReferenceEquals(virtualSession, null) ? global::System.IntPtr.Zero : virtualSession.__Instance;
            var __ret = __Internal.CreateVirtualSession((__Instance + __PointerAdjustment), __arg0, __arg1);
            return __ret;
        }

        /// <summary>
        /// Only defers to the base implementation; subclasses can override it further and are then
        /// reached from native code through _SetObjectDelegateHook.
        /// </summary>
        public override long SetObject(global::OMSp_managed_linux.OMSpWrapper.Object @object)
        {
            return base.SetObject(@object);
        }

        public long DestroySession(global::OMSp_managed_linux.OMSpWrapper.ClientSession session)
        {
            var __arg0 = ReferenceEquals(session, null) ? global::System.IntPtr.Zero : session.__Instance;
            var __ret = __Internal.DestroySession((__Instance + __PointerAdjustment), __arg0);
            return __ret;
        }

        /// <summary>
        /// Static: it calls the native entry without any object pointer.
        /// </summary>
        public static void CancelPendingOperations()
        {
            __Internal.CancelPendingOperations();
        }

        /// <summary>
        /// Native code reaches this hook through slot 0 of the managed vtable. The native this
        /// pointer is looked up in NativeToManagedMap, and an unregistered pointer throws because
        /// there is no wrapper to dispatch to. For owned wrappers SetupVTables(false) runs, which
        /// returns at once when __OriginalVTables is already set.
        /// </summary>
        private static long _SetObjectDelegateHook(global::System.IntPtr __instance, global::System.IntPtr @object)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");
            var __target = (global::OMSp_managed_linux.OMSpWrapper.ClientSessions) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables(false);
            global::OMSp_managed_linux.OMSpWrapper.Object __result0;
            // Converts the native argument: zero becomes null, a registered address reuses its
            // existing Object wrapper, and any other address gets a new wrapper from
            // Object.__CreateInstance.
            if (@object == global::System.IntPtr.Zero) __result0 = null;
            else if (global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap.ContainsKey(@object))
                __result0 = global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap[@object];
            else __result0 = global::OMSp_managed_linux.OMSpWrapper.Object.__CreateInstance(@object);
            // This is a virtual call, so a subclass override of SetObject handles the request that
            // came from native code.
            var __ret = __target.SetObject(__result0);
            return __ret;
        }

        /// <summary>
        /// Counterpart for slot 1: it does the same lookup, but obj_ptr goes to SetObject1 as a raw
        /// pointer with no wrapper conversion.
        /// </summary>
        private static long _SetObject1DelegateHook(global::System.IntPtr __instance, global::System.IntPtr obj_ptr)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");
            var __target = (global::OMSp_managed_linux.OMSpWrapper.ClientSessions) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables(false);
            var __ret = __target.SetObject1(obj_ptr);
            return __ret;
        }

        /// <summary>
        /// Patches the native object's vtable pointer at most once per instance, and a non-null
        /// __OriginalVTables marks that as done. The thunk array and the 16-byte table are static,
        /// built on first use and shared by every instance.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            // With destructorOnly the method stops after saving the native vtable, so no managed
            // table is installed in that case.
            if (destructorOnly)
                return;

            if (_Thunks == null)
            {
                // The delegates live in static fields so they stay reachable while native code can
                // still call their function pointers; a collected delegate would leave the thunk
                // pointing at nothing.
                _Thunks = new void*[2];
                _SetObjectDelegateInstance += _SetObjectDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_SetObjectDelegateInstance).ToPointer();
                _SetObject1DelegateInstance += _SetObject1DelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_SetObject1DelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 1 * 16 bytes gives two 8-byte slots: offset 0 receives the SetObject thunk and
                // offset 8 the SetObject1 thunk.
                var vfptr0 = Marshal.AllocHGlobal(1 * 16);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = _Thunks[0];
                *(void**)(vfptr0 + 8) = _Thunks[1];
            }

            *(void**)(__Instance + 0) = __ManagedVTables[0];
        }
        
        /// <summary>
        /// Static, so one delegate per hook serves every instance; each hook finds its target
        /// object from the native pointer instead.
        /// </summary>
        private static global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;

        private static global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;
        private static void*[] __ManagedVTables;

        private static void*[] _Thunks;
    }
}
