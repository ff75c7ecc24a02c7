/*
 * Wraps a native subscription held in unmanaged memory and forwards each call to a wrapper_native
 * export at the native address plus __PointerAdjustment, which the constructors set to 0. Public
 * construction allocates the 24-byte block, registers the wrapper in NativeToManagedMap under that
 * address, runs the native constructor, and then calls SetupVTables. For derived managed types,
 * SetupVTables swaps the object's vtable pointer for a shared two-slot table of thunks. Native
 * virtual calls then enter static hooks, which find the wrapper in the map and call its SetObject
 * or SetObject1.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>Public class<br/>
    /// Subscription handles attribute subscriptions. It serves as a container for<br/>
    /// subscription reference lists and is the main interface between user services and<br/>
    /// the OMS subsystem concerning subscription services.</summary>
    /// <remarks>This class encapsulates attributes and methods for dealing with subscription<br/>
    /// management.<br/>
    /// Instances of this class specify bundles of notifications. They determine which<br/>
    /// attributes or attribute ranges are to be notified how and when, and to<br/>
    /// whom the notifications are to be sent. Subscriptions are always associated<br/>
    /// with a certain server session (see class ServerSession respectively<br/>
    /// ClientSession). Typically, a service extends this class in order to adapt flow<br/>
    /// control behavior and linkage between subscribed attributes and OMS objects.</remarks>
    internal unsafe partial class Subscription : global::OMSp_managed_linux.OMSpWrapper.Object
    {
        /// <summary>
        /// Three 8-byte pointers fill the 24-byte Size. The vtable pointer is at offset 0, which is
        /// the word SetupVTables reads as the original table and later overwrites.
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
                EntryPoint="??0Subscription@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Subscription@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance,
                global::System.IntPtr _0);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1Subscription@OMSpWrapper@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance, int delete);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?AddAttributeReference@Subscription@OMSpWrapper@@QEAA_JAEAIIIIE_KI@Z")]
            internal static extern long AddAttributeReference(global::System.IntPtr __instance, uint* subscriptionReferenceHandle, uint targetRID, uint targetAID, uint containerRID, byte triggerAndTransmitMode, ulong userID, uint crc);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?AddAttributeSubrangeReference@Subscription@OMSpWrapper@@QEAA_JAEAIIQEAIIIE_KI@Z")]
            internal static extern long AddAttributeSubrangeReference(global::System.IntPtr __instance, uint* subscriptionReferenceHandle, uint targetRID, uint[] targetAddress, uint count, uint containerRID, byte triggerAndTransmitMode, ulong userID, uint crc);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetAttributeReferenceIterator@Subscription@OMSpWrapper@@QEAAXPEAVSubscriptionReferenceIterator@2@@Z")]
            internal static extern void GetAttributeReferenceIterator(global::System.IntPtr __instance, global::System.IntPtr iter);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetAttributeSubrangeReference@Subscription@OMSpWrapper@@QEAA_JIAEAIAEAPEAI00AEAEAEA_K0@Z")]
            internal static extern long GetAttributeSubrangeReference(global::System.IntPtr __instance, uint subscriptionReferenceHandle, uint* targetRID, uint** targetAddress, uint* count, uint* containerRID, byte* triggerAndTransmitMode, ulong* userID, uint* crc);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?UnlinkReceivedObjects@Subscription@OMSpWrapper@@QEAA_JPEAPEAXAEAG@Z")]
            internal static extern long UnlinkReceivedObjects(global::System.IntPtr __instance, void** objectList, ushort* storedObjectCount);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetCycleTime@Subscription@OMSpWrapper@@QEAA_JI@Z")]
            internal static extern long SetCycleTime(global::System.IntPtr __instance, uint cycle_time);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetCycleTime@Subscription@OMSpWrapper@@QEAA_JAEAI@Z")]
            internal static extern long GetCycleTime(global::System.IntPtr __instance, uint* cycle_time);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetDisabled@Subscription@OMSpWrapper@@QEAAX_N@Z")]
            internal static extern void SetDisabled(global::System.IntPtr __instance, bool value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetDisabledRemote@Subscription@OMSpWrapper@@QEAA_J_N@Z")]
            internal static extern long SetDisabledRemote(global::System.IntPtr __instance, bool disabled);

            /// <summary>
            /// set_var_rem_del arrives as a native function pointer built from a managed delegate.
            /// user_delegate is passed through without interpretation.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetDisabledRemoteCB@Subscription@OMSpWrapper@@QEAA_J_NP6AXPEAVServiceCBData@2@IIPEAX@Z2@Z")]
            internal static extern long SetDisabledRemoteCB(global::System.IntPtr __instance, bool disabled, global::System.IntPtr set_var_rem_del, global::System.IntPtr user_delegate);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?DeleteReference@Subscription@OMSpWrapper@@QEAA_JI@Z")]
            internal static extern long DeleteReference(global::System.IntPtr __instance, uint subscriptionReferenceHandle);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetFlowControl@Subscription@OMSpWrapper@@QEAAXFF@Z")]
            internal static extern void SetFlowControl(global::System.IntPtr __instance, short minCredits, short maxCredits);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?TransmitAttribute@Subscription@OMSpWrapper@@QEAA_JI@Z")]
            internal static extern long TransmitAttribute(global::System.IntPtr __instance, uint handle);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ControlCreditRenewal@Subscription@OMSpWrapper@@QEAA_JE@Z")]
            internal static extern long ControlCreditRenewal(global::System.IntPtr __instance, byte cmd);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?AddCredit@Subscription@OMSpWrapper@@QEAA_JEAEAE@Z")]
            internal static extern long AddCredit(global::System.IntPtr __instance, byte newCredit, byte* creditBalanceAfterChange);

            /// <summary>
            /// A static export: it receives only the address to release, with no subscription
            /// instance.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseTargetAddress@Subscription@OMSpWrapper@@SAXPEAX@Z")]
            internal static extern void ReleaseTargetAddress(global::System.IntPtr address);

            /// <summary>
            /// The native bool is one byte, so the return is marshalled as I1. The default 4-byte
            /// BOOL marshalling would read bytes the native function did not set.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?Active@Subscription@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool Active(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?MissedSendings@Subscription@OMSpWrapper@@QEAAGXZ")]
            internal static extern ushort MissedSendings(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?TimestampLastNotify@Subscription@OMSpWrapper@@QEAA_JXZ")]
            internal static extern long TimestampLastNotify(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?RouteMode@Subscription@OMSpWrapper@@QEAAEXZ")]
            internal static extern byte RouteMode(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SubsystemError@Subscription@OMSpWrapper@@QEAAGXZ")]
            internal static extern ushort SubsystemError(global::System.IntPtr __instance);
        }

        /// <summary>
        /// Wraps an existing native address without taking ownership. The protected constructor
        /// records the address and its current vtable but does not add the wrapper to
        /// NativeToManagedMap.
        /// </summary>
        internal static new global::OMSp_managed_linux.OMSpWrapper.Subscription __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.Subscription(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Unlike the IntPtr overload, this one produces an owned copy in fresh unmanaged memory.
        /// </summary>
        internal static new global::OMSp_managed_linux.OMSpWrapper.Subscription __CreateInstance(global::OMSp_managed_linux.OMSpWrapper.Subscription.__Internal native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.Subscription(native, skipVTables);
        }

        /// <summary>
        /// Allocates a new 24-byte block and fills it through the native cctor, using the address
        /// of the by-value parameter as the source. The returned memory belongs to the wrapper that
        /// receives it.
        /// </summary>
        private static void* __CopyValue(global::OMSp_managed_linux.OMSpWrapper.Subscription.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.Subscription.__Internal));
            global::OMSp_managed_linux.OMSpWrapper.Subscription.__Internal.cctor(ret, new global::System.IntPtr(&native));
            return ret.ToPointer();
        }

        /// <summary>
        /// Marks the copy as owned and registers it, so hooks called with this native address can
        /// resolve the wrapper.
        /// </summary>
        private Subscription(global::OMSp_managed_linux.OMSpWrapper.Subscription.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Every public constructor reaches this with null, returns early here, and assigns
        /// __Instance itself afterwards. __PointerAdjustment is still set to 0 first, so every
        /// forwarded call uses the unadjusted address.
        /// </summary>
        protected Subscription(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Recording the current vtable here makes any later SetupVTables call return at once,
            // so a wrapper over existing native memory keeps the native vtable untouched.
            __OriginalVTables = new void*[] {*(void**) (__Instance + 0)};
        }

        public Subscription()
            : this((void*) null, false)
        {
            // The wrapper is registered before the native constructor and the vtable swap run. By
            // the time the thunks are installed, the hooks can already resolve this address.
            __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.Subscription.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance + __PointerAdjustment);
            // When the runtime type is exactly Subscription, true is passed and SetupVTables only
            // records the original vtable. A subclass such as MySub has a different FullName,
            // passes false, and gets the thunk table, so native virtual calls reach its overrides.
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.Subscription");
        }

        public Subscription(global::OMSp_managed_linux.OMSpWrapper.Subscription _0)
            : this((void*) null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.Subscription.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            // The source wrapper's native address serves as the copy source for the native cctor,
            // which writes into the freshly allocated block.
            var __arg0 = _0.__Instance;
            Subscription.__Internal.cctor(__Instance + __PointerAdjustment, __arg0);
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.Subscription");
        }

        public void GetAttributeReferenceIterator(global::OMSp_managed_linux.OMSpWrapper.SubscriptionReferenceIterator iter)
        {
            // A null iterator is not rejected; it is passed to native as IntPtr.Zero.
            var __arg0 = ReferenceEquals(iter, null) ? global::System.IntPtr.Zero : iter.__Instance;
            __Internal.GetAttributeReferenceIterator((__Instance + __PointerAdjustment), __arg0);
        }

        /// <remarks>Specifies the cycle time of the subscription.</remarks>
        public long SetCycleTime(uint cycle_time)
        {
            // The native status is returned as is; no result is checked or turned into an
            // exception here.
            var __ret = __Internal.SetCycleTime((__Instance + __PointerAdjustment), cycle_time);
            return __ret;
        }

        /// <remarks>Sets or clears the DISABLED flag in the control status. Is used internally for<br/>
        /// flow control purposes as well as for user applications to pause subscriptions.</remarks>
        public void SetDisabled(bool value)
        {
            __Internal.SetDisabled((__Instance + __PointerAdjustment), value);
        }

        public long SetDisabledRemote(bool disabled)
        {
            var __ret = __Internal.SetDisabledRemote((__Instance + __PointerAdjustment), disabled);
            return __ret;
        }

        public long SetDisabledRemoteCB(bool disabled, global::OMSp_managed_linux.OMSpWrapper.ClientSession.SetVariableRemoteCBHandler set_var_rem_del, global::System.IntPtr user_delegate)
        {
            // The function pointer stays valid only while the delegate object is reachable. This
            // method keeps no reference to it, so the caller must hold set_var_rem_del alive for
            // as long as native code may invoke it.
            var __arg1 = ReferenceEquals(set_var_rem_del, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(set_var_rem_del);
            var __ret = __Internal.SetDisabledRemoteCB((__Instance + __PointerAdjustment), disabled, __arg1, user_delegate);
            return __ret;
        }

        public long DeleteReference(uint subscriptionReferenceHandle)
        {
            var __ret = __Internal.DeleteReference((__Instance + __PointerAdjustment), subscriptionReferenceHandle);
            return __ret;
        }

        public void SetFlowControl(short minCredits, short maxCredits)
        {
            __Internal.SetFlowControl((__Instance + __PointerAdjustment), minCredits, maxCredits);
        }

        public long TransmitAttribute(uint handle)
        {
            var __ret = __Internal.TransmitAttribute((__Instance + __PointerAdjustment), handle);
            return __ret;
        }

        public long ControlCreditRenewal(byte cmd)
        {
            var __ret = __Internal.ControlCreditRenewal((__Instance + __PointerAdjustment), cmd);
            return __ret;
        }

        /// <summary>
        /// creditBalanceAfterChange goes to native unchanged. The caller supplies writable storage
        /// for one byte, for example &amp;b for a local byte b.
        /// </summary>
        public long AddCredit(byte newCredit, byte* creditBalanceAfterChange)
        {
            var __ret = __Internal.AddCredit((__Instance + __PointerAdjustment), newCredit, creditBalanceAfterChange);
            return __ret;
        }

        public static void ReleaseTargetAddress(IntPtr address)
        {
            __Internal.ReleaseTargetAddress(address);
        }

        /// <summary>
        /// Each read crosses into native and nothing is cached, so two consecutive reads may return
        /// different values.
        /// </summary>
        public bool Active
        {
            get
            {
                var __ret = __Internal.Active((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public ushort MissedSendings
        {
            get
            {
                var __ret = __Internal.MissedSendings((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public long TimestampLastNotify
        {
            get
            {
                var __ret = __Internal.TimestampLastNotify((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public byte RouteMode
        {
            get
            {
                var __ret = __Internal.RouteMode((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public ushort SubsystemError
        {
            get
            {
                var __ret = __Internal.SubsystemError((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        /// <summary>
        /// Kept in a static field so the delegate behind _Thunks[0] stays reachable for the life of
        /// the process. If it were collected, native calls through the thunk would have no target.
        /// </summary>
        private static Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;

        private static long _SetObjectDelegateHook(global::System.IntPtr __instance, global::System.IntPtr obj_ptr)
        {
            // Native virtual calls arrive with the native object address. Only wrappers registered
            // in NativeToManagedMap resolve; any other address throws.
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (global::OMSp_managed_linux.OMSpWrapper.Subscription) NativeToManagedMap[__instance];
            // For an owned wrapper this call normally returns immediately, because construction
            // has already recorded __OriginalVTables.
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            global::OMSp_managed_linux.OMSpWrapper.Object __slot;
            // The native pointer is mapped to a managed Object. Zero becomes null, a registered
            // address yields its existing wrapper, and any other address gets a new wrapper from
            // Object.__CreateInstance.
            if (obj_ptr == IntPtr.Zero)
                __slot = null;
            else if (NativeToManagedMap.ContainsKey(obj_ptr))
                __slot = NativeToManagedMap[obj_ptr];
            else
                __slot = global::OMSp_managed_linux.OMSpWrapper.Object.__CreateInstance(obj_ptr);
            return __target.SetObject(__slot);
        }

        private static Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;

        private static long _SetObject1DelegateHook(global::System.IntPtr __instance, global::System.IntPtr obj_ptr)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (global::OMSp_managed_linux.OMSpWrapper.Subscription) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            // Unlike the first hook, obj_ptr is handed on as a raw IntPtr with no lookup in the
            // map.
            return __target.SetObject1(obj_ptr);
        }

        /// <summary>
        /// Both arrays are static and shared by every Subscription wrapper. They are built on first
        /// use by a derived instance and then reused, so all such objects point at the same native
        /// table.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;

        private void SetupVTables(bool destructorOnly = false)
        {
            // Runs at most once per wrapper: once the original vtable pointer is recorded, later
            // calls return here.
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] {*(void**) (__Instance + 0)};

            // The exact Subscription type stops here, keeping its native vtable; only the original
            // pointer has been saved.
            if (destructorOnly)
                return;

            if (_Thunks == null)
            {
                // Index 0 holds the SetObject hook and index 1 the SetObject1 hook. The table
                // built below copies them into its slots in that same order.
                _Thunks = new void*[2];
                _SetObjectDelegateInstance += _SetObjectDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_SetObjectDelegateInstance).ToPointer();
                _SetObject1DelegateInstance += _SetObject1DelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_SetObject1DelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 2 * 8 = 16 bytes, two 8-byte function-pointer slots at offsets 0 and 8, filled
                // from _Thunks[0] and _Thunks[1]. The block is allocated once and shared by all
                // wrappers.
                var vfptr0 = (void**) Marshal.AllocHGlobal(2 * 8).ToPointer();
                __ManagedVTables[0] = vfptr0;
                var vfptr1 = (void**) ((global::System.IntPtr) vfptr0 + 0).ToPointer();
                *vfptr1 = _Thunks[0];
                var vfptr2 = (void**) ((global::System.IntPtr) vfptr0 + 8).ToPointer();
                *vfptr2 = _Thunks[1];
            }

            *((void**) (__Instance + 0)) = __ManagedVTables[0];
        }
    }
}
