/*
 * Wraps a native container that derives from the Object wrapper and hands out response extensions
 * through GetResponseExtensions. Its 24-byte native block starts with a vtable pointer. When a
 * managed subclass is constructed, SetupVTables swaps that pointer for a shared two-slot table of
 * delegate thunks, so native virtual calls through those slots enter _SetObjectDelegateHook and
 * _SetObject1DelegateHook. Each hook finds the wrapper for the calling native address in
 * NativeToManagedMap and dispatches to the managed SetObject or SetObject1.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        using EnumUnderlyingType = System.Int32;

        internal unsafe class ResponseExtensionContainer : global::OMSp_managed_linux.OMSpWrapper.Object, IDisposable
        {
            /// <summary>
            /// Layout: vtable pointer at offset 0, followed by two pointers at 8 and 16, 24 bytes
            /// in all.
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
                    EntryPoint="??0ResponseExtensionContainer@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0ResponseExtensionContainer@OMSpWrapper@@QEAA@AEBV01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??1ResponseExtensionContainer@OMSpWrapper@@QEAA@XZ")]
                internal static extern void dtor(global::System.IntPtr __instance, int delete);

                /// <summary>
                /// Both out arguments are raw pointers that the native side reads or writes. The
                /// long result is passed back unchanged.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetResponseExtensions@ResponseExtensionContainer@OMSpWrapper@@QEAA_JPEAPEAXAEAH@Z")]
                internal static extern long GetResponseExtensions(global::System.IntPtr __instance, void** extensions, int* extensions_len);
            }

            /// <summary>
            /// Wraps an existing address without owning it. Because the pointer constructor records
            /// the original vtable, SetupVTables later returns at once for such wrappers.
            /// </summary>
            internal new static ResponseExtensionContainer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new ResponseExtensionContainer(native.ToPointer(), skipVTables);
            }

            internal new static ResponseExtensionContainer __CreateInstance(ResponseExtensionContainer.__Internal native, bool skipVTables = false)
            {
                return new ResponseExtensionContainer(native, skipVTables);
            }

            private static void* __CopyValue(ResponseExtensionContainer.__Internal native)
            {
                var ret = Marshal.AllocHGlobal(sizeof(ResponseExtensionContainer.__Internal));
                // Runs the native copy constructor from the address of the by-value parameter
                // instead of copying bits. That parameter is a local, so it needs no pinning.
                ResponseExtensionContainer.__Internal.cctor(ret, new global::System.IntPtr(&native));
                return ret.ToPointer();
            }

            private ResponseExtensionContainer(ResponseExtensionContainer.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            /// <summary>
            /// Passes null to the base constructor so the base does no setup of its own, leaving
            /// allocation and vtable work to this class.
            /// </summary>
            protected ResponseExtensionContainer(void* native, bool skipVTables = false)
                : base((void*) null)
            {
                __PointerAdjustment = 0;
                if (native == null)
                    return;
                __Instance = new global::System.IntPtr(native);
                // Records the native object's first word, its vtable pointer, which also marks the
                // wrapper as already set up.
                __OriginalVTables = new void*[] { ((void**) (__Instance + 0))[0] };
            }

            public ResponseExtensionContainer()
                : this((void*) null)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.ResponseExtensionContainer.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                global::OMSp_managed_linux.OMSpWrapper.ResponseExtensionContainer.__Internal.ctor((__Instance + __PointerAdjustment));
                // The flag is true only when the runtime type is exactly this class. In that case
                // only the original vtable is recorded. For a subclass, the names differ, so the
                // managed table is installed and native calls through the two slots reach the
                // subclass's overrides.
                SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.ResponseExtensionContainer");
            }

            public ResponseExtensionContainer(global::OMSp_managed_linux.OMSpWrapper.ResponseExtensionContainer _0)
                : this((void*) null)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.ResponseExtensionContainer.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                if (ReferenceEquals(_0, null))
                    throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
                var __arg0 = _0.__Instance;
                global::OMSp_managed_linux.OMSpWrapper.ResponseExtensionContainer.__Internal.cctor((__Instance + __PointerAdjustment), __arg0);
                SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.ResponseExtensionContainer");
            }

            public long GetResponseExtensions(void** extensions, ref int extensions_len)
            {
                // Pins extensions_len so native code can write through its address. The pointer is
                // valid only inside this block.
                fixed (int* __len = &extensions_len)
                {
                    return __Internal.GetResponseExtensions((__Instance + __PointerAdjustment), extensions, __len);
                }
            }

            public override long SetObject1(global::System.IntPtr @object)
            {
                return base.SetObject1(@object);
            }

            /// <summary>
            /// The static field keeps the delegate alive, because native code holds only the raw
            /// function pointer taken from it.
            /// </summary>
            private static global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;

            private static long _SetObjectDelegateHook(global::System.IntPtr __instance, global::System.IntPtr obj_ptr)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                // The cast throws InvalidCastException if the address belongs to a wrapper of
                // another type.
                var __target = (ResponseExtensionContainer) NativeToManagedMap[__instance];
                // For owning wrappers this runs SetupVTables again, which returns early once the
                // original table has been recorded.
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                global::OMSp_managed_linux.OMSpWrapper.Object obj_;
                // A zero address becomes null, a registered address reuses its existing wrapper,
                // and any other address gets a new non-owning wrapper.
                if (obj_ptr == IntPtr.Zero) obj_ = null;
                else if (global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap.ContainsKey(obj_ptr))
                    obj_ = global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap[obj_ptr];
                else obj_ = global::OMSp_managed_linux.OMSpWrapper.Object.__CreateInstance(obj_ptr);
                return __target.SetObject(obj_);
            }

            private static global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;

            private static long _SetObject1DelegateHook(global::System.IntPtr __instance, global::System.IntPtr @object)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (ResponseExtensionContainer) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                return __target.SetObject1(@object);
            }

            private static void*[] __ManagedVTables;
            private static void*[] _Thunks;

            private void SetupVTables(bool destructorOnly = false)
            {
                // Runs at most once per instance. Both the pointer constructor and an earlier call
                // set __OriginalVTables.
                if (__OriginalVTables != null)
                    return;

                __OriginalVTables = new void*[] { ((void**) (__Instance + 0))[0] };

                if (destructorOnly)
                    return;

                // The thunks are built once for the whole class and then shared by every instance.
                if (_Thunks == null)
                {
                    _Thunks = new void*[2];
                    _SetObjectDelegateInstance += _SetObjectDelegateHook;
                    _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_SetObjectDelegateInstance).ToPointer();
                    _SetObject1DelegateInstance += _SetObject1DelegateHook;
                    _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_SetObject1DelegateInstance).ToPointer();
                }

                if (__ManagedVTables == null)
                {
                    __ManagedVTables = new void*[1];
                    // 2 slots × 8 bytes = 16 bytes. Offset 0 holds the SetObject thunk and offset
                    // 8 holds the SetObject1 thunk, in that order.
                    var native = Marshal.AllocHGlobal(2 * 8);
                    __ManagedVTables[0] = native.ToPointer();
                    *(void**) (native + 0) = _Thunks[0];
                    *(void**) (native + 8) = _Thunks[1];
                }

                ((void**) (__Instance + 0))[0] = __ManagedVTables[0];
            }
        }
    }
}
