/*
 * Wraps a native Composition object from the wrapper_native library for managed code. __Internal
 * mirrors its 24-byte memory and declares Cdecl P/Invoke entry points for its constructor, copy
 * constructor and methods. Public constructors allocate and own the native memory, register the
 * wrapper in NativeToManagedMap and then call SetupVTables. __CreateInstance instead wraps an
 * existing native pointer without owning it. For subclasses, SetupVTables swaps the object's
 * vtable pointer for a shared table of two thunks. Native calls to SetObject and SetObject1 then
 * come back through static hooks, which find the wrapper in NativeToManagedMap and call its
 * virtual methods.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Adds Composition-specific native calls to AssociationEnd. An instance either owns its native
    /// memory (public constructors, or a copy made from an __Internal value) or only points at
    /// memory owned elsewhere (__CreateInstance from a pointer).
    /// </summary>
    internal unsafe class Composition : OMSp_managed_linux.OMSpWrapper.AssociationEnd, System.IDisposable
    {
        /// <summary>
        /// Mirrors the native object: a vtable pointer at offset 0 followed by two pointer fields,
        /// 24 bytes in all. Size must match the native class, because
        /// AllocHGlobal(sizeof(__Internal)) is all the memory the native constructors receive.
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

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Composition@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Composition@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1Composition@OMSpWrapper@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance, int delete);

            /// <summary>
            /// Returns a byte from the native call; the public BaseComposition passes a null
            /// managedComposition as IntPtr.Zero.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?BaseComposition@Composition@OMSpWrapper@@QEAAEPEAV12@@Z")]
            internal static extern byte BaseComposition(global::System.IntPtr __instance, global::System.IntPtr managedComposition);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ComposedClassRID@Composition@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint ComposedClassRID(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?get_base_comp_ptr@Composition@OMSpWrapper@@QEBAPEAV12@XZ")]
            internal static extern global::System.IntPtr GetBaseCompPtr(global::System.IntPtr __instance);
        }

        /// <summary>
        /// The hook delegates are kept in static fields so they stay reachable. The function
        /// pointers made from them are only usable while the delegates have not been collected.
        /// </summary>
        private static OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;

        private static OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;

        /// <summary>
        /// Shared by every instance that gets thunks: one native table of two thunk pointers, built
        /// on the first SetupVTables call that is not destructor-only.
        /// </summary>
        private static void*[] __ManagedVTables;

        private static void*[] _Thunks;

        /// <summary>
        /// Wraps an existing native pointer without taking ownership and without adding it to
        /// NativeToManagedMap here. The protected constructor records the current vtable, so
        /// SetupVTables later leaves it untouched.
        /// </summary>
        internal static global::OMSp_managed_linux.OMSpWrapper.Composition __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.Composition((global::OMSp_managed_linux.OMSpWrapper.Composition.__Internal*) native, skipVTables);
        }

        internal static new global::OMSp_managed_linux.OMSpWrapper.Composition __CreateInstance(global::OMSp_managed_linux.OMSpWrapper.Composition.__Internal native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.Composition(native, skipVTables);
        }

        /// <summary>
        /// Allocates 24 bytes of unmanaged memory and runs the native copy constructor on the
        /// address of the by-value parameter. The returned block is a native copy that does not
        /// depend on the caller's struct.
        /// </summary>
        private static void* __CopyValue(global::OMSp_managed_linux.OMSpWrapper.Composition.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.Composition.__Internal));
            global::OMSp_managed_linux.OMSpWrapper.Composition.__Internal.cctor(ret, new global::System.IntPtr(&native));
            return ret.ToPointer();
        }

        private Composition(global::OMSp_managed_linux.OMSpWrapper.Composition.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The base receives null, so AssociationEnd sets up no native memory of its own. With a
        /// null pointer, the public constructors fill __Instance themselves. Recording the present
        /// vtable here marks a wrapped pointer as already set up.
        /// </summary>
        protected Composition(void* native, bool skipVTables = false)
            : base((global::OMSp_managed_linux.OMSpWrapper.AssociationEnd.__Internal*) null)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public Composition()
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.Composition.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            global::OMSp_managed_linux.OMSpWrapper.Composition.__Internal.ctor(__Instance + __PointerAdjustment);
            // The argument is true only when the runtime type is exactly Composition, and then
            // SetupVTables just saves the native vtable. A subclass gets the thunk table, so
            // native code reaches its overrides of SetObject and SetObject1.
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.Composition");
        }

        public Composition(global::OMSp_managed_linux.OMSpWrapper.Composition _0)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.Composition.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // A C++ reference cannot be null, so a null source throws before the native copy
            // constructor runs.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = _0.__Instance;
            global::OMSp_managed_linux.OMSpWrapper.Composition.__Internal.cctor(__Instance + __PointerAdjustment, __arg0);
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.Composition");
        }

        public unsafe override long SetObject(global::OMSp_managed_linux.OMSpWrapper.Object @object)
        {
            var __ret = base.SetObject(@object);
            return __ret;
        }

        public unsafe override long SetObject1(IntPtr @object)
        {
            var __ret = base.SetObject1(@object);
            return __ret;
        }

        public byte BaseComposition(global::OMSp_managed_linux.OMSpWrapper.Composition managedComposition)
        {
            var __arg0 = ReferenceEquals(managedComposition, null) ? global::System.IntPtr.Zero : managedComposition.__Instance;
            var __ret = __Internal.BaseComposition((__Instance + __PointerAdjustment), __arg0);
            return __ret;
        }

        /// <summary>
        /// Each read calls into native code; nothing is cached.
        /// </summary>
        public uint ComposedClassRID
        {
            get
            {
                var __ret = __Internal.ComposedClassRID((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        /// <summary>
        /// Returns null for a null native pointer, the registered wrapper if NativeToManagedMap
        /// holds the pointer, or otherwise a new wrapper that does not own the native object.
        /// </summary>
        public global::OMSp_managed_linux.OMSpWrapper.Composition BaseCompPtr
        {
            get
            {
                var __ret = __Internal.GetBaseCompPtr((__Instance + __PointerAdjustment));
                global::OMSp_managed_linux.OMSpWrapper.Composition __result0;
                if (__ret == IntPtr.Zero) __result0 = null;
                else if (global::OMSp_managed_linux.OMSpWrapper.Composition.NativeToManagedMap.ContainsKey(__ret))
                    __result0 = (global::OMSp_managed_linux.OMSpWrapper.Composition) global::OMSp_managed_linux.OMSpWrapper.Composition.NativeToManagedMap[__ret];
                else __result0 = global::OMSp_managed_linux.OMSpWrapper.Composition.__CreateInstance(__ret);
                return __result0;
            }
        }

        /// <summary>
        /// Entry point for native calls through thunk slot 0. It maps __instance back to its
        /// wrapper and throws if none is registered. It turns the native object pointer into an
        /// Object wrapper: null for IntPtr.Zero, an already mapped wrapper, or a new non-owning
        /// one. It then calls the virtual SetObject.
        /// </summary>
        private static long _SetObjectDelegateHook(IntPtr __instance, IntPtr @object)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (Composition) NativeToManagedMap[__instance];
            // For an owned instance, SetupVTables returns at once because __OriginalVTables is
            // already set by the constructor that created it.
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            global::OMSp_managed_linux.OMSpWrapper.Object __result0;
            if (@object == IntPtr.Zero) __result0 = null;
            else if (global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap.ContainsKey(@object))
                __result0 = global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap[@object];
            else __result0 = global::OMSp_managed_linux.OMSpWrapper.Object.__CreateInstance(@object);
            var __ret = __target.SetObject(__result0);
            return __ret;
        }

        private static long _SetObject1DelegateHook(IntPtr __instance, IntPtr @object)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (Composition) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            var __ret = __target.SetObject1(@object);
            return __ret;
        }

        /// <summary>
        /// Runs its body once per instance, since a non-null __OriginalVTables means the vtable was
        /// already saved. The thunks and table are static, so they are built on the first full call
        /// and reused afterwards. The last step writes the shared table's address over the object's
        /// vtable pointer at offset 0.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            if (destructorOnly) return;

            if (_Thunks == null)
            {
                // Slot 0 holds the SetObject hook and slot 1 the SetObject1 hook; the table
                // entries below copy them in that order.
                _Thunks = new void*[2];

                _SetObjectDelegateInstance = _SetObjectDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_SetObjectDelegateInstance).ToPointer();

                _SetObject1DelegateInstance = _SetObject1DelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_SetObject1DelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Two 8-byte pointer slots, one per thunk.
                var vfptrPtr = Marshal.AllocHGlobal(8 * 2);
                __ManagedVTables[0] = vfptrPtr.ToPointer();
                ((void**) vfptrPtr)[0] = _Thunks[0];

                ((void**) vfptrPtr)[1] = _Thunks[1];

            }

            ((void**) (__Instance + 0))[0] = __ManagedVTables[0];
        }
    }
}
