/*
 * Wraps a native VariableType object that lives in unmanaged memory, so managed code can call its
 * members through P/Invoke into wrapper_native. Each wrapper holds a pointer to the native object,
 * and every member call passes that pointer plus __PointerAdjustment as the instance argument. A
 * wrapper either allocates and constructs its own native object, which it then owns and registers
 * in NativeToManagedMap, or wraps an existing native pointer. For derived types, SetupVTables
 * swaps the object's vtable pointer for a shared table of two thunks. Native virtual calls to the
 * two SetObject slots then return through static hooks, which find the managed wrapper and
 * dispatch to the possibly overridden method.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System.Runtime.InteropServices;
    using System.Security;

    internal unsafe class VariableType : Object, global::System.IDisposable
    {
        /// <summary>
        /// Mirrors the native object's 24-byte layout: an 8-byte vtable pointer at offset 0,
        /// followed by two pointer fields. sizeof(__Internal) sizes every unmanaged allocation
        /// below, so this size must match the native class.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            /// <summary>
            /// Holds the vtable pointer; SetupVTables reads this word through __Instance + 0 and
            /// may overwrite it.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_Object;

            [FieldOffset(8)]
            internal global::System.IntPtr m_obj_ptr;

            [FieldOffset(16)]
            internal global::System.IntPtr m_notification_list_ptr;

            /// <summary>
            /// Constructs a native object in place at __instance; the caller must supply the 24
            /// bytes of memory beforehand.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0VariableType@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Copy-constructs into the memory at __instance from the native object that _0 points
            /// to.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0VariableType@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1VariableType@OMSpWrapper@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance, int delete);

            /// <summary>
            /// The native side returns a one-byte bool, hence the I1 marshaling on this import and
            /// on the other bool imports.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFlag@VariableType@OMSpWrapper@@QEAA_N_J@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetFlag(global::System.IntPtr __instance, long flag);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetStruct@VariableType@OMSpWrapper@@QEAAEPEAVStruct@2@@Z")]
            internal static extern byte GetStruct(global::System.IntPtr __instance, global::System.IntPtr struct_type);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFirstStructMember@VariableType@OMSpWrapper@@QEAAEPEAV12@@Z")]
            internal static extern byte GetFirstStructMember(global::System.IntPtr __instance, global::System.IntPtr var_type);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSiblingVariableType@VariableType@OMSpWrapper@@QEAAEPEAV12@@Z")]
            internal static extern byte GetSiblingVariableType(global::System.IntPtr __instance, global::System.IntPtr var_type);

            /// <summary>
            /// Takes raw pointers because the callee writes through both enum_values and size, so
            /// the caller must keep size pinned during the call, as GetEnumValues below does.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetEnumValues@VariableType@OMSpWrapper@@QEAAEAEAPEAHAEAH@Z")]
            internal static extern byte GetEnumValues(global::System.IntPtr __instance, int** enum_values, int* size);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseEnumValues@VariableType@OMSpWrapper@@QEAAXPEAX@Z")]
            internal static extern void ReleaseEnumValues(global::System.IntPtr __instance, global::System.IntPtr value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetDefaultValue@VariableType@OMSpWrapper@@QEAA_JPEAVValue@2@@Z")]
            internal static extern long SetDefaultValue(global::System.IntPtr __instance, global::System.IntPtr value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetDesignTimeMaxCount@VariableType@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetDesignTimeMaxCount(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetDesignTimeMaxCount@VariableType@OMSpWrapper@@QEAAXI@Z")]
            internal static extern void SetDesignTimeMaxCount(global::System.IntPtr __instance, uint desCountMax);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSoftDataType@VariableType@OMSpWrapper@@QEAAHXZ")]
            internal static extern int GetSoftDataType(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetSoftDataType@VariableType@OMSpWrapper@@QEAAXH@Z")]
            internal static extern void SetSoftDataType(global::System.IntPtr __instance, int type);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsStructMember@VariableType@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsStructMember(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsProxyObject@VariableType@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsProxyObject(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?AID@VariableType@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint AID(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ValType@VariableType@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint ValType(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetNumberOfConfiguredBit@VariableType@OMSpWrapper@@QEAAHXZ")]
            internal static extern int GetNumberOfConfiguredBit(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetCompleteElementSize@VariableType@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetCompleteElementSize(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetElementSize@VariableType@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetElementSize(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetStructRID@VariableType@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetStructRID(global::System.IntPtr __instance);
        }

        private static global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;

        /// <summary>
        /// Target of slot 0 in the managed vtable. Native code calls it with the native object
        /// pointer; it finds the managed wrapper for that pointer and forwards to SetObject through
        /// virtual dispatch, so a subclass override runs.
        /// </summary>
        private static long _SetObjectDelegateHook(global::System.IntPtr __instance, global::System.IntPtr @object)
        {
            // Only wrappers registered in NativeToManagedMap can be reached from native code; a
            // native pointer without a registered wrapper throws.
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (VariableType) NativeToManagedMap[__instance];
            // SetupVTables returns at once when __OriginalVTables is already recorded, which every
            // constructor path with a non-null pointer does, so this call does not rewrite the
            // vtable.
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            // Converts the native argument: a zero pointer becomes null, a pointer with a
            // registered wrapper reuses that wrapper, and any other pointer gets a fresh Object
            // wrapper.
            global::OMSp_managed_linux.OMSpWrapper.Object __object0;
            if (@object == global::System.IntPtr.Zero)
            {
                __object0 = null;
            }
            else if (global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap.ContainsKey(@object))
            {
                __object0 = global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap[@object];
            }
            else
            {
                __object0 = global::OMSp_managed_linux.OMSpWrapper.Object.__CreateInstance(@object);
            }
            return __target.SetObject(__object0);
        }

        /// <summary>
        /// Forwards to the base implementation; the hook reaches this method through virtual
        /// dispatch, so a subclass that overrides it intercepts native calls.
        /// </summary>
        public override long SetObject(global::OMSp_managed_linux.OMSpWrapper.Object @object)
        {
            return base.SetObject(@object);
        }

        private static global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;

        /// <summary>
        /// Target of slot 1; it does the same lookup as _SetObjectDelegateHook but passes the raw
        /// pointer on unchanged.
        /// </summary>
        private static long _SetObject1DelegateHook(global::System.IntPtr __instance, global::System.IntPtr @object)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (VariableType) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            return __target.SetObject1(@object);
        }

        public override long SetObject1(global::System.IntPtr @object)
        {
            return base.SetObject1(@object);
        }

        public bool GetFlag(long flag)
        {
            // Like every member below, passes __Instance + __PointerAdjustment as the native this
            // pointer; the constructor sets the adjustment to 0, so this is the object address
            // itself.
            return __Internal.GetFlag((__Instance + __PointerAdjustment), flag);
        }

        public byte GetStruct(global::OMSp_managed_linux.OMSpWrapper.Struct struct_type)
        {
            // A null managed Struct is sent as a zero pointer instead of throwing;
            // GetFirstStructMember, GetSiblingVariableType and SetDefaultValue treat null the same
            // way.
            var __arg0 = ReferenceEquals(struct_type, null) ? global::System.IntPtr.Zero : struct_type.__Instance;
            return __Internal.GetStruct((__Instance + __PointerAdjustment), __arg0);
        }

        public byte GetFirstStructMember(global::OMSp_managed_linux.OMSpWrapper.VariableType var_type)
        {
            var __arg0 = ReferenceEquals(var_type, null) ? global::System.IntPtr.Zero : var_type.__Instance;
            return __Internal.GetFirstStructMember((__Instance + __PointerAdjustment), __arg0);
        }

        public byte GetSiblingVariableType(global::OMSp_managed_linux.OMSpWrapper.VariableType var_type)
        {
            var __arg0 = ReferenceEquals(var_type, null) ? global::System.IntPtr.Zero : var_type.__Instance;
            return __Internal.GetSiblingVariableType((__Instance + __PointerAdjustment), __arg0);
        }

        /// <summary>
        /// enum_values is handed through unchanged for the native side to write into. size is
        /// pinned with fixed only for the duration of the call, so its address stays valid while
        /// the callee writes the count back into the caller's variable.
        /// </summary>
        public byte GetEnumValues(int** enum_values, ref int size)
        {
            fixed (int* __size = &size)
            {
                return __Internal.GetEnumValues((__Instance + __PointerAdjustment), enum_values, __size);
            }
        }

        public void ReleaseEnumValues(global::System.IntPtr value)
        {
            // value is passed straight to the native side; the wrapper keeps no bookkeeping of its
            // own for it.
            __Internal.ReleaseEnumValues((__Instance + __PointerAdjustment), value);
        }

        public long SetDefaultValue(global::OMSp_managed_linux.OMSpWrapper.Value value)
        {
            var __arg0 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
            return __Internal.SetDefaultValue((__Instance + __PointerAdjustment), __arg0);
        }

        /// <summary>
        /// The getter and the setter map to separate native functions; nothing is cached on the
        /// managed side, so each read is a fresh native call.
        /// </summary>
        public uint DesignTimeMaxCount
        {
            get
            {
                return __Internal.GetDesignTimeMaxCount((__Instance + __PointerAdjustment));
            }

            set
            {
                __Internal.SetDesignTimeMaxCount((__Instance + __PointerAdjustment), value);
            }
        }

        public int SoftDataType
        {
            get
            {
                return __Internal.GetSoftDataType((__Instance + __PointerAdjustment));
            }

            set
            {
                __Internal.SetSoftDataType((__Instance + __PointerAdjustment), value);
            }
        }

        public bool IsStructMember
        {
            get
            {
                return __Internal.IsStructMember((__Instance + __PointerAdjustment));
            }
        }

        public bool IsProxyObject
        {
            get
            {
                return __Internal.IsProxyObject((__Instance + __PointerAdjustment));
            }
        }

        public uint AID
        {
            get
            {
                return __Internal.AID((__Instance + __PointerAdjustment));
            }
        }

        public uint ValType
        {
            get
            {
                return __Internal.ValType((__Instance + __PointerAdjustment));
            }
        }

        public int NumberOfConfiguredBit
        {
            get
            {
                return __Internal.GetNumberOfConfiguredBit((__Instance + __PointerAdjustment));
            }
        }

        public uint CompleteElementSize
        {
            get
            {
                return __Internal.GetCompleteElementSize((__Instance + __PointerAdjustment));
            }
        }

        public uint ElementSize
        {
            get
            {
                return __Internal.GetElementSize((__Instance + __PointerAdjustment));
            }
        }

        public uint StructRID
        {
            get
            {
                return __Internal.GetStructRID((__Instance + __PointerAdjustment));
            }
        }

        /// <summary>
        /// Wraps an existing native pointer without copying it, taking ownership, or adding it to
        /// NativeToManagedMap. The new modifier hides the base Object factory of the same name.
        /// </summary>
        internal static new VariableType __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new VariableType((void*) native, skipVTables);
        }

        /// <summary>
        /// Unlike the pointer overload, this copies the struct into freshly allocated memory, which
        /// the new wrapper owns and registers.
        /// </summary>
        internal static VariableType __CreateInstance(VariableType.__Internal native, bool skipVTables = false)
        {
            return new VariableType(native, skipVTables);
        }

        private static void* __CopyValue(VariableType.__Internal native)
        {
            // Allocates 24 bytes of unmanaged memory and copy-constructs into them from native, a
            // by-value parameter on the stack. The stack copy is only read during the cctor call,
            // so its address need not outlive this method.
            var ret = Marshal.AllocHGlobal(sizeof(VariableType.__Internal));
            global::OMSp_managed_linux.OMSpWrapper.VariableType.__Internal.cctor(ret, new global::System.IntPtr(&native));
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the copied memory, then marks the instance owned
        /// and registers it so the hooks can find it.
        /// </summary>
        private VariableType(VariableType.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Passes null to the base constructor. With a null native pointer, it returns early and
        /// leaves __Instance for the public constructors to fill in.
        /// </summary>
        protected VariableType(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Recording the current vtable pointer here makes any later SetupVTables call a no-op,
            // so a wrapped existing object keeps its native vtable.
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
        }

        public VariableType()
            : this((void*) null)
        {
            // The order matters: the memory is allocated and registered, the native constructor
            // runs, and only then does SetupVTables read the vtable slot that the constructor has
            // just written.
            __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.VariableType.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            global::OMSp_managed_linux.OMSpWrapper.VariableType.__Internal.ctor((__Instance + __PointerAdjustment));
            // destructorOnly is true for an exact VariableType, which only records the original
            // vtable. A derived type also receives the managed vtable, so its overrides receive
            // native calls.
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.VariableType");
        }

        public VariableType(global::OMSp_managed_linux.OMSpWrapper.VariableType _0)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.VariableType.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Null is rejected because the native copy constructor takes a reference to the source
            // object.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = _0.__Instance;
            global::OMSp_managed_linux.OMSpWrapper.VariableType.__Internal.cctor((__Instance + __PointerAdjustment), __arg0);
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.VariableType");
        }

        /// <summary>
        /// Shared by every instance that receives a managed vtable; it is built once, on first use.
        /// </summary>
        private static void* __ManagedVTables;

        /// <summary>
        /// Function pointers for the two hook delegates, created once. The delegates stay in static
        /// fields so they remain reachable and the pointers handed to native code stay valid.
        /// </summary>
        private static void*[] _Thunks;

        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // Runs at most once per instance; running again would save the managed table as the
            // "original" vtable.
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

            // Built once and then written into each object's first word, so native virtual calls
            // through slots 0 and 1 land in the managed hooks.
            if (__ManagedVTables == null)
            {
                // Two 8-byte slots, one per thunk, in the order SetObject then SetObject1; the
                // slot size assumes 64-bit pointers.
                __ManagedVTables = Marshal.AllocHGlobal(2 * 8).ToPointer();
                var vfptr0 = (void**)__ManagedVTables;
                vfptr0[0] = _Thunks[0];
                vfptr0[1] = _Thunks[1];
            }

            *(void**)(__Instance + 0) = __ManagedVTables;
        }
    }
}
