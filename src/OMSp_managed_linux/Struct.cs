/*
 * Wraps a 24-byte native C++ object in a managed class derived from Object and forwards each call
 * to wrapper_native with the object's native address. An instance either owns an AllocHGlobal
 * block, built by the native default or copy constructor, or only wraps a pointer passed to
 * __CreateInstance. Owned instances are registered in the inherited NativeToManagedMap. The static
 * hooks rely on that map to find the managed object when native code makes a virtual call. For
 * managed subclasses, SetupVTables swaps the object's vtable pointer for a shared two-slot table
 * of delegate thunks that lead back into SetObject and SetObject1.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        internal unsafe class Struct : OMSp_managed_linux.OMSpWrapper.Object, IDisposable
        {
            /// <summary>
            /// Must match the native object's layout: the vtable pointer at offset 0, then two
            /// pointers at 8 and 16, so sizeof gives the 24 bytes allocated per owned instance.
            /// Offset 0 is the word the pointer constructor reads and SetupVTables overwrites.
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
                    EntryPoint="??0Struct@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0Struct@OMSpWrapper@@QEAA@AEBV01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??1Struct@OMSpWrapper@@QEAA@XZ")]
                internal static extern void dtor(global::System.IntPtr __instance, int delete);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetModificationTime@Struct@OMSpWrapper@@QEAA_J_K@Z")]
                internal static extern long SetModificationTime(global::System.IntPtr __instance, ulong modificationTime);

                /// <summary>
                /// I1 reads the result as one byte to match a C++ bool; without it, the default
                /// marshalling would treat the return as a four-byte BOOL.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetFirstVariableType@Struct@OMSpWrapper@@QEAA_NPEAVVariableType@2@@Z")]
                [return: MarshalAsAttribute(UnmanagedType.I1)]
                internal static extern bool GetFirstVariableType(global::System.IntPtr __instance, global::System.IntPtr vt);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetMemberVariableTypeFromAID@Struct@OMSpWrapper@@QEAA_NIPEAVVariableType@2@@Z")]
                [return: MarshalAsAttribute(UnmanagedType.I1)]
                internal static extern bool GetMemberVariableTypeFromAID(global::System.IntPtr __instance, uint aid, global::System.IntPtr vt);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?AssignToBlob@Struct@OMSpWrapper@@QEAA_JPEAVObject@2@I@Z")]
                internal static extern long AssignToBlob(global::System.IntPtr __instance, global::System.IntPtr objectBlob, uint variableAID);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?StructLength@Struct@OMSpWrapper@@QEAAIXZ")]
                internal static extern uint StructLength(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?ModificationTime@Struct@OMSpWrapper@@QEAA_KXZ")]
                internal static extern ulong ModificationTime(global::System.IntPtr __instance);
            }

            /// <summary>
            /// Wraps an existing native object without copying it, without taking ownership and
            /// without adding it to NativeToManagedMap, so the hooks cannot find this wrapper
            /// through the map.
            /// </summary>
            internal static new Struct __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new Struct(native.ToPointer(), skipVTables);
            }

            internal new static Struct __CreateInstance(__Internal native, bool skipVTables = false)
            {
                return new Struct(native, skipVTables);
            }

            /// <summary>
            /// Allocates 24 bytes and runs the native copy constructor from the address of the
            /// parameter's stack copy, so the copy is made while that value is still in scope; the
            /// caller owns the returned block.
            /// </summary>
            private static void* __CopyValue(__Internal native)
            {
                var ret = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.Struct.__Internal));
                global::OMSp_managed_linux.OMSpWrapper.Struct.__Internal.cctor(ret,  new IntPtr(&native));
                return ret.ToPointer();
            }

            /// <summary>
            /// The chained pointer constructor already records the copy's vtable pointer, so no
            /// managed vtable is ever installed for this instance; only ownership and registration
            /// are added here.
            /// </summary>
            private Struct(__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            /// <summary>
            /// Every public constructor starts here with null, which only zeroes the adjustment and
            /// returns. With a real pointer it wraps that address and saves its first word, the
            /// native vtable pointer, so any later SetupVTables call on this wrapper returns at its
            /// first check.
            /// </summary>
            protected Struct(void* native, bool skipVTables = false)
                : base((void*) null)
            {
                __PointerAdjustment = 0;
                if (native == null)
                    return;
                __Instance = new IntPtr(native);
                __OriginalVTables = new void*[] { ((void**) __Instance.ToPointer())[0] };
            }

            /// <summary>
            /// Registration comes before SetupVTables, and that order matters: the hooks throw when
            /// the native this pointer is missing from the map.
            /// </summary>
            public Struct()
                : this((void*) null)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.Struct.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                global::OMSp_managed_linux.OMSpWrapper.Struct.__Internal.ctor(__Instance + __PointerAdjustment);
                // destructorOnly is true only when the runtime type is exactly Struct, so a plain
                // Struct keeps its native vtable and merely records it; any subclass gets false
                // and has its vtable pointer replaced with the managed thunks.
                SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.Struct");
            }

            /// <summary>
            /// _0 stands for a C++ reference, so null is rejected; otherwise _0's native address
            /// feeds the native copy constructor, and vtable setup follows the same exact-type
            /// rule.
            /// </summary>
            public Struct(global::OMSp_managed_linux.OMSpWrapper.Struct _0)
                : this((void*) null)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.Struct.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                if (ReferenceEquals(_0, null))
                    throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
                var __arg0 = _0.__Instance;
                global::OMSp_managed_linux.OMSpWrapper.Struct.__Internal.cctor(__Instance + __PointerAdjustment, __arg0);
                SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.Struct");
            }

            /// <summary>
            /// These overrides only forward to the base, but the hooks call them virtually, so a
            /// subclass that overrides them receives native virtual calls once its vtable is
            /// replaced.
            /// </summary>
            public override global::System.Int64 SetObject1(global::System.IntPtr @object)
            {
                return base.SetObject1(@object);
            }

            public override global::System.Int64 SetObject(global::OMSp_managed_linux.OMSpWrapper.Object @object)
            {
                return base.SetObject(@object);
            }

            public global::System.Int64 SetModificationTime(ulong modificationTime)
            {
                var __ret = __Internal.SetModificationTime(__Instance + __PointerAdjustment, modificationTime);
                return __ret;
            }

            public bool GetFirstVariableType(global::OMSp_managed_linux.OMSpWrapper.VariableType vt)
            {
                // A null vt is sent as a zero pointer rather than throwing; the same rule holds
                // for GetMemberVariableTypeFromAID and AssignToBlob.
                var __arg0 = vt is null ? global::System.IntPtr.Zero : vt.__Instance;
                var __ret = __Internal.GetFirstVariableType(__Instance + __PointerAdjustment, __arg0);
                return __ret;
            }

            public bool GetMemberVariableTypeFromAID(uint aid, global::OMSp_managed_linux.OMSpWrapper.VariableType vt)
            {
                var __arg1 = vt is null ? global::System.IntPtr.Zero : vt.__Instance;
                var __ret = __Internal.GetMemberVariableTypeFromAID(__Instance + __PointerAdjustment, aid, __arg1);
                return __ret;
            }

            public global::System.Int64 AssignToBlob(global::OMSp_managed_linux.OMSpWrapper.Object objectBlob, uint variableAID)
            {
                var __arg0 = objectBlob is null ? global::System.IntPtr.Zero : objectBlob.__Instance;
                var __ret = __Internal.AssignToBlob(__Instance + __PointerAdjustment, __arg0, variableAID);
                return __ret;
            }

            public uint StructLength
            {
                get
                {
                    var __ret = __Internal.StructLength(__Instance + __PointerAdjustment);
                    return __ret;
                }
            }

            public ulong ModificationTime
            {
                get
                {
                    var __ret = __Internal.ModificationTime(__Instance + __PointerAdjustment);
                    return __ret;
                }
            }

            /// <summary>
            /// Static so the delegate stays reachable: the managed vtable holds a raw pointer from
            /// GetFunctionPointerForDelegate, and a collected delegate would leave that pointer
            /// dangling.
            /// </summary>
            private static Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;

            /// <summary>
            /// Native calls through slot 0 land here. It maps the native this pointer back to its
            /// wrapper and throws if none is registered. It then converts the argument: zero
            /// becomes null, a registered pointer reuses its wrapper, and any other pointer gets a
            /// new non-owning Object wrapper.
            /// </summary>
            private static long _SetObjectDelegateHook(global::System.IntPtr __instance, global::System.IntPtr @object)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (Struct) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                global::OMSp_managed_linux.OMSpWrapper.Object __marshal_object;
                if (@object == IntPtr.Zero)
                    __marshal_object = null;
                else if (NativeToManagedMap.ContainsKey(@object))
                    __marshal_object = global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap[@object];
                else
                    __marshal_object = global::OMSp_managed_linux.OMSpWrapper.Object.__CreateInstance(@object);
                var __ret = __target.SetObject(__marshal_object);
                return __ret;
            }

            private static Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;

            /// <summary>
            /// Slot 1 counterpart: the lookup is the same, but the object pointer reaches
            /// SetObject1 as a raw IntPtr with no wrapping.
            /// </summary>
            private static long _SetObject1DelegateHook(global::System.IntPtr __instance, global::System.IntPtr @object)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (Struct) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                var __ret = __target.SetObject1(@object);
                return __ret;
            }

            private static void*[] __ManagedVTables;
            private static void*[] _Thunks;

            /// <summary>
            /// Runs at most once per instance, because a recorded original vtable ends it at the
            /// first check. The thunk array and the table are static and are built on the first
            /// call that gets past destructorOnly, then shared by every hooked instance.
            /// </summary>
            private void SetupVTables(bool destructorOnly = false)
            {
                if (__OriginalVTables != null)
                    return;

                var native = (void**) __Instance.ToPointer();
                __OriginalVTables = new void*[] { native[0] };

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

                if (__ManagedVTables == null)
                {
                    __ManagedVTables = new void*[1];
                    // Two 8-byte slots, one per 64-bit function pointer; this shared block is not
                    // freed in this class.
                    var vfptr0 = Marshal.AllocHGlobal(2 * 8);
                    __ManagedVTables[0] = vfptr0.ToPointer();
                    ((void**) vfptr0.ToPointer())[0] = _Thunks[0];
                    ((void**) vfptr0.ToPointer())[1] = _Thunks[1];
                }

                // Overwrites the vfptr_Object word, so native virtual calls on this object index
                // into the managed table: slot 0 reaches SetObject and slot 1 reaches SetObject1.
                native[0] = __ManagedVTables[0];
            }
        }
    }
}
