/*
 * Wraps a native association-end object from the wrapper_native library so managed code can
 * create, copy and query it through P/Invoke. Each managed instance holds the address of a 24-byte
 * native block in __Instance. Every property and method adds __PointerAdjustment, which is set to
 * 0 here, to that address and passes the result as the first argument of a matching extern in
 * __Internal. Instances come either from the public constructors, which allocate and construct the
 * native block themselves and own it, or from __CreateInstance, which wraps an existing address or
 * copies a struct value. Owning constructors register the object in NativeToManagedMap.
 * SetupVTables can then replace the native vtable pointer with one whose two slots call back into
 * the managed SetObject and SetObject1 overrides through the static hook methods.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Adds association-end queries on top of the base Object wrapper. SetObject and SetObject1 are
    /// the only virtual members, and they are the targets the managed vtable routes native calls
    /// to.
    /// </summary>
    internal unsafe class AssociationEnd : global::OMSp_managed_linux.OMSpWrapper.Object, IDisposable
    {
        /// <summary>
        /// Mirrors the native object's memory layout. Three pointer-sized fields at offsets 0, 8
        /// and 16 give the 24-byte size that both the constructors and __CopyValue allocate. If
        /// this size were smaller than the native class, the native constructor would write past
        /// the allocation.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            /// <summary>
            /// Native vtable pointer; SetupVTables reads it into __OriginalVTables and may
            /// overwrite it with the managed vtable.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_Object;

            /// <summary>
            /// Kept only to fix the layout and size; no managed member here reads this field or the
            /// next one.
            /// </summary>
            [FieldOffset(8)]
            internal global::System.IntPtr m_obj_ptr;

            [FieldOffset(16)]
            internal global::System.IntPtr m_notification_list_ptr;

            /// <summary>
            /// Native default constructor; it runs on memory the caller has already allocated and
            /// fills it in, including the vtable pointer at offset 0.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0AssociationEnd@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Native copy constructor: builds the object at __instance from the object at address
            /// _0. Both the public copy constructor and __CopyValue use it.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0AssociationEnd@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1AssociationEnd@OMSpWrapper@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance, int delete);

            /// <summary>
            /// The remaining externs all take the native instance address first, and an object
            /// argument is passed as its native address. Results come back unconverted, except the
            /// bool ones, where the I1 return attribute reads a single byte.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetOppositeEnd@AssociationEnd@OMSpWrapper@@QEAAEPEAV12@@Z")]
            internal static extern byte GetOppositeEnd(global::System.IntPtr __instance, global::System.IntPtr managed_associationend);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetAssociatedClass@AssociationEnd@OMSpWrapper@@QEAAEPEAVClass@2@@Z")]
            internal static extern byte GetAssociatedClass(global::System.IntPtr __instance, global::System.IntPtr unmanagedclass);

            /// <summary>
            /// Takes an unsigned rid and returns a signed 64-bit value, which the wrapper method
            /// hands back unchanged.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetOppositeEndRID@AssociationEnd@OMSpWrapper@@QEAA_JI@Z")]
            internal static extern long SetOppositeEndRID(global::System.IntPtr __instance, uint rid);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetMaxCardinality@AssociationEnd@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetMaxCardinality(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetMaxCardinality@AssociationEnd@OMSpWrapper@@QEAAXI@Z")]
            internal static extern void SetMaxCardinality(global::System.IntPtr __instance, uint max);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetMinCardinality@AssociationEnd@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetMinCardinality(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetMinCardinality@AssociationEnd@OMSpWrapper@@QEAAXI@Z")]
            internal static extern void SetMinCardinality(global::System.IntPtr __instance, uint min);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetQualifierAID@AssociationEnd@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetQualifierAID(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetQualifierAID@AssociationEnd@OMSpWrapper@@QEAAXI@Z")]
            internal static extern void SetQualifierAID(global::System.IntPtr __instance, uint aid);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?AID@AssociationEnd@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint AID(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?FlagAssociationFirstLink@AssociationEnd@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool FlagAssociationFirstLink(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?FlagAssociationBL@AssociationEnd@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool FlagAssociationBL(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?FlagAssociationChangableInErrorState@AssociationEnd@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool FlagAssociationChangableInErrorState(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?FlagAssociationChangableInRun@AssociationEnd@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool FlagAssociationChangableInRun(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?FlagAssociationClientReadOnly@AssociationEnd@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool FlagAssociationClientReadOnly(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?FlagAssociationPersistent@AssociationEnd@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool FlagAssociationPersistent(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?FlagAssociationProtectionNeedsLegitimization@AssociationEnd@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool FlagAssociationProtectionNeedsLegitimization(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?FlagAssociationProtectionNormalAccess@AssociationEnd@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool FlagAssociationProtectionNormalAccess(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?FlagAssociationServerOnly@AssociationEnd@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool FlagAssociationServerOnly(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?FlagAssociationUseGenericImplementation@AssociationEnd@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool FlagAssociationUseGenericImplementation(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?FlagAssociationCreatableByTransaction@AssociationEnd@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool FlagAssociationCreatableByTransaction(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?FlagAssociationIsHostRelevant@AssociationEnd@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool FlagAssociationIsHostRelevant(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsComposition@AssociationEnd@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsComposition(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsRoleA@AssociationEnd@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsRoleA(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?NumberOfConfiguredBit@AssociationEnd@OMSpWrapper@@QEAAHXZ")]
            internal static extern int NumberOfConfiguredBit(global::System.IntPtr __instance);
        }

        /// <summary>
        /// These static fields keep the hook delegates reachable for the life of the process.
        /// GetFunctionPointerForDelegate does not keep its delegate alive, so locals could be
        /// collected while native code still holds the thunk addresses.
        /// </summary>
        private static global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;

        private static global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;
        /// <summary>
        /// One managed vtable, shared by every instance that installs it; SetupVTables fills it the
        /// first time it is needed.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Function pointers for the two hooks, in vtable slot order: index 0 is SetObject and
        /// index 1 is SetObject1.
        /// </summary>
        private static void*[] _Thunks;

        /// <summary>
        /// Wraps an existing native address without copying it or taking ownership. The protected
        /// constructor records the current vtable pointer, so a later SetupVTables call returns at
        /// once and the native vtable stays in place.
        /// </summary>
        internal static new AssociationEnd __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new AssociationEnd((__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Wraps a struct value by copying it into a new native block that the new object owns.
        /// </summary>
        internal static AssociationEnd __CreateInstance(global::OMSp_managed_linux.OMSpWrapper.AssociationEnd.__Internal native, bool skipVTables = false)
        {
            return new AssociationEnd(native, skipVTables);
        }

        /// <summary>
        /// Allocates a fresh block of the struct's size and runs the native copy constructor from
        /// the address of the by-value parameter. The returned block is therefore independent of
        /// the caller's struct.
        /// </summary>
        private static void* __CopyValue(AssociationEnd.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.AssociationEnd.__Internal));
            global::OMSp_managed_linux.OMSpWrapper.AssociationEnd.__Internal.cctor(ret, new global::System.IntPtr(&native));
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the copied block, then marks ownership and
        /// registers the address so the hooks can map it back to this object.
        /// </summary>
        private AssociationEnd(AssociationEnd.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Passes null to the base and adopts the given address itself. With a null address it
        /// leaves __Instance unset and __OriginalVTables null. The public constructors rely on
        /// that: they allocate afterwards and let SetupVTables capture the vtable.
        /// </summary>
        protected AssociationEnd(void* native, bool skipVTables = false)
            : base((global::OMSp_managed_linux.OMSpWrapper.Object.__Internal*) null)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Recording the vtable here marks the instance as already set up, so SetupVTables will
            // not swap in the managed vtable for a wrapped pointer.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Creates and owns a new native object. The block is allocated and registered in
        /// NativeToManagedMap first. The native constructor then writes the real vtable pointer at
        /// offset 0, and only after that can SetupVTables read it and possibly replace it.
        /// </summary>
        public AssociationEnd()
            : this((global::OMSp_managed_linux.OMSpWrapper.Object.__Internal*) null)
        {
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.AssociationEnd.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            global::OMSp_managed_linux.OMSpWrapper.AssociationEnd.__Internal.ctor((__Instance + __PointerAdjustment));
            // For an exact AssociationEnd the argument is true, so only the original vtable is
            // recorded. For a derived managed type FullName differs, the argument is false, and
            // the managed vtable is installed so native calls reach the subclass's overrides.
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.AssociationEnd");
        }

        /// <summary>
        /// Copy constructor: builds a new owned native object from the argument's native object
        /// through the native copy constructor.
        /// </summary>
        public AssociationEnd(global::OMSp_managed_linux.OMSpWrapper.AssociationEnd _0)
            : this((global::OMSp_managed_linux.OMSpWrapper.Object.__Internal*) null)
        {
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.AssociationEnd.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The native parameter is a reference, so a null argument is rejected with an
            // exception rather than passed as a zero address.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", @"Cannot be null because it is a C++ reference (&).");
            var __arg0 = ReferenceEquals(_0, null) ? global::System.IntPtr.Zero : _0.__Instance;
            global::OMSp_managed_linux.OMSpWrapper.AssociationEnd.__Internal.cctor((__Instance + __PointerAdjustment), __arg0);
            // Same choice as in the default constructor: the managed vtable is installed only for
            // derived managed types.
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.AssociationEnd");
        }

        /// <summary>
        /// Forwards to the base. The override exists so the hook's virtual call dispatches to the
        /// most-derived managed override, which a subclass can replace.
        /// </summary>
        public override long SetObject(global::OMSp_managed_linux.OMSpWrapper.Object @object)
        {
            return base.SetObject(@object);
        }

        public override long SetObject1(global::System.IntPtr @object)
        {
            return base.SetObject1(@object);
        }

        /// <summary>
        /// A null argument is passed as a zero address, and the native byte result is returned as
        /// it is.
        /// </summary>
        public byte GetOppositeEnd(global::OMSp_managed_linux.OMSpWrapper.AssociationEnd managed_associationend)
        {
            var __arg0 = ReferenceEquals(managed_associationend, null) ? global::System.IntPtr.Zero : managed_associationend.__Instance;
            var __ret = __Internal.GetOppositeEnd((__Instance + __PointerAdjustment), __arg0);
            return __ret;
        }

        /// <summary>
        /// Same pattern as GetOppositeEnd: the Class wrapper's native address, or zero for null,
        /// goes to native code.
        /// </summary>
        public byte GetAssociatedClass(global::OMSp_managed_linux.OMSpWrapper.Class unmanagedclass)
        {
            var __arg0 = ReferenceEquals(unmanagedclass, null) ? global::System.IntPtr.Zero : unmanagedclass.__Instance;
            var __ret = __Internal.GetAssociatedClass((__Instance + __PointerAdjustment), __arg0);
            return __ret;
        }

        /// <summary>
        /// Forwards the rid unchanged; there is no managed-side check on its value.
        /// </summary>
        public long SetOppositeEndRID(uint rid)
        {
            var __ret = __Internal.SetOppositeEndRID((__Instance + __PointerAdjustment), rid);
            return __ret;
        }

        /// <summary>
        /// The cardinality and qualifier properties are plain get/set pairs over the native
        /// accessors. No managed-side check relates MinCardinality to MaxCardinality.
        /// </summary>
        public uint MaxCardinality
        {
            get
            {
                var __ret = __Internal.GetMaxCardinality((__Instance + __PointerAdjustment));
                return __ret;
            }

            set
            {
                __Internal.SetMaxCardinality((__Instance + __PointerAdjustment), value);
            }
        }

        public uint MinCardinality
        {
            get
            {
                var __ret = __Internal.GetMinCardinality((__Instance + __PointerAdjustment));
                return __ret;
            }

            set
            {
                __Internal.SetMinCardinality((__Instance + __PointerAdjustment), value);
            }
        }

        public uint QualifierAID
        {
            get
            {
                var __ret = __Internal.GetQualifierAID((__Instance + __PointerAdjustment));
                return __ret;
            }

            set
            {
                __Internal.SetQualifierAID((__Instance + __PointerAdjustment), value);
            }
        }

        /// <summary>
        /// Read-only, because only a native getter is bound for AID.
        /// </summary>
        public uint AID
        {
            get
            {
                var __ret = __Internal.AID((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        /// <summary>
        /// Each flag property reads one native bool on every access. Nothing is cached, so the
        /// value reflects the native object's current state.
        /// </summary>
        public bool FlagAssociationFirstLink
        {
            get
            {
                var __ret = __Internal.FlagAssociationFirstLink((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public bool FlagAssociationBL
        {
            get
            {
                var __ret = __Internal.FlagAssociationBL((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public bool FlagAssociationChangableInErrorState
        {
            get
            {
                var __ret = __Internal.FlagAssociationChangableInErrorState((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public bool FlagAssociationChangableInRun
        {
            get
            {
                var __ret = __Internal.FlagAssociationChangableInRun((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public bool FlagAssociationClientReadOnly
        {
            get
            {
                var __ret = __Internal.FlagAssociationClientReadOnly((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public bool FlagAssociationPersistent
        {
            get
            {
                var __ret = __Internal.FlagAssociationPersistent((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public bool FlagAssociationProtectionNeedsLegitimization
        {
            get
            {
                var __ret = __Internal.FlagAssociationProtectionNeedsLegitimization((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public bool FlagAssociationProtectionNormalAccess
        {
            get
            {
                var __ret = __Internal.FlagAssociationProtectionNormalAccess((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public bool FlagAssociationServerOnly
        {
            get
            {
                var __ret = __Internal.FlagAssociationServerOnly((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public bool FlagAssociationUseGenericImplementation
        {
            get
            {
                var __ret = __Internal.FlagAssociationUseGenericImplementation((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public bool FlagAssociationCreatableByTransaction
        {
            get
            {
                var __ret = __Internal.FlagAssociationCreatableByTransaction((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public bool FlagAssociationIsHostRelevant
        {
            get
            {
                var __ret = __Internal.FlagAssociationIsHostRelevant((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public bool IsComposition
        {
            get
            {
                var __ret = __Internal.IsComposition((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public bool IsRoleA
        {
            get
            {
                var __ret = __Internal.IsRoleA((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        /// <summary>
        /// Returns the native int unchanged.
        /// </summary>
        public int NumberOfConfiguredBit
        {
            get
            {
                var __ret = __Internal.NumberOfConfiguredBit((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        #region Virtual table interop

        /// <summary>
        /// Native code reaches this method through vtable slot 0 with its own this pointer. The
        /// method maps that pointer back to the managed wrapper and throws if the address was never
        /// registered.
        /// </summary>
        private static long _SetObjectDelegateHook(global::System.IntPtr __instance, global::System.IntPtr @object)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (AssociationEnd) NativeToManagedMap[__instance];
            // For owned instances this calls SetupVTables, which returns at once whenever
            // __OriginalVTables is already set, as it is after any public constructor.
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            global::OMSp_managed_linux.OMSpWrapper.Object __result0;
            // Converts the native argument to a managed Object. Zero becomes null, an address
            // already registered reuses its wrapper, and any other address gets a new wrapper from
            // Object.__CreateInstance.
            if (@object == global::System.IntPtr.Zero)
                __result0 = null;
            else if (global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap.ContainsKey(@object))
                __result0 = global::OMSp_managed_linux.OMSpWrapper.Object.NativeToManagedMap[@object];
            else
                __result0 = global::OMSp_managed_linux.OMSpWrapper.Object.__CreateInstance(@object);
            // A virtual call, so a subclass override of SetObject runs here and its long result
            // goes back to native code.
            var __ret = __target.SetObject(__result0);
            return __ret;
        }

        /// <summary>
        /// Slot 1 counterpart of the hook above. The argument stays a raw IntPtr because SetObject1
        /// takes one, so no wrapper lookup is needed.
        /// </summary>
        private static long _SetObject1DelegateHook(global::System.IntPtr __instance, global::System.IntPtr @object)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (AssociationEnd) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            // A virtual call as well, so a subclass override of SetObject1 receives the native
            // pointer unchanged.
            var __ret = __target.SetObject1(@object);
            return __ret;
        }

        /// <summary>
        /// Installs the managed vtable at most once per instance. __OriginalVTables serves as the
        /// done marker: once it is set, later calls return without touching the object.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            // Saves the native vtable pointer from offset 0 before it can be overwritten.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            // When only the destructor case is wanted, the object keeps its native vtable and no
            // thunks are created.
            if (destructorOnly)
                return;

            // The thunks are built once per process and shared by all instances. Because the
            // static delegate fields start out null, += simply stores the hook.
            if (_Thunks == null)
            {
                _Thunks = new void*[2];
                _SetObjectDelegateInstance += _SetObjectDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_SetObjectDelegateInstance).ToPointer();
                _SetObject1DelegateInstance += _SetObject1DelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_SetObject1DelegateInstance).ToPointer();
            }

            // The managed vtable holds two 8-byte slots, 2 * 8 = 16 bytes, with the SetObject
            // thunk at offset 0 and the SetObject1 thunk at offset 8. Native code calls through
            // these slots by position, so their order must match the order of the virtual
            // functions in the native class. Once the table exists, the object's own vtable
            // pointer at offset 0 is overwritten with its address.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                var vfptr0 = Marshal.AllocHGlobal(2 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *((void**) (vfptr0 + 0)) = _Thunks[0];
                *((void**) (vfptr0 + 8)) = _Thunks[1];
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
        }
        #endregion
    }
}
