/*
 * Wraps a 24-byte native object from the wrapper_native library so managed code can create, copy
 * or adopt it and receive its virtual calls. Constructors do one of three things: allocate
 * unmanaged memory and run the native default or copy constructor in it, copy a by-value
 * __Internal into fresh memory, or adopt an existing pointer without owning it. Owned instances
 * are registered in NativeToManagedMap under their native address. For a managed subclass,
 * SetupVTables then points the object's vtable at a shared four-slot table of thunks. Each native
 * virtual call then enters a static hook that finds the managed object in that map, wraps pointer
 * arguments and calls the matching managed method.
 */
namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        using global::System;
        using global::System.Runtime.InteropServices;
        using global::System.Security;

        /// <summary>
        /// <para>メッセージ型情報クラス</para>
        /// </summary>
        internal unsafe class FirstLevelTypeInfo : global::OMSp_managed_linux.OMSpWrapper.TypeInfo, IDisposable
        {
            /// <summary>
            /// Mirrors the native object's memory: three 8-byte pointers at offsets 0, 8 and 16, 24
            /// bytes in total. sizeof of this struct sizes every allocation in this class, and the
            /// 8-byte offsets assume a 64-bit process.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 24)]
            public struct __Internal
            {
                /// <summary>
                /// The vtable pointer: constructors read it into __OriginalVTables, and
                /// SetupVTables overwrites it with the managed table.
                /// </summary>
                [FieldOffset(0)]
                internal global::System.IntPtr vfptr_Object;

                [FieldOffset(8)]
                internal global::System.IntPtr m_obj_ptr;

                [FieldOffset(16)]
                internal global::System.IntPtr m_notification_list_ptr;

                /// <summary>
                /// Copy-constructs into the memory at __instance from the native object at _0;
                /// __CopyValue and the copy constructor both use it.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0FirstLevelTypeInfo@OMSpWrapper@@QEAA@AEBV01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

                /// <summary>
                /// Runs the native default constructor in place on memory the caller has already
                /// allocated.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0FirstLevelTypeInfo@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??1FirstLevelTypeInfo@OMSpWrapper@@QEAA@XZ")]
                internal static extern void dtor(global::System.IntPtr __instance, int delete);
            }

            /// <summary>
            /// Held in static fields so the delegates behind the function pointers in _Thunks stay
            /// reachable while native code may call through them; each is assigned once, in
            /// SetupVTables.
            /// </summary>
            private static OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;

            private static OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;

            private static OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _AddMemberDelegateInstance;

            private static OMSp_managed_linux.Delegates.Func_long_IntPtr _AddMemberEndDelegateInstance;

            /// <summary>
            /// Wraps an existing native pointer without copying it; the result does not own the
            /// memory and is not added to NativeToManagedMap.
            /// </summary>
            internal new static FirstLevelTypeInfo __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new FirstLevelTypeInfo(native.ToPointer(), skipVTables);
            }

            internal new static global::OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo __CreateInstance(global::OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo.__Internal native, bool skipVTables = false)
            {
                return new global::OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo(native, skipVTables);
            }

            /// <summary>
            /// Allocates 24 unmanaged bytes and runs the native copy constructor on them from the
            /// address of the by-value parameter. That address is only valid during this call, so
            /// the returned memory must hold its own copy.
            /// </summary>
            private static void* __CopyValue(global::OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo.__Internal native)
            {
                var ret = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo.__Internal));
                global::OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo.__Internal.cctor(ret, new global::System.IntPtr(&native));
                return ret.ToPointer();
            }

            /// <summary>
            /// The copied memory belongs to this object and is registered under its address. The
            /// chained constructor has already recorded __OriginalVTables, so SetupVTables would
            /// return at once and such copies keep the native vtable.
            /// </summary>
            private FirstLevelTypeInfo(global::OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            /// <summary>
            /// Shared target of the other constructors. With null it only sets __PointerAdjustment
            /// and leaves __Instance for the calling constructor to fill. With a pointer it adopts
            /// that memory unowned and records its current vtable pointer.
            /// </summary>
            protected FirstLevelTypeInfo(void* native, bool skipVTables = false)
                : base((void*) null, false)
            {
                __PointerAdjustment = 0;
                if (native == null)
                    return;
                __Instance = new global::System.IntPtr(native);
                __OriginalVTables = new void*[]{(*(void**) (__Instance + 0))};
            }

            /// <summary>
            /// Copy constructor: allocates and registers first, then rejects a null source, then
            /// copies the source's native object into the new memory and sets up the vtable.
            /// </summary>
            public FirstLevelTypeInfo(global::OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo _0)
                : this((void*) null, false)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                if (ReferenceEquals(_0, null))
                    throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
                var __arg0 = _0.__Instance;
                // __PointerAdjustment is 0 here, so the native object starts at __Instance itself.
                global::OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo.__Internal.cctor(__Instance + __PointerAdjustment, __arg0);
                // destructorOnly is true when the runtime type is exactly FirstLevelTypeInfo, so
                // only the original vtable is recorded. A managed subclass gets the thunk table
                // installed, so native virtual calls reach its overrides.
                SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo");
            }

            public FirstLevelTypeInfo()
                : this((void*) null, false)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                // The native constructor writes the vtable pointer at offset 0, so it must run
                // before SetupVTables reads that slot.
                global::OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo.__Internal.ctor(__Instance + __PointerAdjustment);
                SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo");
            }

            /// <summary>
            /// Entry for slot 0 of the managed table. __instance is the native object's address; if
            /// it has no entry in NativeToManagedMap, a plain Exception is thrown.
            /// </summary>
            private static long _SetObjectDelegateHook(global::System.IntPtr __instance, global::System.IntPtr @object)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (global::OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo) NativeToManagedMap[__instance];
                // For instances built by the constructors here, __OriginalVTables is already set,
                // so this call returns without change.
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                global::OMSp_managed_linux.OMSpWrapper.Object __ret = null;
                // Maps the native pointer to a wrapper. Zero becomes null, and an address already
                // in Object.NativeToManagedMap reuses that wrapper. Any other address gets a new
                // unowned wrapper from Object.__CreateInstance.
                if (@object == global::System.IntPtr.Zero)
                    __ret = null;
                else if (global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap.ContainsKey(@object))
                    __ret = global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap[@object];
                else
                    __ret = global::OMSp_managed_linux.OMSpWrapper.Object.__CreateInstance(@object);
                var __ret0 = __target.SetObject(__ret);
                return __ret0;
            }

            /// <summary>
            /// Slot 1: the pointer argument goes to SetObject1 as a raw IntPtr without wrapping.
            /// </summary>
            private static long _SetObject1DelegateHook(global::System.IntPtr __instance, global::System.IntPtr @object)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (global::OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                var __ret = __target.SetObject1(@object);
                return __ret;
            }

            private static long _AddMemberDelegateHook(global::System.IntPtr __instance, global::System.IntPtr member)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (global::OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                global::OMSp_managed_linux.OMSpWrapper.InternalMemberCreation __ret = default(global::OMSp_managed_linux.OMSpWrapper.InternalMemberCreation);
                // Zero gives the default InternalMemberCreation. Any other address gets a fresh
                // wrapper on every call, with no map lookup, unlike the SetObject hook.
                if (member == global::System.IntPtr.Zero)
                    __ret = default(global::OMSp_managed_linux.OMSpWrapper.InternalMemberCreation);
                else
                    __ret = global::OMSp_managed_linux.OMSpWrapper.InternalMemberCreation.__CreateInstance(member);
                var __ret0 = __target.AddMember(__ret);
                return __ret0;
            }

            /// <summary>
            /// Slot 3 takes no argument beyond the native object's address; its long result goes
            /// straight back to the native caller.
            /// </summary>
            private static long _AddMemberEndDelegateHook(global::System.IntPtr __instance)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (global::OMSp_managed_linux.OMSpWrapper.FirstLevelTypeInfo) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                var __ret = __target.AddMemberEnd();
                return __ret;
            }

            /// <summary>
            /// One table per class, shared by every subclass instance: index 0 points at a 32-byte
            /// unmanaged block holding the four thunk addresses.
            /// </summary>
            private static void*[] __ManagedVTables;

            /// <summary>
            /// Function pointers for the four hooks, in slot order: SetObject, SetObject1,
            /// AddMember, AddMemberEnd.
            /// </summary>
            private static void*[] _Thunks;

            /// <summary>
            /// Acts at most once per instance. A non-null __OriginalVTables means it already ran or
            /// the instance was adopted from a native pointer, and then nothing is swapped.
            /// </summary>
            private void SetupVTables(bool destructorOnly = false)
            {
                if (__OriginalVTables != null)
                    return;

                // Saves the native vtable pointer before it can be replaced.
                __OriginalVTables = new void*[]{(*(void**) (__Instance + 0))};

                if (destructorOnly)
                    return;

                // Thunks are built lazily on the first subclass instance and reused by all later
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
                // Builds the table once: four slots of 8 bytes, so slot n sits at offset n * 8,
                // e.g. AddMember at 16. It then points this object's vtable slot at offset 0 to
                // the table, so native virtual calls through it land in the hooks.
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
