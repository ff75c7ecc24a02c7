/*
 * Wraps a native TypeInfoContainer object with the same lifecycle as TypeInfo. The wrapper points
 * at a 24-byte native block, which is owned and registered in NativeToManagedMap when allocated
 * here, or adopted without ownership when created from a pointer. Its own native calls set and
 * read the member sort mode. Subclasses get a managed vtable of two thunks, so native calls on the
 * SetObject and SetObject1 slots reach the static hooks and then the managed overrides.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    internal unsafe class TypeInfoContainer : global::OMSp_managed_linux.OMSpWrapper.Object, IDisposable
    {
        /// <summary>
        /// Mirrors the 24-byte native layout: the vtable pointer at 0 and two pointer fields at 8
        /// and 16. Every constructor allocates this size.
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
                EntryPoint="??0TypeInfoContainer@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0TypeInfoContainer@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1TypeInfoContainer@OMSpWrapper@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance, int delete);

            /// <summary>
            /// mode is passed as a raw uint with no range check on the managed side.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetMemberSortMode@TypeInfoContainer@OMSpWrapper@@QEAA_JI@Z")]
            internal static extern long SetMemberSortMode(global::System.IntPtr __instance, uint mode);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetMemberSortMode@TypeInfoContainer@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetMemberSortMode(global::System.IntPtr __instance);
        }

        /// <summary>
        /// Static fields keep the hook delegates alive while native code holds function pointers
        /// made from them.
        /// </summary>
        static global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;

        static global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;

        /// <summary>
        /// Wraps an existing native object without copying, owning or registering it.
        /// </summary>
        internal static new global::OMSp_managed_linux.OMSpWrapper.TypeInfoContainer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.TypeInfoContainer(native.ToPointer(), skipVTables);
        }

        internal static global::OMSp_managed_linux.OMSpWrapper.TypeInfoContainer __CreateInstance(global::OMSp_managed_linux.OMSpWrapper.TypeInfoContainer.__Internal native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.TypeInfoContainer(native, skipVTables);
        }

        /// <summary>
        /// Copy-constructs the by-value struct into newly allocated unmanaged memory, which
        /// outlives the parameter.
        /// </summary>
        static void* __CopyValue(global::OMSp_managed_linux.OMSpWrapper.TypeInfoContainer.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.TypeInfoContainer.__Internal));
            global::OMSp_managed_linux.OMSpWrapper.TypeInfoContainer.__Internal.cctor(ret, new global::System.IntPtr(&native));
            return ret.ToPointer();
        }

        /// <summary>
        /// Ownership and registration are set here because this path allocated the memory.
        /// </summary>
        private TypeInfoContainer(global::OMSp_managed_linux.OMSpWrapper.TypeInfoContainer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// With null it leaves __Instance for the public constructors to fill. With a pointer it
        /// saves the existing vtable, so SetupVTables later does nothing and the object keeps
        /// native dispatch.
        /// </summary>
        protected TypeInfoContainer(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// The native constructor must run before SetupVTables reads the vtable pointer. Only
        /// subclasses, not an exact TypeInfoContainer, get the managed thunk table.
        /// </summary>
        public TypeInfoContainer()
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.TypeInfoContainer.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor((__Instance + __PointerAdjustment));
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.TypeInfoContainer");
        }

        /// <summary>
        /// Copy constructor; a null source is rejected because the native copy constructor takes a
        /// reference.
        /// </summary>
        public TypeInfoContainer(global::OMSp_managed_linux.OMSpWrapper.TypeInfoContainer _0)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.TypeInfoContainer.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = _0.__Instance;
            __Internal.cctor((__Instance + __PointerAdjustment), __arg0);
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.TypeInfoContainer");
        }

        public override long SetObject(global::OMSp_managed_linux.OMSpWrapper.Object @object)
        {
            return base.SetObject(@object);
        }

        /// <summary>
        /// Returns the native long result unchanged; MemberSortMode reads the stored mode back.
        /// </summary>
        public long SetMemberSortMode(uint mode)
        {
            var __ret = __Internal.SetMemberSortMode((__Instance + __PointerAdjustment), mode);
            return __ret;
        }

        public uint MemberSortMode
        {
            get
            {
                var __ret = __Internal.GetMemberSortMode((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        /// <summary>
        /// Slot 0 hook: finds the wrapper by native pointer or throws. A zero object pointer
        /// becomes null, a registered pointer reuses its wrapper, and any other pointer gets a new
        /// Object wrapper.
        /// </summary>
        static long _SetObjectDelegateHook(global::System.IntPtr __instance, global::System.IntPtr @object)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (global::OMSp_managed_linux.OMSpWrapper.TypeInfoContainer) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            var __ret = __target.SetObject(@object == global::System.IntPtr.Zero ? null : NativeToManagedMap.ContainsKey(@object) ? NativeToManagedMap[@object] : global::OMSp_managed_linux.OMSpWrapper.Object.__CreateInstance(@object));
            return __ret;
        }

        /// <summary>
        /// Slot 1 hook: forwards the raw pointer unwrapped.
        /// </summary>
        static long _SetObject1DelegateHook(global::System.IntPtr __instance, global::System.IntPtr obj_ptr)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (global::OMSp_managed_linux.OMSpWrapper.TypeInfoContainer) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            var __ret = __target.SetObject1(obj_ptr);
            return __ret;
        }

        /// <summary>
        /// One shared managed table of two entries, built once per class.
        /// </summary>
        static void*[] __ManagedVTables;

        static void*[] _Thunks;

        /// <summary>
        /// Returns early if the original table is saved. With destructorOnly it only records the
        /// native vtable. Otherwise it builds two thunks and a 16-byte table (2 × 8) once, then
        /// points this object's vtable at it.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[]{*(void**)(__Instance + 0)};
            if (destructorOnly)
                return;

            if (_Thunks == null)
            {
                // Thunk order must match the native slot order: 0 for SetObject, 1 for SetObject1.
                _Thunks = new void*[2];
                _SetObjectDelegateInstance += _SetObjectDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_SetObjectDelegateInstance).ToPointer();
                _SetObject1DelegateInstance += _SetObject1DelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_SetObject1DelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                var vfptr0 = Marshal.AllocHGlobal(2 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**) vfptr0)[0] = _Thunks[0];
                ((void**) vfptr0)[1] = _Thunks[1];
            }
            *(void**)(__Instance + 0) = __ManagedVTables[0];
        }
    }
}
