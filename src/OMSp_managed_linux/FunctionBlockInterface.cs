/*
 * Wraps a native object with the same 24-byte layout as FirstLevelTypeInfo, deriving from it but
 * keeping its own constructors, hooks and thunk table. Each constructor first runs the base's
 * protected constructor with null, which leaves the native address unset. It then allocates and
 * constructs, copies, or adopts the native object itself. Owned instances go into
 * NativeToManagedMap. When the runtime type is a managed subclass, SetupVTables swaps in a
 * four-slot table whose thunks cast back to FunctionBlockInterface and call SetObject, SetObject1,
 * AddMember or AddMemberEnd on the registered object.
 */
namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        using global::System;
        using global::System.Runtime.InteropServices;
        using global::System.Security;

        /// <summary>
        /// <para>ファンクションブロック（インスタンス）基底クラス</para>
        /// </summary>
        internal unsafe class FunctionBlockInterface : global::OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo, IDisposable
        {
            /// <summary>
            /// Native layout of 24 bytes: vtable pointer at 0, then two pointers at 8 and 16. Its
            /// size sets each AllocHGlobal here, and the 8-byte offsets assume a 64-bit process.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 24)]
            public struct __Internal
            {
                /// <summary>
                /// Read into __OriginalVTables on construction and overwritten by SetupVTables for
                /// subclass instances.
                /// </summary>
                [FieldOffset(0)]
                internal global::System.IntPtr vfptr_Object;

                [FieldOffset(8)]
                internal global::System.IntPtr m_obj_ptr;

                [FieldOffset(16)]
                internal global::System.IntPtr m_notification_list_ptr;

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0FunctionBlockInterface@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

                /// <summary>
                /// Copy-constructs into __instance from the native object at _0. __CopyValue passes
                /// the address of its parameter; the public copy constructor passes the source
                /// wrapper's __Instance.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0FunctionBlockInterface@OMSpWrapper@@QEAA@AEBV01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??1FunctionBlockInterface@OMSpWrapper@@QEAA@XZ")]
                internal static extern void dtor(global::System.IntPtr __instance, int delete);
            }

            /// <summary>
            /// Static so each delegate outlives every native object holding a thunk made from it.
            /// Without a live reference, the garbage collector could reclaim the delegate behind a
            /// function pointer still in the vtable.
            /// </summary>
            private static OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;

            private static OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;

            private static OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _AddMemberDelegateInstance;

            private static OMSp_managed_linux.Delegates.Func_long_IntPtr _AddMemberEndDelegateInstance;

            /// <summary>
            /// Adopts native memory as is: no copy, no ownership, no map entry, and the vtable left
            /// native.
            /// </summary>
            internal new static FunctionBlockInterface __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new FunctionBlockInterface(native.ToPointer(), skipVTables);
            }

            internal new static global::OMSp_managed_linux.OMSpWrapper.FunctionBlockInterface __CreateInstance(global::OMSp_managed_linux.OMSpWrapper.FunctionBlockInterface.__Internal native, bool skipVTables = false)
            {
                return new global::OMSp_managed_linux.OMSpWrapper.FunctionBlockInterface(native, skipVTables);
            }

            /// <summary>
            /// Copies through the native copy constructor into 24 fresh unmanaged bytes.
            /// &amp;native is the address of this parameter, valid only during the call, which is
            /// why a copy is taken.
            /// </summary>
            private static void* __CopyValue(global::OMSp_managed_linux.OMSpWrapper.FunctionBlockInterface.__Internal native)
            {
                var ret = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.FunctionBlockInterface.__Internal));
                global::OMSp_managed_linux.OMSpWrapper.FunctionBlockInterface.__Internal.cctor(ret, new global::System.IntPtr(&native));
                return ret.ToPointer();
            }

            /// <summary>
            /// Owns and registers the copy. The chained constructor has already set
            /// __OriginalVTables, so no managed vtable is ever installed on it.
            /// </summary>
            private FunctionBlockInterface(global::OMSp_managed_linux.OMSpWrapper.FunctionBlockInterface.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            /// <summary>
            /// FirstLevelTypeInfo's protected constructor returns early on null, so it neither sets
            /// __Instance nor records a vtable. Here, null leaves both for the calling constructor;
            /// a non-null pointer is adopted without ownership and its current vtable pointer is
            /// saved.
            /// </summary>
            protected FunctionBlockInterface(void* native, bool skipVTables = false)
                : base((void*) null)
            {
                __PointerAdjustment = 0;
                if (native == null)
                    return;
                __Instance = new global::System.IntPtr(native);
                __OriginalVTables = new void*[]{(*(void**) (__Instance + 0))};
            }

            public FunctionBlockInterface()
                : this((void*) null)
            {
                // Memory is allocated and registered under its address before the native
                // constructor runs in it.
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.FunctionBlockInterface.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                // The native constructor writes the vtable pointer, so it must run before
                // SetupVTables reads offset 0.
                global::OMSp_managed_linux.OMSpWrapper.FunctionBlockInterface.__Internal.ctor(__Instance + __PointerAdjustment);
                // True when the object is exactly FunctionBlockInterface, in which case only the
                // original vtable is saved. A subclass gets the thunk table, so native virtual
                // calls reach its overrides.
                SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.FunctionBlockInterface");
            }

            /// <summary>
            /// Copy constructor: the source must be non-null because the native side takes a
            /// reference. Its native object is copied into this object's newly allocated memory.
            /// </summary>
            public FunctionBlockInterface(global::OMSp_managed_linux.OMSpWrapper.FunctionBlockInterface _0)
                : this((void*) null)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.FunctionBlockInterface.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                if (ReferenceEquals(_0, null))
                    throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
                var __arg0 = _0.__Instance;
                global::OMSp_managed_linux.OMSpWrapper.FunctionBlockInterface.__Internal.cctor(__Instance + __PointerAdjustment, __arg0);
                SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.FunctionBlockInterface");
            }

            /// <summary>
            /// Forwards to the base. Because the hook's call to SetObject is virtual, it still
            /// lands on any further override in a subclass.
            /// </summary>
            public override long SetObject(global::OMSp_managed_linux.OMSpWrapper.Object obj)
            {
                return base.SetObject(obj);
            }

            /// <summary>
            /// Forwards the raw pointer to the base implementation unchanged.
            /// </summary>
            public override long SetObject1(global::System.IntPtr @object)
            {
                return base.SetObject1(@object);
            }

            /// <summary>
            /// Entry for slot 0 of the managed table. __instance must be registered in
            /// NativeToManagedMap, or a plain Exception is thrown before any work is done.
            /// </summary>
            private static long _SetObjectDelegateHook(global::System.IntPtr __instance, global::System.IntPtr obj)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (global::OMSp_managed_linux.OMSpWrapper.FunctionBlockInterface) NativeToManagedMap[__instance];
                // Every constructor here leaves __OriginalVTables set, so this returns at once for
                // owned instances.
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                global::OMSp_managed_linux.OMSpWrapper.Object __ret = null;
                // Zero maps to null. A pointer already in Object.NativeToManagedMap reuses its
                // wrapper, so the same native object reaches SetObject as the same managed object;
                // otherwise a new wrapper is made.
                if (obj == global::System.IntPtr.Zero)
                    __ret = null;
                else if (global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap.ContainsKey(obj))
                    __ret = global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap[obj];
                else
                    __ret = global::OMSp_managed_linux.OMSpWrapper.Object.__CreateInstance(obj);
                var __ret0 = __target.SetObject(__ret);
                return __ret0;
            }

            /// <summary>
            /// Slot 1: the argument goes to SetObject1 as a raw IntPtr.
            /// </summary>
            private static long _SetObject1DelegateHook(global::System.IntPtr __instance, global::System.IntPtr @object)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (global::OMSp_managed_linux.OMSpWrapper.FunctionBlockInterface) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                var __ret = __target.SetObject1(@object);
                return __ret;
            }

            private static long _AddMemberDelegateHook(global::System.IntPtr __instance, global::System.IntPtr member)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (global::OMSp_managed_linux.OMSpWrapper.FunctionBlockInterface) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                global::OMSp_managed_linux.OMSpWrapper.InternalMemberCreation __ret = default(global::OMSp_managed_linux.OMSpWrapper.InternalMemberCreation);
                // Slot 2: zero yields default(InternalMemberCreation); any other pointer is
                // wrapped anew on each call, without a map lookup.
                if (member == global::System.IntPtr.Zero)
                    __ret = default(global::OMSp_managed_linux.OMSpWrapper.InternalMemberCreation);
                else
                    __ret = global::OMSp_managed_linux.OMSpWrapper.InternalMemberCreation.__CreateInstance(member);
                var __ret0 = __target.AddMember(__ret);
                return __ret0;
            }

            /// <summary>
            /// Slot 3 takes no argument beyond the native object's address.
            /// </summary>
            private static long _AddMemberEndDelegateHook(global::System.IntPtr __instance)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (global::OMSp_managed_linux.OMSpWrapper.FunctionBlockInterface) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                var __ret = __target.AddMemberEnd();
                return __ret;
            }

            /// <summary>
            /// Private to this class, so it is distinct from FirstLevelTypeInfo's table; the thunks
            /// here cast the target to FunctionBlockInterface.
            /// </summary>
            private static void*[] __ManagedVTables;

            /// <summary>
            /// Four function pointers in slot order: SetObject, SetObject1, AddMember,
            /// AddMemberEnd.
            /// </summary>
            private static void*[] _Thunks;

            /// <summary>
            /// Skips everything when __OriginalVTables is set, so it acts once per instance and
            /// never on adopted pointers.
            /// </summary>
            private void SetupVTables(bool destructorOnly = false)
            {
                if (__OriginalVTables != null)
                    return;

                __OriginalVTables = new void*[]{(*(void**) (__Instance + 0))};

                if (destructorOnly)
                    return;

                // Thunks are made once, on the first subclass instance, and shared by all later
                // ones.
                if (_Thunks == null)
                {
                _Thunks = new void*[4];
                _SetObjectDelegateInstance += _SetObjectDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_SetObjectDelegateInstance).ToPointer();
                _SetObject1DelegateInstance += _SetObject1DelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_SetObject1DelegateInstance).ToPointer();
                _AddMemberDelegateInstance += _AddMemberDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_AddMemberDelegateInstance).ToPointer();
                _AddMemberEndDelegateInstance += _AddMemberEndDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_AddMemberEndDelegateInstance).ToPointer();
                }
                // The table is 4 slots of 8 bytes, 32 in all, with AddMember at offset 16, and is
                // filled only once. Every subclass instance afterwards gets its offset-0 vtable
                // pointer set to it.
                if (__ManagedVTables == null)
                {
                    __ManagedVTables = new void*[1];
                    var vfptr0 = Marshal.AllocHGlobal(4 * 8);
                    __ManagedVTables[0] = vfptr0.ToPointer();
                    *((void**)(vfptr0 + 0)) = _Thunks[0];
                    *((void**)(vfptr0 + 8)) = _Thunks[1];
                    *((void**)(vfptr0 + 16)) = _Thunks[2];
                    *((void**)(vfptr0 + 24)) = _Thunks[3];
                }
                *(void**)(__Instance + 0) = __ManagedVTables[0];
            }
        }
    }
}
