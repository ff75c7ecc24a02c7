/*
 * Wraps a native object of 32 bytes whose first word is a virtual table pointer, forwarding each
 * method and property to an imported function that takes the native address. Constructors allocate
 * the native block with AllocHGlobal, register it in NativeToManagedMap, run a native constructor
 * and then call SetupVTables. For subclasses, SetupVTables points the native object at a shared
 * managed table of two thunks. Native virtual calls through that table land in
 * _SetObjectDelegateHook or _SetObject1DelegateHook, which find the managed wrapper through the
 * map and call its virtual methods. For an instance whose exact type is ProxyRoot, only the
 * original table pointer is recorded.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    internal unsafe class ProxyRoot : global::OMSp_managed_linux.OMSpWrapper.Object, IDisposable
    {
        /// <summary>
        /// Size and offsets must match the native object: the table pointer at 0 and three
        /// pointer-sized fields after it, 8 bytes each on a 64-bit process.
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

            /// <summary>
            /// Each import takes the native object address as its first argument; the long results
            /// of the setters and CreateDTL are handed back to callers unchanged.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                 EntryPoint="??0ProxyRoot@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                 EntryPoint="??0ProxyRoot@OMSpWrapper@@QEAA@I@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, uint modelID);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                 EntryPoint="??0ProxyRoot@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                 EntryPoint="??1ProxyRoot@OMSpWrapper@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance, int delete);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                 EntryPoint="?setSourceEndianess@ProxyRoot@OMSpWrapper@@QEAA_J_N@Z")]
            internal static extern long SetSourceEndianess(global::System.IntPtr __instance, bool source_endianess);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                 EntryPoint="?setDestinationEndianess@ProxyRoot@OMSpWrapper@@QEAA_J_N@Z")]
            internal static extern long SetDestinationEndianess(global::System.IntPtr __instance, bool destination_endianess);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                 EntryPoint="?SetRIDRange@ProxyRoot@OMSpWrapper@@QEAA_JII@Z")]
            internal static extern long SetRIDRange(global::System.IntPtr __instance, uint startRid, uint endRid);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                 EntryPoint="?GetRIDRange@ProxyRoot@OMSpWrapper@@QEAAXAEAI0@Z")]
            internal static extern void GetRIDRange(global::System.IntPtr __instance, uint* startRid, uint* endRid);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                 EntryPoint="?FreeObject@ProxyRoot@OMSpWrapper@@QEAA_JPEAVObject@2@@Z")]
            internal static extern long FreeObject(global::System.IntPtr __instance, global::System.IntPtr @object);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                 EntryPoint="?CreateDTL@ProxyRoot@OMSpWrapper@@QEAA_JXZ")]
            internal static extern long CreateDTL(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                 EntryPoint="?GetModelNamespaceID@ProxyRoot@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetModelNamespaceID(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                 EntryPoint="?SetModelNamespaceID@ProxyRoot@OMSpWrapper@@QEAAXI@Z")]
            internal static extern void SetModelNamespaceID(global::System.IntPtr __instance, uint namespaceID);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                 EntryPoint="?GetFreeRID@ProxyRoot@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetFreeRID(global::System.IntPtr __instance);

            /// <summary>
            /// I1 marshals the native one-byte bool; without it the default four-byte BOOL return
            /// marshaling would be used.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                 EntryPoint="?GetDestinationEndianess@ProxyRoot@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetDestinationEndianess(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                 EntryPoint="?GetSourceEndianess@ProxyRoot@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetSourceEndianess(global::System.IntPtr __instance);
        }

        /// <summary>
        /// The two delegates live in static fields so they stay reachable for as long as native
        /// code may call the function pointers made from them in SetupVTables.
        /// </summary>
        private static global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;

        private static global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;

        /// <summary>
        /// __ManagedVTables holds one shared replacement table and _Thunks holds its two entries;
        /// both are built on first need and then reused by every instance.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;

        internal new static global::OMSp_managed_linux.OMSpWrapper.ProxyRoot __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.ProxyRoot(native.ToPointer(), skipVTables);
        }

        internal new static global::OMSp_managed_linux.OMSpWrapper.ProxyRoot __CreateInstance(global::OMSp_managed_linux.OMSpWrapper.ProxyRoot.__Internal native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.ProxyRoot(native, skipVTables);
        }

        /// <summary>
        /// Allocates a fresh 32-byte block and has the native cctor fill it from the address of the
        /// by-value parameter, so the new block does not depend on the caller's __Internal value.
        /// </summary>
        private static void* __CopyValue(global::OMSp_managed_linux.OMSpWrapper.ProxyRoot.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.ProxyRoot.__Internal));
            global::OMSp_managed_linux.OMSpWrapper.ProxyRoot.__Internal.cctor(ret, new global::System.IntPtr(&native));
            return ret.ToPointer();
        }

        /// <summary>
        /// SetupVTables is not called on this path, so the copy keeps the table pointer the native
        /// cctor gave it, which the protected constructor has already recorded.
        /// </summary>
        private ProxyRoot(global::OMSp_managed_linux.OMSpWrapper.ProxyRoot.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance unset for the public constructors to fill. A non-null
        /// pointer is wrapped without taking ownership, and recording its table pointer here makes
        /// any later SetupVTables call return at once.
        /// </summary>
        protected ProxyRoot(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // With the adjustment at 0, every __Instance + __PointerAdjustment passed to the
            // imports is simply __Instance.
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public ProxyRoot()
            : this((void*) null)
        {
            // The map entry is added before the native constructor runs so the hooks can find this
            // wrapper; a hook throws when the native address is missing from the map.
            __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.ProxyRoot.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            global::OMSp_managed_linux.OMSpWrapper.ProxyRoot.__Internal.ctor((__Instance + __PointerAdjustment));
            // SetupVTables must follow the native constructor because it reads the table pointer
            // that constructor wrote at offset 0. The flag is true only when the runtime type is
            // exactly ProxyRoot, so only subclasses get the managed table.
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.ProxyRoot");
        }

        public ProxyRoot(uint modelID)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.ProxyRoot.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Same order as the parameterless constructor, with modelID passed through to the
            // native constructor.
            global::OMSp_managed_linux.OMSpWrapper.ProxyRoot.__Internal.ctor((__Instance + __PointerAdjustment), modelID);
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.ProxyRoot");
        }

        public ProxyRoot(global::OMSp_managed_linux.OMSpWrapper.ProxyRoot _0)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.ProxyRoot.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The native side takes a reference, so a null source throws ArgumentNullException
            // instead of passing a zero address.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = _0.__Instance;
            // The native cctor receives the source's native address directly, not a managed copy
            // of it.
            global::OMSp_managed_linux.OMSpWrapper.ProxyRoot.__Internal.cctor((__Instance + __PointerAdjustment), __arg0);
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.ProxyRoot");
        }

        public long SetSourceEndianess(bool source_endianess)
        {
            var __ret = __Internal.SetSourceEndianess((__Instance + __PointerAdjustment), source_endianess);
            return __ret;
        }

        public long SetDestinationEndianess(bool destination_endianess)
        {
            var __ret = __Internal.SetDestinationEndianess((__Instance + __PointerAdjustment), destination_endianess);
            return __ret;
        }

        /// <summary>
        /// Defers to the Object implementation; _SetObject1DelegateHook reaches this override when
        /// native code dispatches through the managed table.
        /// </summary>
        public override long SetObject1(global::System.IntPtr @object)
        {
            {
                var __ret = base.SetObject1(@object);
                return __ret;
            }
        }

        public long SetRIDRange(uint startRid, uint endRid)
        {
            var __ret = __Internal.SetRIDRange((__Instance + __PointerAdjustment), startRid, endRid);
            return __ret;
        }

        /// <summary>
        /// A null object is passed as a zero address; otherwise the wrapper's own native address
        /// goes to the native FreeObject.
        /// </summary>
        public long FreeObject(global::OMSp_managed_linux.OMSpWrapper.Object @object)
        {
            var __arg0 = ReferenceEquals(@object, null) ? global::System.IntPtr.Zero : @object.__Instance;
            var __ret = __Internal.FreeObject((__Instance + __PointerAdjustment), __arg0);
            return __ret;
        }

        public long CreateDTL()
        {
            var __ret = __Internal.CreateDTL((__Instance + __PointerAdjustment));
            return __ret;
        }

        /// <summary>
        /// Any uint converts implicitly, and each conversion allocates and owns a new native object
        /// through ProxyRoot(uint); for example, assigning 7u to a ProxyRoot variable runs the
        /// native constructor with modelID 7.
        /// </summary>
        public static implicit operator global::OMSp_managed_linux.OMSpWrapper.ProxyRoot(uint modelID)
        {
            var __ret = new global::OMSp_managed_linux.OMSpWrapper.ProxyRoot(modelID);
            return __ret;
        }

        /// <summary>
        /// The getter and setter each make a native call, so the value is read fresh every time and
        /// nothing is cached on the managed side.
        /// </summary>
        public uint ModelNamespaceID
        {
            get
            {
                var __ret = __Internal.GetModelNamespaceID((__Instance + __PointerAdjustment));
                return __ret;
            }

            set
            {
                __Internal.SetModelNamespaceID((__Instance + __PointerAdjustment), value);
            }
        }

        public uint FreeRID
        {
            get
            {
                var __ret = __Internal.GetFreeRID((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public bool DestinationEndianess
        {
            get
            {
                var __ret = __Internal.GetDestinationEndianess((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public bool SourceEndianess
        {
            get
            {
                var __ret = __Internal.GetSourceEndianess((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        /// <summary>
        /// Runs when native code calls the first slot of the managed table on an object; __instance
        /// is that object's native address and serves as the key into NativeToManagedMap.
        /// </summary>
        private static long _SetObjectDelegateHook(global::System.IntPtr __instance, global::System.IntPtr obj_ptr)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (OMSp_managed_linux.OMSpWrapper.ProxyRoot) NativeToManagedMap[__instance];
            // For owned instances this returns at once, because __OriginalVTables was already set
            // during construction.
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            global::OMSp_managed_linux.OMSpWrapper.Object __arg1;
            // obj_ptr is mapped to a managed Object: zero becomes null, a known address reuses its
            // registered wrapper, and any other address gets a new wrapper from
            // Object.__CreateInstance.
            if (obj_ptr == IntPtr.Zero)
            {
                __arg1 = null;
            }
            else if (global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap.ContainsKey(obj_ptr))
                __arg1 = global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap[obj_ptr];
            else
                __arg1 = global::OMSp_managed_linux.OMSpWrapper.Object.__CreateInstance(obj_ptr);
            // SetObject is called virtually, so a subclass override handles the native call, and
            // its long result goes back to the native caller.
            var __ret = __target.SetObject(__arg1);
            return __ret;
        }

        /// <summary>
        /// Uses the same lookup as the hook above, for the second slot; the object address is
        /// passed through as an IntPtr without being wrapped.
        /// </summary>
        private static long _SetObject1DelegateHook(global::System.IntPtr __instance, global::System.IntPtr @object)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (OMSp_managed_linux.OMSpWrapper.ProxyRoot) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            var __ret = __target.SetObject1(@object);
            return __ret;
        }

        /// <summary>
        /// Does its work once per instance: a non-null __OriginalVTables means the table pointer
        /// was already recorded or replaced.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            if (destructorOnly)
                return;

            // The thunks are made once per process from the static delegates and shared by every
            // instance and subclass; slot 0 leads to SetObject and slot 1 to SetObject1.
            if (_Thunks == null)
            {
                _Thunks = new void*[2];
                _SetObjectDelegateInstance += _SetObjectDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_SetObjectDelegateInstance).ToPointer();
                _SetObject1DelegateInstance += _SetObject1DelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_SetObject1DelegateInstance).ToPointer();
            }

            // The shared table is 16 bytes, holding two 8-byte function pointers in the same order
            // as _Thunks, and that order must match the native virtual slots. Once the table
            // exists, this instance's table pointer at offset 0 is overwritten so native virtual
            // calls on it reach the hooks.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                var vfptr0 = Marshal.AllocHGlobal(2 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**) (vfptr0 + 0) = _Thunks[0];
                *(void**) (vfptr0 + 8) = _Thunks[1];
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
        }
    }
}
