/*
 * Exposes the error details of a native ResponseExtension object to managed code: names, text,
 * file name and line, record IDs, flags and a return code. Each value is read by a Cdecl call into
 * wrapper_native on every access. Public constructors allocate 24 bytes, own them, register the
 * wrapper in NativeToManagedMap and run the native constructor, while __CreateInstance wraps a
 * pointer without owning it. The string getters pass a caller-supplied byte** and a pinned length
 * to native code, so the call can write through both. For subclasses, SetupVTables routes native
 * SetObject and SetObject1 calls through static hooks to managed code.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Derives from Object. The SetObject and SetObject1 that the hooks call are inherited, since
    /// this class does not override them.
    /// </summary>
    internal unsafe class ResponseExtension : OMSp_managed_linux.OMSpWrapper.Object, System.IDisposable
    {
        /// <summary>
        /// Native layout: a vtable pointer at offset 0 and two pointer fields at 8 and 16, 24 bytes
        /// in all. This size is what AllocHGlobal reserves before the native constructor runs, so
        /// it has to match the native class.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_Object;

            [FieldOffset(8)]
            internal global::System.IntPtr m_obj_ptr;

            [FieldOffset(16)]
            internal global::System.IntPtr m_notification_list_ptr;

            /// <summary>
            /// Runs the native default constructor in place on the memory passed as __instance,
            /// which the public constructor allocates first.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ResponseExtension@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Native copy constructor that builds a copy of the object at obj into __instance.
            /// Both the managed copy constructor and __CopyValue use it.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ResponseExtension@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr obj);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1ResponseExtension@OMSpWrapper@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance, int delete);

            /// <summary>
            /// Each name or text entry takes a pointer-to-pointer and a length pointer, so the
            /// native side can set both, and it returns a byte.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ErrorObjectName@ResponseExtension@OMSpWrapper@@QEAAEAEAPEAEAEAI@Z")]
            internal static extern byte ErrorObjectName(global::System.IntPtr __instance, byte** name, uint* len);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ErrorObjectName2@ResponseExtension@OMSpWrapper@@QEAAEAEAPEAEAEAI@Z")]
            internal static extern byte ErrorObjectName2(global::System.IntPtr __instance, byte** name, uint* len);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ErrorAttributeName@ResponseExtension@OMSpWrapper@@QEAAEAEAPEAEAEAI@Z")]
            internal static extern byte ErrorAttributeName(global::System.IntPtr __instance, byte** name, uint* len);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ErrorClassName@ResponseExtension@OMSpWrapper@@QEAAEAEAPEAEAEAI@Z")]
            internal static extern byte ErrorClassName(global::System.IntPtr __instance, byte** name, uint* len);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ErrorClassName2@ResponseExtension@OMSpWrapper@@QEAAEAEAPEAEAEAI@Z")]
            internal static extern byte ErrorClassName2(global::System.IntPtr __instance, byte** name, uint* len);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ErrorFileName@ResponseExtension@OMSpWrapper@@QEAAEAEAPEAEAEAI@Z")]
            internal static extern byte ErrorFileName(global::System.IntPtr __instance, byte** name, uint* len);

            /// <summary>
            /// Takes a native Value pointer; the public wrapper passes IntPtr.Zero when the managed
            /// Value is null.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ErrorAdditionalValue@ResponseExtension@OMSpWrapper@@QEAAEPEAVValue@2@@Z")]
            internal static extern byte ErrorAdditionalValue(global::System.IntPtr __instance, global::System.IntPtr managedValue);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ErrorText@ResponseExtension@OMSpWrapper@@QEAAEAEAPEAEAEAI@Z")]
            internal static extern byte ErrorText(global::System.IntPtr __instance, byte** text, uint* len);

            /// <summary>
            /// These entry points take no instance argument and act only on the pointer handed to
            /// them.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseString@ResponseExtension@OMSpWrapper@@SAXPEAE@Z")]
            internal static extern void ReleaseString(byte* ptr);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?DeleteUnmanagedObject@ResponseExtension@OMSpWrapper@@SAXPEAX@Z")]
            internal static extern void DeleteUnmanagedObject(global::System.IntPtr obj_ptr);

            /// <summary>
            /// MarshalAs I1 reads the native bool as a single byte; without it the marshaller would
            /// expect a four-byte value.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ErrorIsFileSystemError@ResponseExtension@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool ErrorIsFileSystemError(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ErrorIsLoadError@ResponseExtension@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool ErrorIsLoadError(global::System.IntPtr __instance);

            /// <summary>
            /// Plain uint getters whose value comes straight back from the call with no
            /// marshalling.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ErrorObjectRID@ResponseExtension@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint ErrorObjectRID(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ErrorClassRID@ResponseExtension@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint ErrorClassRID(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ErrorAttributeID@ResponseExtension@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint ErrorAttributeID(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ErrorClassRID2@ResponseExtension@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint ErrorClassRID2(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ErrorObjectRID2@ResponseExtension@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint ErrorObjectRID2(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ErrorLineNumber@ResponseExtension@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint ErrorLineNumber(global::System.IntPtr __instance);

            /// <summary>
            /// Returns a 64-bit signed value, surfaced unchanged by the ErrorReturn property.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ErrorReturn@ResponseExtension@OMSpWrapper@@QEAA_JXZ")]
            internal static extern long ErrorReturn(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ErrorSummary@ResponseExtension@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool ErrorSummary(global::System.IntPtr __instance);
        }

        /// <summary>
        /// Held in static fields so the delegates behind the thunk pointers stay reachable for as
        /// long as native code may call them.
        /// </summary>
        private static OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;

        private static OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;

        /// <summary>
        /// One table shared by every instance that gets thunks; it is built once and never rebuilt.
        /// </summary>
        private static void*[] __ManagedVTables;

        private static void*[] _Thunks;

        /// <summary>
        /// Wraps a native pointer owned elsewhere. No ownership flag and no NativeToManagedMap
        /// entry are set here, and the vtable is recorded as it is, so it is never replaced.
        /// </summary>
        internal static new global::OMSp_managed_linux.OMSpWrapper.ResponseExtension __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.ResponseExtension((global::OMSp_managed_linux.OMSpWrapper.ResponseExtension.__Internal*) native, skipVTables);
        }

        internal static new global::OMSp_managed_linux.OMSpWrapper.ResponseExtension __CreateInstance(global::OMSp_managed_linux.OMSpWrapper.ResponseExtension.__Internal native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.ResponseExtension(native, skipVTables);
        }

        /// <summary>
        /// Copies a struct value into fresh native memory through the native copy constructor. The
        /// struct is taken by value, so &amp;native is the address of a local copy that is valid
        /// only during this call.
        /// </summary>
        private static void* __CopyValue(global::OMSp_managed_linux.OMSpWrapper.ResponseExtension.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.ResponseExtension.__Internal));
            global::OMSp_managed_linux.OMSpWrapper.ResponseExtension.__Internal.cctor(ret, new global::System.IntPtr(&native));
            return ret.ToPointer();
        }

        /// <summary>
        /// The copy made by __CopyValue is owned and registered, so the hooks can resolve it
        /// through NativeToManagedMap.
        /// </summary>
        private ResponseExtension(global::OMSp_managed_linux.OMSpWrapper.ResponseExtension.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// On the null path, the base gets null so Object sets up no native memory, and __Instance
        /// stays unset for the public constructors to fill. On the non-null path, saving the
        /// current vtable pointer makes later SetupVTables calls return early.
        /// </summary>
        protected ResponseExtension(void* native, bool skipVTables = false)
            : base((global::OMSp_managed_linux.OMSpWrapper.Object.__Internal*) null)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public ResponseExtension()
            : this((void*) null)
        {
            // Allocation, ownership and registration all happen before the native constructor,
            // which then initializes the block in place.
            __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.ResponseExtension.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            global::OMSp_managed_linux.OMSpWrapper.ResponseExtension.__Internal.ctor(__Instance + __PointerAdjustment);
            // True only when the runtime type is exactly ResponseExtension, and then only the
            // native vtable is saved. A subclass gets the thunk table, so native SetObject and
            // SetObject1 calls reach its overrides.
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.ResponseExtension");
        }

        public ResponseExtension(global::OMSp_managed_linux.OMSpWrapper.ResponseExtension obj)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.ResponseExtension.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // A null source throws because the native copy constructor takes a C++ reference.
            if (ReferenceEquals(obj, null))
                throw new global::System.ArgumentNullException("obj", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = obj.__Instance;
            global::OMSp_managed_linux.OMSpWrapper.ResponseExtension.__Internal.cctor(__Instance + __PointerAdjustment, __arg0);
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.ResponseExtension");
        }

        /// <summary>
        /// Passes the managed Value's native pointer, or IntPtr.Zero for null, and returns the
        /// native byte result.
        /// </summary>
        public byte ErrorAdditionalValue(global::OMSp_managed_linux.OMSpWrapper.Value managedValue)
        {
            var __arg0 = ReferenceEquals(managedValue, null) ? global::System.IntPtr.Zero : managedValue.__Instance;
            var __ret = __Internal.ErrorAdditionalValue((__Instance + __PointerAdjustment), __arg0);
            return __ret;
        }

        /// <summary>
        /// name is passed through untouched, so the caller must supply a valid byte** location. len
        /// is pinned with fixed so its address stays stable while native code may write to it.
        /// </summary>
        public byte ErrorFileName(byte** name, ref uint len)
        {
            fixed (uint* __len = &len)
            {
                return __Internal.ErrorFileName((__Instance + __PointerAdjustment), name, __len);
            }
        }

        /// <summary>
        /// Same pattern as ErrorFileName: a caller-supplied name slot, a pinned len and the native
        /// byte result.
        /// </summary>
        public byte ErrorObjectName(byte** name, ref uint len)
        {
            fixed (uint* __len = &len)
            {
                return __Internal.ErrorObjectName((__Instance + __PointerAdjustment), name, __len);
            }
        }

        /// <summary>
        /// Same out-parameter pattern, calling the native ErrorObjectName2 entry point.
        /// </summary>
        public byte ErrorObjectName2(byte** name, ref uint len)
        {
            fixed (uint* __len = &len)
            {
                return __Internal.ErrorObjectName2((__Instance + __PointerAdjustment), name, __len);
            }
        }

        /// <summary>
        /// Same out-parameter pattern, for the attribute name.
        /// </summary>
        public byte ErrorAttributeName(byte** name, ref uint len)
        {
            fixed (uint* __len = &len)
            {
                return __Internal.ErrorAttributeName((__Instance + __PointerAdjustment), name, __len);
            }
        }

        /// <summary>
        /// Same out-parameter pattern, for the class name.
        /// </summary>
        public byte ErrorClassName(byte** name, ref uint len)
        {
            fixed (uint* __len = &len)
            {
                return __Internal.ErrorClassName((__Instance + __PointerAdjustment), name, __len);
            }
        }

        /// <summary>
        /// Same out-parameter pattern, calling the native ErrorClassName2 entry point.
        /// </summary>
        public byte ErrorClassName2(byte** name, ref uint len)
        {
            fixed (uint* __len = &len)
            {
                return __Internal.ErrorClassName2((__Instance + __PointerAdjustment), name, __len);
            }
        }

        /// <summary>
        /// Same out-parameter pattern as the name getters, here for the error text pointer and its
        /// length.
        /// </summary>
        public byte ErrorText(byte** text, ref uint len)
        {
            fixed (uint* __len = &len)
            {
                return __Internal.ErrorText((__Instance + __PointerAdjustment), text, __len);
            }
        }

        /// <summary>
        /// Forwards a byte pointer to the native ReleaseString routine. It is static, so it needs
        /// no wrapper instance.
        /// </summary>
        public static void ReleaseString(byte* ptr)
        {
            __Internal.ReleaseString(ptr);
        }

        /// <summary>
        /// Forwards a raw native object pointer to the native DeleteUnmanagedObject. It takes no
        /// instance and does not touch NativeToManagedMap.
        /// </summary>
        public static void DeleteUnmanagedObject(IntPtr obj_ptr)
        {
            __Internal.DeleteUnmanagedObject(obj_ptr);
        }

        /// <summary>
        /// This and the following properties call native code on every read and cache nothing.
        /// </summary>
        public bool ErrorIsFileSystemError
        {
            get
            {
                var __ret = __Internal.ErrorIsFileSystemError((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public bool ErrorIsLoadError
        {
            get
            {
                var __ret = __Internal.ErrorIsLoadError((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public uint ErrorObjectRID
        {
            get
            {
                var __ret = __Internal.ErrorObjectRID((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public uint ErrorClassRID
        {
            get
            {
                var __ret = __Internal.ErrorClassRID((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public uint ErrorAttributeID
        {
            get
            {
                var __ret = __Internal.ErrorAttributeID((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public uint ErrorClassRID2
        {
            get
            {
                var __ret = __Internal.ErrorClassRID2((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public uint ErrorObjectRID2
        {
            get
            {
                var __ret = __Internal.ErrorObjectRID2((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public uint ErrorLineNumber
        {
            get
            {
                var __ret = __Internal.ErrorLineNumber((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        /// <summary>
        /// Returns the native 64-bit value as it is, with no conversion.
        /// </summary>
        public long ErrorReturn
        {
            get
            {
                var __ret = __Internal.ErrorReturn((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public bool ErrorSummary
        {
            get
            {
                var __ret = __Internal.ErrorSummary((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        /// <summary>
        /// Entry point for native calls through thunk slot 0. It maps __instance to its registered
        /// wrapper and throws if there is none, then converts obj_ptr and calls SetObject on the
        /// wrapper.
        /// </summary>
        private static long _SetObjectDelegateHook(IntPtr __instance, IntPtr obj_ptr)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (ResponseExtension) NativeToManagedMap[__instance];
            // SetupVTables does nothing here when __OriginalVTables is already set, as it is after
            // any public constructor.
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            // Converts obj_ptr to a managed Object: null for IntPtr.Zero, the existing wrapper if
            // the pointer is mapped, or otherwise a new wrapper that does not own the native
            // object.
            global::OMSp_managed_linux.OMSpWrapper.Object __result0;
            if (obj_ptr == IntPtr.Zero) __result0 = null;
            else if (global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap.ContainsKey(obj_ptr))
                __result0 = global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap[obj_ptr];
            else __result0 = global::OMSp_managed_linux.OMSpWrapper.Object.__CreateInstance(obj_ptr);
            // A virtual call, so a subclass override of SetObject handles the native call.
            var __ret = __target.SetObject(__result0);
            return __ret;
        }

        /// <summary>
        /// Works like the slot 0 hook, but passes the raw pointer to SetObject1 without wrapping
        /// it.
        /// </summary>
        private static long _SetObject1DelegateHook(IntPtr __instance, IntPtr obj_ptr)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (ResponseExtension) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            var __ret = __target.SetObject1(obj_ptr);
            return __ret;
        }

        /// <summary>
        /// Does its work once per instance. It saves the native vtable pointer and, unless
        /// destructorOnly, points the object at the shared thunk table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // A saved vtable means this instance was either already set up or wraps a foreign
            // pointer, so there is nothing to do.
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            // The exact ResponseExtension type stops here and keeps its native vtable.
            if (destructorOnly) return;

            // Thunks are built once per class from the static delegates: slot 0 for SetObject and
            // slot 1 for SetObject1.
            if (_Thunks == null)
            {
                _Thunks = new void*[2];

                _SetObjectDelegateInstance = _SetObjectDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_SetObjectDelegateInstance).ToPointer();

                _SetObject1DelegateInstance = _SetObject1DelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_SetObject1DelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // The table holds 2 entries of 8 bytes, so 16 bytes. Each instance that reaches
                // the end of this method has its vtable pointer at offset 0 overwritten with this
                // table's address.
                var vfptrPtr = Marshal.AllocHGlobal(8 * 2);
                __ManagedVTables[0] = vfptrPtr.ToPointer();
                ((void**) vfptrPtr)[0] = _Thunks[0];

                ((void**) vfptrPtr)[1] = _Thunks[1];

            }

            ((void**) (__Instance + 0))[0] = __ManagedVTables[0];
        }
    }
}
