/*
 * Wraps a 24-byte native object, deriving from FirstLevelTypeInfo on the managed side and carrying
 * its own native constructors, hooks and vtable table. Construction goes through the protected
 * constructor, which either adopts an existing native pointer unowned or, given null, leaves setup
 * to the public constructors. Those allocate unmanaged memory, run the native default or copy
 * constructor in it, and register the result in NativeToManagedMap. For managed subclasses only,
 * SetupVTables then replaces the vtable pointer with a four-slot thunk table. Native virtual calls
 * land in static hooks that look the object up by address, wrap the pointer arguments and call the
 * managed methods.
 */
namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        using global::System;
        using global::System.Runtime.InteropServices;
        using global::System.Security;

        /// <summary>
        /// <para>共有データブロッククラス</para>
        /// </summary>
        internal unsafe class SharedDataBlock : global::OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo, IDisposable
        {
            /// <summary>
            /// Byte layout of the native object: three pointer fields, 8 bytes each, 24 in total.
            /// sizeof of this struct sets every allocation in the class.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 24)]
            public struct __Internal
            {
                /// <summary>
                /// Vtable slot: saved into __OriginalVTables at construction and, for subclass
                /// instances, replaced by SetupVTables.
                /// </summary>
                [FieldOffset(0)]
                internal global::System.IntPtr vfptr_Object;

                [FieldOffset(8)]
                internal global::System.IntPtr m_obj_ptr;

                [FieldOffset(16)]
                internal global::System.IntPtr m_notification_list_ptr;

                /// <summary>
                /// Native default constructor, run in place on memory this class has allocated.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0SharedDataBlock@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

                /// <summary>
                /// Native copy constructor: fills __instance from the object at _0.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0SharedDataBlock@OMSpWrapper@@QEAA@AEBV01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??1SharedDataBlock@OMSpWrapper@@QEAA@XZ")]
                internal static extern void dtor(global::System.IntPtr __instance, int delete);
            }

            /// <summary>
            /// Static references keep the hook delegates alive while their function pointers sit in
            /// the shared vtable; each field is assigned once.
            /// </summary>
            private static OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;

            private static OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;

            private static OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _AddMemberDelegateInstance;

            private static OMSp_managed_linux.Delegates.Func_long_IntPtr _AddMemberEndDelegateInstance;

            /// <summary>
            /// Wraps a native address without copying, owning or registering it.
            /// </summary>
            internal new static SharedDataBlock __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new SharedDataBlock(native.ToPointer(), skipVTables);
            }

            internal new static global::OMSp_managed_linux.OMSpWrapper.SharedDataBlock __CreateInstance(global::OMSp_managed_linux.OMSpWrapper.SharedDataBlock.__Internal native, bool skipVTables = false)
            {
                return new global::OMSp_managed_linux.OMSpWrapper.SharedDataBlock(native, skipVTables);
            }

            /// <summary>
            /// A parameter's address is only valid during the call, so the struct is
            /// copy-constructed natively into 24 new unmanaged bytes that the new wrapper owns.
            /// </summary>
            private static void* __CopyValue(global::OMSp_managed_linux.OMSpWrapper.SharedDataBlock.__Internal native)
            {
                var ret = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.SharedDataBlock.__Internal));
                global::OMSp_managed_linux.OMSpWrapper.SharedDataBlock.__Internal.cctor(ret, new global::System.IntPtr(&native));
                return ret.ToPointer();
            }

            /// <summary>
            /// The chained constructor saves the vtable pointer, so SetupVTables would skip this
            /// object; copies made from a struct keep the native vtable.
            /// </summary>
            private SharedDataBlock(global::OMSp_managed_linux.OMSpWrapper.SharedDataBlock.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            /// <summary>
            /// With null, FirstLevelTypeInfo's protected constructor returns without setting
            /// __Instance, and so does this one after setting __PointerAdjustment to 0, leaving the
            /// public constructors to supply the memory. A non-null pointer is adopted without
            /// ownership and its vtable pointer is recorded.
            /// </summary>
            protected SharedDataBlock(void* native, bool skipVTables = false)
                : base((void*) null)
            {
                __PointerAdjustment = 0;
                if (native == null)
                    return;
                __Instance = new global::System.IntPtr(native);
                __OriginalVTables = new void*[]{(*(void**) (__Instance + 0))};
            }

            public SharedDataBlock()
                : this((void*) null)
            {
                // Allocation and registration come before the native constructor, so the map
                // already holds the object under its address.
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.SharedDataBlock.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                // SetupVTables reads offset 0, which the native constructor fills, so these two
                // calls must stay in this order.
                global::OMSp_managed_linux.OMSpWrapper.SharedDataBlock.__Internal.ctor(__Instance + __PointerAdjustment);
                // SetupVTables installs the thunks only when GetType() is a subclass of
                // SharedDataBlock; an exact SharedDataBlock keeps its native vtable.
                SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.SharedDataBlock");
            }

            /// <summary>
            /// Copies another wrapper's native object into fresh memory; a null source throws
            /// because the native side takes a reference.
            /// </summary>
            public SharedDataBlock(global::OMSp_managed_linux.OMSpWrapper.SharedDataBlock _0)
                : this((void*) null)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.SharedDataBlock.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                if (ReferenceEquals(_0, null))
                    throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
                var __arg0 = _0.__Instance;
                global::OMSp_managed_linux.OMSpWrapper.SharedDataBlock.__Internal.cctor(__Instance + __PointerAdjustment, __arg0);
                SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.SharedDataBlock");
            }

            /// <summary>
            /// Forwards to the base implementation. The hooks call this through virtual dispatch,
            /// so subclass overrides still take effect.
            /// </summary>
            public override long SetObject(global::OMSp_managed_linux.OMSpWrapper.Object obj)
            {
                return base.SetObject(obj);
            }

            public override long SetObject1(global::System.IntPtr @object)
            {
                return base.SetObject1(@object);
            }

            /// <summary>
            /// Native calls through slot 0 arrive here; an address not in NativeToManagedMap throws
            /// before any work is done.
            /// </summary>
            private static long _SetObjectDelegateHook(global::System.IntPtr __instance, global::System.IntPtr obj)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (global::OMSp_managed_linux.OMSpWrapper.SharedDataBlock) NativeToManagedMap[__instance];
                // A no-op for instances built here, since __OriginalVTables is already set.
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                global::OMSp_managed_linux.OMSpWrapper.Object __ret = null;
                // A native pointer already in Object.NativeToManagedMap returns that same wrapper.
                // A zero pointer passes null, and an unseen pointer gets a fresh wrapper.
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
            /// Slot 1 hook: the pointer is handed to SetObject1 unwrapped.
            /// </summary>
            private static long _SetObject1DelegateHook(global::System.IntPtr __instance, global::System.IntPtr @object)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (global::OMSp_managed_linux.OMSpWrapper.SharedDataBlock) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                var __ret = __target.SetObject1(@object);
                return __ret;
            }

            private static long _AddMemberDelegateHook(global::System.IntPtr __instance, global::System.IntPtr member)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (global::OMSp_managed_linux.OMSpWrapper.SharedDataBlock) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                global::OMSp_managed_linux.OMSpWrapper.InternalMemberCreation __ret = default(global::OMSp_managed_linux.OMSpWrapper.InternalMemberCreation);
                // Slot 2: a zero pointer becomes the default value, and any other is wrapped
                // freshly each time.
                if (member == global::System.IntPtr.Zero)
                    __ret = default(global::OMSp_managed_linux.OMSpWrapper.InternalMemberCreation);
                else
                    __ret = global::OMSp_managed_linux.OMSpWrapper.InternalMemberCreation.__CreateInstance(member);
                var __ret0 = __target.AddMember(__ret);
                return __ret0;
            }

            /// <summary>
            /// Slot 3 hook: no argument, and the result is returned straight to the native caller.
            /// </summary>
            private static long _AddMemberEndDelegateHook(global::System.IntPtr __instance)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (global::OMSp_managed_linux.OMSpWrapper.SharedDataBlock) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                var __ret = __target.AddMemberEnd();
                return __ret;
            }

            /// <summary>
            /// Belongs to SharedDataBlock alone, apart from FirstLevelTypeInfo's table; its thunks
            /// cast the target to SharedDataBlock.
            /// </summary>
            private static void*[] __ManagedVTables;

            private static void*[] _Thunks;

            /// <summary>
            /// Returns immediately once __OriginalVTables is set. The first pass records the native
            /// vtable and, unless destructorOnly, installs the managed one.
            /// </summary>
            private void SetupVTables(bool destructorOnly = false)
            {
                if (__OriginalVTables != null)
                    return;

                __OriginalVTables = new void*[]{(*(void**) (__Instance + 0))};

                if (destructorOnly)
                    return;

                // Built on the first subclass instance and reused afterwards; slot order is
                // SetObject, SetObject1, AddMember, AddMemberEnd.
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
                // Allocates the 32-byte table once, writing thunk n at offset n * 8. It then
                // points this object's vtable slot at offset 0 to that table.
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
