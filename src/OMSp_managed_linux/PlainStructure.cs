/*
 * Wraps a 24-byte native object from the wrapper_native library in a managed class, and lets
 * native code call back into overridable managed methods through a replaced virtual table. Each
 * instance either owns a Marshal.AllocHGlobal buffer, which the native constructor or copy
 * constructor initializes, or wraps a pointer that native code supplied. Owned instances are
 * registered in NativeToManagedMap under their native address, so the static hook methods can find
 * the managed object when native code calls a slot of the managed table. SetupVTables builds four
 * callable thunks and one shared four-slot table once, in static fields, and writes that table
 * into the object's first pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        internal unsafe class PlainStructure : TypeInfo, IDisposable
        {
            /// <summary>
            /// The layout has three pointer-sized fields at offsets 0, 8 and 16, which gives 24
            /// bytes; every allocation in this class asks for that size. Offset 0 holds the table
            /// pointer that SetupVTables saves and then overwrites.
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
                /// Receives a freshly allocated, uninitialized 24-byte buffer and initializes it in
                /// place.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0PlainStructure@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

                /// <summary>
                /// Copy-initializes the buffer at __instance from the object at _0. Both the public
                /// copy constructor and __CopyValue call it.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0PlainStructure@OMSpWrapper@@QEAA@AEBV01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??1PlainStructure@OMSpWrapper@@QEAA@XZ")]
                internal static extern void dtor(global::System.IntPtr __instance, int delete);
            }

            /// <summary>
            /// Wraps an existing native address. This path does not set __ownsNativeInstance or add
            /// the object to NativeToManagedMap itself.
            /// </summary>
            internal static PlainStructure __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new PlainStructure((void*) native, skipVTables);
            }

            /// <summary>
            /// Goes through __CopyValue, so the result lives in its own memory and outlives the
            /// by-value argument.
            /// </summary>
            internal static PlainStructure __CreateInstance(PlainStructure.__Internal native, bool skipVTables = false)
            {
                return new PlainStructure(native, skipVTables);
            }

            /// <summary>
            /// Marks the copy as owned and registers it, so the hooks can map its address back to
            /// this object.
            /// </summary>
            private PlainStructure(PlainStructure.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            /// <summary>
            /// Every constructor runs this common setup. With a null pointer it leaves __Instance
            /// for the public constructors to allocate. Otherwise it records the object's current
            /// table pointer as the original table. Because that field is now non-null, later
            /// SetupVTables calls return early, so a wrapped foreign object keeps its native table.
            /// </summary>
            protected PlainStructure(void* native, bool skipVTables = false)
                : base((void*) null)
            {
                // With zero adjustment, __Instance + __PointerAdjustment is the object start.
                __PointerAdjustment = 0;
                if (native == null)
                    return;
                __Instance = new global::System.IntPtr(native);
                __OriginalVTables = new void*[]{((void**)__Instance.ToPointer())[0]};
            }

            /// <summary>
            /// Allocates a new object, takes ownership of it and registers it, and then has native
            /// code initialize the buffer.
            /// </summary>
            public PlainStructure()
                : this((void*) null)
            {
                __Instance = Marshal.AllocHGlobal(24);
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                __Internal.ctor((__Instance + __PointerAdjustment));
                // The flag is true only when the runtime type is exactly PlainStructure. In that
                // case only the original table is recorded. A subclass gets the managed table, so
                // native virtual calls reach its overrides.
                SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.PlainStructure");
            }

            /// <summary>
            /// Allocates and registers an owned buffer and has native code copy _0 into it. A null
            /// _0 throws ArgumentNullException.
            /// </summary>
            public PlainStructure(OMSp_managed_linux.OMSpWrapper.PlainStructure _0)
                : this((void*) null)
            {
                __Instance = Marshal.AllocHGlobal(24);
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                if (ReferenceEquals(_0, null))
                    throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
                var __arg0 = _0.__Instance;
                __Internal.cctor((__Instance + __PointerAdjustment), __arg0);
                SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.PlainStructure");
            }

            /// <summary>
            /// Forwards to the base. An override in a subclass is what _SetObjectDelegateHook
            /// reaches when native code calls slot 0.
            /// </summary>
            public override long SetObject(OMSp_managed_linux.OMSpWrapper.Object obj)
            {
                return base.SetObject(obj);
            }

            /// <summary>
            /// Forwards to the base. It is reached from native code through slot 1.
            /// </summary>
            public override long SetObject1(global::System.IntPtr @object)
            {
                return base.SetObject1(@object);
            }

            /// <summary>
            /// Keeps the delegate referenced. The function pointer that SetupVTables takes from it
            /// works only while the delegate is alive.
            /// </summary>
            private static OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;

            /// <summary>
            /// Native entry for slot 0. It finds the managed object by the native instance pointer
            /// and throws if none is registered. For owned targets it calls SetupVTables again,
            /// which returns at once when the table is already recorded.
            /// </summary>
            private static long _SetObjectDelegateHook(global::System.IntPtr __instance, global::System.IntPtr obj)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                // The cast throws InvalidCastException if the object registered at this address is
                // not a PlainStructure.
                var __target = (PlainStructure) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                Object __dispatchobj;
                // A zero pointer becomes null. A registered address reuses its managed object. Any
                // other address gets a new wrapper from Object.__CreateInstance.
                if (obj == global::System.IntPtr.Zero)
                    __dispatchobj = null;
                else if (NativeToManagedMap.ContainsKey(obj))
                    __dispatchobj = NativeToManagedMap[obj];
                else __dispatchobj = Object.__CreateInstance(obj);
                return __target.SetObject(__dispatchobj);
            }

            private static OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;

            /// <summary>
            /// Native entry for slot 1. The raw pointer is passed through to SetObject1 unchanged,
            /// with no map lookup.
            /// </summary>
            private static long _SetObject1DelegateHook(global::System.IntPtr __instance, global::System.IntPtr @object)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (PlainStructure) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                return __target.SetObject1(@object);
            }

            private static OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _AddMemberDelegateInstance;

            /// <summary>
            /// Native entry for slot 2. It resolves the target the same way as the slot 0 hook.
            /// </summary>
            private static long _AddMemberDelegateHook(global::System.IntPtr __instance, global::System.IntPtr member)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (PlainStructure) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                InternalMemberCreation __dispatchmember;
                // A zero pointer becomes default(InternalMemberCreation). Any other pointer is
                // wrapped anew, without checking NativeToManagedMap.
                if (member == global::System.IntPtr.Zero)
                    __dispatchmember = default(InternalMemberCreation);
                else __dispatchmember = InternalMemberCreation.__CreateInstance(member);
                return __target.AddMember(__dispatchmember);
            }

            private static OMSp_managed_linux.Delegates.Func_long_IntPtr _AddMemberEndDelegateInstance;

            /// <summary>
            /// Native entry for slot 3. It takes only the instance and returns AddMemberEnd's
            /// result.
            /// </summary>
            private static long _AddMemberEndDelegateHook(global::System.IntPtr __instance)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (PlainStructure) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                return __target.AddMemberEnd();
            }

            /// <summary>
            /// __ManagedVTables holds one table that every patched PlainStructure shares. _Thunks
            /// holds the four native-callable pointers in slot order.
            /// </summary>
            private static void*[] __ManagedVTables;
            private static void*[] _Thunks;

            /// <summary>
            /// Patches an object at most once. It saves the current table pointer from offset 0,
            /// and with destructorOnly it stops there. Otherwise it makes sure the thunks and the
            /// shared table exist, then points the object at that table.
            /// </summary>
            private void SetupVTables(bool destructorOnly = false)
            {
                // A non-null value means this object was already set up or wraps a foreign
                // pointer.
                if (__OriginalVTables != null)
                    return;
                var native = (void**) __Instance.ToPointer();
                __OriginalVTables = new void*[]{((void**)__Instance.ToPointer())[0]};
                if (destructorOnly)
                    return;
                // The order here fixes the slots: 0 is SetObject, 1 is SetObject1, 2 is AddMember
                // and 3 is AddMemberEnd.
                if (_Thunks == null)
                {
                    _Thunks = new void*[4];
                    // The field starts null, so += leaves exactly this one hook in the delegate.
                    _SetObjectDelegateInstance += _SetObjectDelegateHook;
                    _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_SetObjectDelegateInstance).ToPointer();
                    _SetObject1DelegateInstance += _SetObject1DelegateHook;
                    _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_SetObject1DelegateInstance).ToPointer();
                    _AddMemberDelegateInstance += _AddMemberDelegateHook;
                    _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_AddMemberDelegateInstance).ToPointer();
                    _AddMemberEndDelegateInstance += _AddMemberEndDelegateHook;
                    _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_AddMemberEndDelegateInstance).ToPointer();
                }
                if (__ManagedVTables == null)
                {
                    __ManagedVTables = new void*[1];
                    // Four slots of eight bytes each, so 4 * 8 = 32 bytes. The table is allocated
                    // once and shared by every patched object, so it has to outlive all of them.
                    var vfptr0 = (void**) Marshal.AllocHGlobal(4 * 8).ToPointer();
                    __ManagedVTables[0] = vfptr0;
                    vfptr0[0] = _Thunks[0];
                    vfptr0[1] = _Thunks[1];
                    vfptr0[2] = _Thunks[2];
                    vfptr0[3] = _Thunks[3];
                }
                // Replaces the table pointer at offset 0, so native virtual calls on this object
                // land in the thunks.
                native[0] = __ManagedVTables[0];
            }

            /// <summary>
            /// Allocates a new 24-byte buffer and has the native copy constructor copy from the
            /// local copy of native. The address of that local copy is used only during this call.
            /// </summary>
            private static void* __CopyValue(PlainStructure.__Internal native)
            {
                var ret = Marshal.AllocHGlobal(24);
                PlainStructure.__Internal.cctor(ret, new global::System.IntPtr(&native));
                return ret.ToPointer();
            }
        }
    }
}
