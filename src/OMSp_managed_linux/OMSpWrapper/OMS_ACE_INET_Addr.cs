/*
 * Extends the address wrapper with host name and port access on a native INET address object,
 * using the same 16-byte layout as its base. Its constructors pass null to the base constructor,
 * which then returns at once, so they bind, allocate and register the native block themselves in
 * the inherited NativeToManagedMap. The getters and setters call into wrapper_native on every
 * access and marshal strings as ANSI. A private SetupVTables, with its own static thunk and
 * tables, points the object's one vtable slot at this class's destructor hook; that hook casts the
 * map entry to OMS_ACE_INET_Addr and disposes it.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    using global::System.Runtime.CompilerServices;

    
    internal unsafe class OMS_ACE_INET_Addr : global::OMSp_managed_linux.OMSpWrapper.OMS_ACE_Addr, IDisposable
    {
        /// <summary>
        /// Same size and offsets as the base layout, so sizeof gives 16 bytes here too; this struct
        /// adds the INET entry points.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public new struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_OMS_ACE_Addr;

            [FieldOffset(8)]
            internal global::System.IntPtr m_addr_ptr;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0OMS_ACE_INET_Addr@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0OMS_ACE_INET_Addr@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetHost@OMS_ACE_INET_Addr@OMSpWrapper@@QEAA_JPEBDG@Z")]
            internal static extern long SetHost(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.LPStr)] string hostName, ushort port);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetHostName@OMS_ACE_INET_Addr@OMSpWrapper@@QEAAPEBDXZ")]
            internal static extern global::System.IntPtr GetHostName(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetHostName@OMS_ACE_INET_Addr@OMSpWrapper@@QEAAXPEBD@Z")]
            internal static extern void SetHostName(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.LPStr)] string name);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetPort@OMS_ACE_INET_Addr@OMSpWrapper@@QEAAGXZ")]
            internal static extern ushort GetPort(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetPort@OMS_ACE_INET_Addr@OMSpWrapper@@QEAAXG@Z")]
            internal static extern void SetPort(global::System.IntPtr __instance, ushort port);
        }

        /// <summary>
        /// Attaches to an existing native pointer without copying it; new hides the base factory so
        /// callers get an INET wrapper.
        /// </summary>
        internal static new OMS_ACE_INET_Addr __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new OMS_ACE_INET_Addr(native.ToPointer(), skipVTables);
        }

        internal static OMS_ACE_INET_Addr __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new OMS_ACE_INET_Addr(native, skipVTables);
        }

        /// <summary>
        /// Copy-constructs into a newly allocated 16-byte block from the stack copy of native; the
        /// returned block belongs to the wrapper built from it.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(OMS_ACE_INET_Addr.__Internal));
            OMS_ACE_INET_Addr.__Internal.cctor(ret, (IntPtr)(&native));
            return ret.ToPointer();
        }

        private OMS_ACE_INET_Addr(OMS_ACE_INET_Addr.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// With a null argument the base constructor returns before touching __Instance or the
        /// vtable, so binding is left to this constructor.
        /// </summary>
        protected OMS_ACE_INET_Addr(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // With skipVTables the constructor only records the native vtable; otherwise it
            // installs this class's destructor-only table.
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
        /// this((void*) null) returns early; then the block is allocated, registered under its
        /// address and built by the native INET constructor. An exact OMS_ACE_INET_Addr gets the
        /// destructor-only table and a subclass the full one.
        /// </summary>
        public OMS_ACE_INET_Addr() : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(OMS_ACE_INET_Addr.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor((__Instance + __PointerAdjustment));
            SetupVTables(GetType() == typeof(OMS_ACE_INET_Addr));
        }

        public OMS_ACE_INET_Addr(global::OMSp_managed_linux.OMSpWrapper.OMS_ACE_INET_Addr _0) : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(OMS_ACE_INET_Addr.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Null is refused because the native copy constructor takes a reference.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = _0.__Instance;
            __Internal.cctor((__Instance + __PointerAdjustment), __arg0);
            SetupVTables(GetType() == typeof(OMS_ACE_INET_Addr));
        }

        /// <summary>
        /// Sets host and port in one native call. hostName is sent as a null-terminated ANSI string
        /// and port as an unsigned 16-bit value, so from 0 to 65535. The native long result is
        /// returned unchanged.
        /// </summary>
        public long SetHost(string hostName, ushort port)
        {
            var __ret = __Internal.SetHost((__Instance + __PointerAdjustment), hostName, port);
            return __ret;
        }

        public string HostName
        {
            get
            {
                var __ret = __Internal.GetHostName((__Instance + __PointerAdjustment));
                // PtrToStringAnsi copies the native characters into a new managed string and
                // returns null when the native pointer is zero; the native buffer itself is not
                // released here.
                var __retMarshal = Marshal.PtrToStringAnsi(__ret);
                return __retMarshal;
            }

            set
            {
                // The value is marshalled as ANSI for the call, and a null string goes through as
                // a null pointer.
                var __arg0 = value;
                __Internal.SetHostName((__Instance + __PointerAdjustment), __arg0);
            }
        }

        /// <summary>
        /// Every read and write is a native call, so nothing is cached in the wrapper.
        /// </summary>
        public ushort Port
        {
            get
            {
                var __ret = __Internal.GetPort((__Instance + __PointerAdjustment));
                return __ret;
            }

            set
            {
                var __arg0 = value;
                __Internal.SetPort((__Instance + __PointerAdjustment), __arg0);
            }
        }

        /// <summary>
        /// The map is the base's shared one, so the entry is cast to OMS_ACE_INET_Addr, and that
        /// cast throws InvalidCastException if a plain OMS_ACE_Addr is registered at this address.
        /// A missing entry also throws. Owned targets pass through SetupVTables(false), which does
        /// nothing once the vtable has been saved, before Dispose(true) runs.
        /// </summary>
        private static void _dtorDelegateHook(global::System.IntPtr __instance, int delete)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");
            var __target = (global::OMSp_managed_linux.OMSpWrapper.OMS_ACE_INET_Addr) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables(false);
            __target.Dispose(true);
        }

        /// <summary>
        /// These are separate from the base's fields because both sets are private static, so each
        /// class keeps its own thunk and tables.
        /// </summary>
        private static global::OMSp_managed_linux.Delegates.Action_IntPtr_int _dtorDelegateInstance;
        private static void*[] __ManagedVTables;
        private static void*[] __ManagedVTablesDtorOnly;

        private static void*[] _Thunks;

        /// <summary>
        /// Uses the same scheme as the base: it runs once per instance, uses a static one-slot
        /// thunk array and two shared tables chosen by destructorOnly, and overwrites the object's
        /// vtable pointer at offset 0 with the chosen table.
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
                    // 1 * 8 bytes is a single slot, and it holds this class's destructor thunk.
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
