/*
 * Wraps a native address object kept in a 16-byte unmanaged block and exposes its native
 * SetAddress and GetAddress calls to managed code. A wrapper is either created here, in which case
 * it allocates, constructs and owns the block, or attached to an existing native pointer through
 * __CreateInstance. Every owned wrapper is recorded in the static NativeToManagedMap under its
 * native address, and the destructor hook uses that entry to route a native destructor call back
 * to the wrapper's Dispose(true). SetupVTables points the object's single vtable slot at that
 * hook, at most once per instance.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    using global::System.Runtime.CompilerServices;

    internal unsafe partial class OMS_ACE_Addr : IDisposable
    {
        /// <summary>
        /// Layout of the native object: a vtable pointer at 0 and one pointer-sized member at 8.
        /// Its sizeof, 16, sets the size of every allocation below.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_OMS_ACE_Addr;

            [FieldOffset(8)]
            internal global::System.IntPtr m_addr_ptr;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0OMS_ACE_Addr@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0OMS_ACE_Addr@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetAddress@OMS_ACE_Addr@OMSpWrapper@@QEAA_JPEBDH_N@Z")]
            internal static extern long SetAddress(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.LPStr)] string address, int type, bool isLocal);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetAddress@OMS_ACE_Addr@OMSpWrapper@@QEAAPEAXXZ")]
            internal static extern global::System.IntPtr GetAddress(global::System.IntPtr __instance);
        }

        /// <summary>
        /// Native address of the wrapped object; it stays zero until a constructor binds it.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Left at 0 here and set to 0 by OMS_ACE_INET_Addr, so every native call receives
        /// __Instance unchanged.
        /// </summary>
        protected int __PointerAdjustment;
        /// <summary>
        /// Shared by this class and OMS_ACE_INET_Addr and keyed by native address. An entry must
        /// exist before native code calls the destructor thunk, otherwise the hook throws.
        /// ConcurrentDictionary allows registration from several threads without extra locking.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, OMS_ACE_Addr> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, OMS_ACE_Addr>();
        /// <summary>
        /// Non-null once the native vtable pointer has been saved, and SetupVTables treats that as
        /// already set up.
        /// </summary>
        protected internal void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        internal static OMS_ACE_Addr __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new OMS_ACE_Addr(native.ToPointer(), skipVTables);
        }

        internal static OMS_ACE_Addr __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new OMS_ACE_Addr(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(OMS_ACE_Addr.__Internal));
            OMS_ACE_Addr.__Internal.cctor(ret, (IntPtr)(&native));
            return ret.ToPointer();
        }

        private OMS_ACE_Addr(OMS_ACE_Addr.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// With skipVTables the constructor only saves the native vtable; otherwise it installs the
        /// destructor-only managed table, so that a native destructor call reaches the managed
        /// hook. This path neither claims ownership nor registers the wrapper.
        /// </summary>
        protected OMS_ACE_Addr(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            if (skipVTables)
            {
                __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            }
            else
            {
                SetupVTables(true);
            }
        }

        /// <summary>
        /// Allocates, registers and constructs in place. The type check installs the
        /// destructor-only table for an exact OMS_ACE_Addr and the full table for subclasses; in
        /// this class both tables hold only the destructor thunk.
        /// </summary>
        public OMS_ACE_Addr()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(OMS_ACE_Addr.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor((__Instance + __PointerAdjustment));
            SetupVTables(GetType() == typeof(OMS_ACE_Addr));
        }

        public OMS_ACE_Addr(global::OMSp_managed_linux.OMSpWrapper.OMS_ACE_Addr _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(OMS_ACE_Addr.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Null is refused because the native copy constructor takes a reference.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = _0.__Instance;
            __Internal.cctor((__Instance + __PointerAdjustment), __arg0);
            SetupVTables(GetType() == typeof(OMS_ACE_Addr));
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// address crosses as a null-terminated ANSI string, type and isLocal pass straight
        /// through, and the native long result is returned unchanged.
        /// </summary>
        public long SetAddress(string address, int type, bool isLocal)
        {
            var __ret = __Internal.SetAddress((__Instance + __PointerAdjustment), address, type, isLocal);
            return __ret;
        }

        /// <summary>
        /// Each read returns the raw pointer from native GetAddress; no managed copy or wrapper is
        /// made.
        /// </summary>
        public global::System.IntPtr Address
        {
            get
            {
                var __ret = __Internal.GetAddress((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        /// <summary>
        /// Native code calls this hook through the vtable slot in place of the destructor. The
        /// native this pointer must be registered in NativeToManagedMap or an exception is thrown.
        /// Owned wrappers pass through SetupVTables(false), which does nothing once the vtable has
        /// been saved, and then Dispose(true) runs.
        /// </summary>
        private static void _dtorDelegateHook(global::System.IntPtr __instance, int delete)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");
            var __target = NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables(false);
            __target.Dispose(true);
        }

        /// <summary>
        /// Static, so the delegate stays reachable for as long as native code may call its function
        /// pointer.
        /// </summary>
        private static global::OMSp_managed_linux.Delegates.Action_IntPtr_int _dtorDelegateInstance;
        private static void*[] __ManagedVTables;
        private static void*[] __ManagedVTablesDtorOnly;

        private static void*[] _Thunks;

        /// <summary>
        /// Runs once per instance, keyed on __OriginalVTables. The one-slot thunk array and both
        /// tables are static and shared, and destructorOnly picks which table replaces the vtable
        /// pointer at offset 0.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };

            if (_Thunks == null)
            {
                _Thunks = new void*[1];
                _dtorDelegateInstance += _dtorDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_dtorDelegateInstance).ToPointer();
            }

            if (destructorOnly)
            {
                if (__ManagedVTablesDtorOnly == null)
                {
                    __ManagedVTablesDtorOnly = new void*[1];
                    // 1 * 8 bytes is a single slot, and it holds the destructor thunk.
                    var vfptr0 = Marshal.AllocHGlobal(1 * 8);
                    __ManagedVTablesDtorOnly[0] = vfptr0.ToPointer();
                    *(void**)(vfptr0 + 0) = _Thunks[0];
                }

                *(void**)(__Instance + 0) = __ManagedVTablesDtorOnly[0];
                return;
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                var vfptr0 = Marshal.AllocHGlobal(1 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = _Thunks[0];
            }

            *(void**)(__Instance + 0) = __ManagedVTables[0];
        }
    }
}
