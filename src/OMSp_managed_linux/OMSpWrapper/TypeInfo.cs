/*
 * Wraps a native C++ TypeInfo object from wrapper_native so managed code can create, copy and
 * query it, and can override its virtual methods. Each wrapper points at a 24-byte native block.
 * That block is either allocated and owned here, and registered in NativeToManagedMap, or adopted
 * from a native pointer. Non-virtual calls go straight to the P/Invoke entry points in __Internal.
 * For subclasses, SetupVTables swaps the object's vtable pointer for a shared table of four
 * thunks, so native virtual calls reach the static hooks and then the managed overrides. AddMember
 * and AddMemberEnd call native code through the saved original table.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    internal unsafe class TypeInfo : global::OMSp_managed_linux.OMSpWrapper.Struct, IDisposable
    {
        /// <summary>
        /// Mirrors the native object on a 64-bit target: the vtable pointer at offset 0 and two
        /// pointer fields at 8 and 16, 24 bytes in all. Every constructor allocates sizeof of this
        /// struct, so the size must match the native class.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            /// <summary>
            /// SetupVTables reads and overwrites this slot through __Instance + 0 to switch the
            /// object between native and managed dispatch.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_Object;

            [FieldOffset(8)]
            internal global::System.IntPtr m_obj_ptr;

            [FieldOffset(16)]
            internal global::System.IntPtr m_notification_list_ptr;

            /// <summary>
            /// Initializes a native object in place at __instance; the caller supplies the memory.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0TypeInfo@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Copy-constructs into the memory at __instance from the native object at _0.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0TypeInfo@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1TypeInfo@OMSpWrapper@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance, int delete);

            /// <summary>
            /// Two native functions share this name and differ by parameters. This one returns a
            /// single length chosen by isClassic; the next writes three sizes through pointers and
            /// returns a long.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetTypeInfoLength@TypeInfo@OMSpWrapper@@QEAAI_N@Z")]
            internal static extern uint GetTypeInfoLength(global::System.IntPtr __instance, bool isClassic);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetTypeInfoLength@TypeInfo@OMSpWrapper@@QEAA_JAEAI00@Z")]
            internal static extern long GetTypeInfoLength(global::System.IntPtr __instance, uint* classicSize, uint* retainSize, uint* volatileSize);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSizeWithReserve@TypeInfo@OMSpWrapper@@QEAA_JAEAI00@Z")]
            internal static extern long GetSizeWithReserve(global::System.IntPtr __instance, uint* classicSize, uint* retainSize, uint* volatileSize);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetSizeWithReserve@TypeInfo@OMSpWrapper@@QEAA_JIII@Z")]
            internal static extern long SetSizeWithReserve(global::System.IntPtr __instance, uint classicSize, uint retainSize, uint volatileSize);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetAdditionalInfo@TypeInfo@OMSpWrapper@@QEAA_JG@Z")]
            internal static extern long SetAdditionalInfo(global::System.IntPtr __instance, ushort addinfo);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetAdditionalInfo@TypeInfo@OMSpWrapper@@QEAA_NAEAG@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetAdditionalInfo(global::System.IntPtr __instance, ushort* addinfo);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetVolatileHeaderSize@TypeInfo@OMSpWrapper@@QEAA_JI@Z")]
            internal static extern long SetVolatileHeaderSize(global::System.IntPtr __instance, uint size);

            /// <summary>
            /// The managed array is marshalled directly and its length travels separately in count.
            /// The checksum is written through crc.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CalculateCRC@TypeInfo@OMSpWrapper@@QEAA_JQEAIIAEAI_N@Z")]
            internal static extern long CalculateCRC(global::System.IntPtr __instance, uint[] lidPath, uint count, uint* crc, bool isV2);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFirst@TypeInfo@OMSpWrapper@@QEAAEPEAVInternalVariableTypeSmall@2@@Z")]
            internal static extern byte GetFirst(global::System.IntPtr __instance, global::System.IntPtr vtsmall);

            /// <summary>
            /// Static, so no instance is passed. The uint** parameter lets the native side store a
            /// pointer in *lidPathAddr, with a count written to *lidPathAddrLen.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?AnyPtrPlus_to_OMS@TypeInfo@OMSpWrapper@@SA_JQEAIIAEAPEAIAEAI@Z")]
            internal static extern long AnyPtrPlus_toOMS(uint[] anyPtrPlusAddr, uint anyPtrPlusLen, uint** lidPathAddr, uint* lidPathAddrLen);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseAnyPtrPlus@TypeInfo@OMSpWrapper@@SAXPEAX@Z")]
            internal static extern void ReleaseAnyPtrPlus(global::System.IntPtr value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetTComSize@TypeInfo@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetTComSize(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetTComSize@TypeInfo@OMSpWrapper@@QEAAXI@Z")]
            internal static extern void SetTComSize(global::System.IntPtr __instance, uint val);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetReserveDataModified@TypeInfo@OMSpWrapper@@QEAA_KXZ")]
            internal static extern ulong GetReserveDataModified(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetReserveDataModified@TypeInfo@OMSpWrapper@@QEAAX_K@Z")]
            internal static extern void SetReserveDataModified(global::System.IntPtr __instance, ulong value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetStuctureType@TypeInfo@OMSpWrapper@@QEAAHXZ")]
            internal static extern int GetStuctureType(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetCanChangeStructureType@TypeInfo@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetCanChangeStructureType(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetVolatileHeaderSize@TypeInfo@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetVolatileHeaderSize(global::System.IntPtr __instance);
        }

        /// <summary>
        /// These static fields keep the hook delegates referenced. Native code holds raw function
        /// pointers made from them, and a collected delegate would leave those pointers dangling.
        /// </summary>
        static global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;

        static global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;

        static global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr _AddMemberDelegateInstance;

        static global::OMSp_managed_linux.Delegates.Func_long_IntPtr _AddMemberEndDelegateInstance;

        /// <summary>
        /// Adopts an existing native object without copying, owning or registering it. The
        /// protected constructor saves its current vtable pointer, so it keeps native dispatch.
        /// </summary>
        internal static new global::OMSp_managed_linux.OMSpWrapper.TypeInfo __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.TypeInfo(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// The struct arrives by value, so __CopyValue copy-constructs it into new unmanaged memory
        /// that the resulting wrapper owns.
        /// </summary>
        internal static global::OMSp_managed_linux.OMSpWrapper.TypeInfo __CreateInstance(global::OMSp_managed_linux.OMSpWrapper.TypeInfo.__Internal native, bool skipVTables = false)
        {
            return new global::OMSp_managed_linux.OMSpWrapper.TypeInfo(native, skipVTables);
        }

        /// <summary>
        /// Allocates 24 bytes and runs the native copy constructor from the address of the by-value
        /// parameter. The copy in unmanaged memory outlives this call; the parameter does not.
        /// </summary>
        static void* __CopyValue(global::OMSp_managed_linux.OMSpWrapper.TypeInfo.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.TypeInfo.__Internal));
            global::OMSp_managed_linux.OMSpWrapper.TypeInfo.__Internal.cctor(ret, new global::System.IntPtr(&native));
            return ret.ToPointer();
        }

        /// <summary>
        /// Ownership and the map entry are set here rather than in the pointer constructor it
        /// chains to, because only this path allocated the memory.
        /// </summary>
        private TypeInfo(global::OMSp_managed_linux.OMSpWrapper.TypeInfo.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Every constructor chains here. With null it leaves __Instance unset so the public
        /// constructors can allocate. With a pointer it wraps that pointer and saves the object's
        /// vtable pointer as the original, which makes any later SetupVTables call return at once.
        /// </summary>
        protected TypeInfo(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// The native constructor must run before SetupVTables, which reads the vtable pointer that
        /// constructor writes. The argument is true only when the runtime type is exactly TypeInfo.
        /// A plain TypeInfo therefore just saves its native vtable, while a subclass gets the
        /// managed thunk table so native virtual calls reach its overrides.
        /// </summary>
        public TypeInfo()
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.TypeInfo.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor((__Instance + __PointerAdjustment));
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.TypeInfo");
        }

        /// <summary>
        /// Copy constructor: the native copy runs into freshly allocated memory. A null source is
        /// rejected because the native side takes a reference.
        /// </summary>
        public TypeInfo(global::OMSp_managed_linux.OMSpWrapper.TypeInfo _0)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.TypeInfo.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = _0.__Instance;
            __Internal.cctor((__Instance + __PointerAdjustment), __arg0);
            SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.TypeInfo");
        }

        /// <summary>
        /// Forwards to the base; _SetObjectDelegateHook dispatches here when native code calls slot
        /// 0 on a patched object.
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
        /// Pins the three caller variables with fixed so native code writes the sizes straight into
        /// them. The pins last only for the duration of the call.
        /// </summary>
        public long GetTypeInfoLength(ref uint classicSize, ref uint retainSize, ref uint volatileSize)
        {
            fixed (uint* __classic = &classicSize)
            fixed (uint* __retain = &retainSize)
            fixed (uint* __volatile = &volatileSize)
            {
                return __Internal.GetTypeInfoLength((__Instance + __PointerAdjustment), __classic, __retain, __volatile);
            }
        }

        /// <summary>
        /// Same pinning as the ref overload of GetTypeInfoLength, here for the sizes reported with
        /// reserve.
        /// </summary>
        public long GetSizeWithReserve(ref uint classicSize, ref uint retainSize, ref uint volatileSize)
        {
            fixed (uint* __classic = &classicSize)
            fixed (uint* __retain = &retainSize)
            fixed (uint* __volatile = &volatileSize)
            {
                return __Internal.GetSizeWithReserve((__Instance + __PointerAdjustment), __classic, __retain, __volatile);
            }
        }

        /// <summary>
        /// addinfo is filled through the pinned pointer. The bool return is marshalled as one byte
        /// to match the native bool.
        /// </summary>
        public bool GetAdditionalInfo(ref ushort addinfo)
        {
            fixed (ushort* __addinfo = &addinfo)
            {
                return __Internal.GetAdditionalInfo((__Instance + __PointerAdjustment), __addinfo);
            }
        }

        /// <summary>
        /// Only crc needs pinning here; the marshaller pins lidPath for the duration of the call.
        /// </summary>
        public long CalculateCRC(uint[] lidPath, uint count, ref uint crc, bool isV2)
        {
            fixed (uint* __crc = &crc)
            {
                return __Internal.CalculateCRC((__Instance + __PointerAdjustment), lidPath, count, __crc, isV2);
            }
        }

        /// <summary>
        /// lidPathAddr is already a raw pointer and is passed through untouched, so the caller must
        /// point it at writable storage for a uint*. Only the length is pinned.
        /// </summary>
        public static long AnyPtrPlus_toOMS(uint[] anyPtrPlusAddr, uint anyPtrPlusLen, uint** lidPathAddr, ref uint lidPathAddrLen)
        {
            fixed (uint* __len = &lidPathAddrLen)
            {
                return __Internal.AnyPtrPlus_toOMS(anyPtrPlusAddr, anyPtrPlusLen, lidPathAddr, __len);
            }
        }

        public uint GetTypeInfoLength(bool isClassic)
        {
            var __ret = __Internal.GetTypeInfoLength((__Instance + __PointerAdjustment), isClassic);
            return __ret;
        }

        /// <summary>
        /// The three sizes are passed by value and the native long result is returned as is.
        /// </summary>
        public long SetSizeWithReserve(uint classicSize, uint retainSize, uint volatileSize)
        {
            var __ret = __Internal.SetSizeWithReserve((__Instance + __PointerAdjustment), classicSize, retainSize, volatileSize);
            return __ret;
        }

        public long SetAdditionalInfo(ushort addinfo)
        {
            var __ret = __Internal.SetAdditionalInfo((__Instance + __PointerAdjustment), addinfo);
            return __ret;
        }

        public long SetVolatileHeaderSize(uint size)
        {
            var __ret = __Internal.SetVolatileHeaderSize((__Instance + __PointerAdjustment), size);
            return __ret;
        }

        /// <summary>
        /// Calls the native implementation through slot 2 of the saved original vtable: 2 entries ×
        /// 8 bytes gives offset 16. The object's current vtable may hold the managed thunk, and
        /// calling through it would come back into this method. It requires __OriginalVTables to be
        /// set, which every constructor path ensures for a non-null instance.
        /// </summary>
        public virtual long AddMember(global::OMSp_managed_linux.OMSpWrapper.InternalMemberCreation member)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 16);
            var __slotDelegate = Marshal.GetDelegateForFunctionPointer<global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr>(new IntPtr(__slot));
            var __ret = __slotDelegate((__Instance + __PointerAdjustment), new IntPtr(&member.__Instance));
            return __ret;
        }

        /// <summary>
        /// Same technique as AddMember, using slot 3 at byte offset 24 of the original table.
        /// </summary>
        public virtual long AddMemberEnd()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 24);
            var __slotDelegate = Marshal.GetDelegateForFunctionPointer<global::OMSp_managed_linux.Delegates.Func_long_IntPtr>(new IntPtr(__slot));
            var __ret = __slotDelegate((__Instance + __PointerAdjustment));
            return __ret;
        }

        /// <summary>
        /// A null vtsmall is passed to native code as a zero pointer rather than being rejected.
        /// </summary>
        public byte GetFirst(global::OMSp_managed_linux.OMSpWrapper.InternalVariableTypeSmall vtsmall)
        {
            var __arg0 = ReferenceEquals(vtsmall, null) ? global::System.IntPtr.Zero : vtsmall.__Instance;
            var __ret = __Internal.GetFirst((__Instance + __PointerAdjustment), __arg0);
            return __ret;
        }

        public static void ReleaseAnyPtrPlus(global::System.IntPtr value)
        {
            __Internal.ReleaseAnyPtrPlus(value);
        }

        /// <summary>
        /// Both accessors call native getters and setters directly. Nothing is cached on the
        /// managed side, so every read reflects the current native state.
        /// </summary>
        public uint TComSize
        {
            get
            {
                var __ret = __Internal.GetTComSize((__Instance + __PointerAdjustment));
                return __ret;
            }
            set
            {
                __Internal.SetTComSize((__Instance + __PointerAdjustment), value);
            }
        }

        public ulong ReserveDataModified
        {
            get
            {
                var __ret = __Internal.GetReserveDataModified((__Instance + __PointerAdjustment));
                return __ret;
            }
            set
            {
                __Internal.SetReserveDataModified((__Instance + __PointerAdjustment), value);
            }
        }

        /// <summary>
        /// Read-only: only a native getter is bound.
        /// </summary>
        public int StuctureType
        {
            get
            {
                var __ret = __Internal.GetStuctureType((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public bool CanChangeStructureType
        {
            get
            {
                var __ret = __Internal.GetCanChangeStructureType((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        public uint VolatileHeaderSize
        {
            get
            {
                var __ret = __Internal.GetVolatileHeaderSize((__Instance + __PointerAdjustment));
                return __ret;
            }
        }

        /// <summary>
        /// Native code reaches this through slot 0 of the managed vtable. It finds the wrapper by
        /// the native this pointer and throws if none is registered. For owned targets,
        /// SetupVTables returns at once when the original table is already saved. A zero object
        /// pointer becomes null, a registered pointer reuses its wrapper, and any other pointer
        /// gets a new Object wrapper.
        /// </summary>
        static long _SetObjectDelegateHook(global::System.IntPtr __instance, global::System.IntPtr @object)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (global::OMSp_managed_linux.OMSpWrapper.TypeInfo) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            var __ret = __target.SetObject(@object == global::System.IntPtr.Zero ? null : NativeToManagedMap.ContainsKey(@object) ? NativeToManagedMap[@object] : global::OMSp_managed_linux.OMSpWrapper.Object.__CreateInstance(@object));
            return __ret;
        }

        /// <summary>
        /// Slot 1: the raw pointer goes to the override without being wrapped.
        /// </summary>
        static long _SetObject1DelegateHook(global::System.IntPtr __instance, global::System.IntPtr @object)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (global::OMSp_managed_linux.OMSpWrapper.TypeInfo) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            var __ret = __target.SetObject1(@object);
            return __ret;
        }

        /// <summary>
        /// Slot 2: a zero member pointer becomes a newly constructed InternalMemberCreation; any
        /// other pointer is wrapped by InternalMemberCreation.__CreateInstance.
        /// </summary>
        static long _AddMemberDelegateHook(global::System.IntPtr __instance, global::System.IntPtr member)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (global::OMSp_managed_linux.OMSpWrapper.TypeInfo) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            var __ret = __target.AddMember(member == global::System.IntPtr.Zero ? new global::OMSp_managed_linux.OMSpWrapper.InternalMemberCreation() : global::OMSp_managed_linux.OMSpWrapper.InternalMemberCreation.__CreateInstance(member));
            return __ret;
        }

        /// <summary>
        /// Slot 3, which takes nothing but the instance.
        /// </summary>
        static long _AddMemberEndDelegateHook(global::System.IntPtr __instance)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (global::OMSp_managed_linux.OMSpWrapper.TypeInfo) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            var __ret = __target.AddMemberEnd();
            return __ret;
        }

        /// <summary>
        /// One managed vtable for the class, built once and shared by all patched instances.
        /// Nothing here frees it, so every patched object can keep pointing at it.
        /// </summary>
        static void*[] __ManagedVTables;

        /// <summary>
        /// Function pointers to the four hooks, in native slot order, built on first use.
        /// </summary>
        static void*[] _Thunks;

        /// <summary>
        /// Runs its work at most once per instance, because a saved original table means the object
        /// was adopted or this already ran. With destructorOnly it only saves the native vtable
        /// pointer. Otherwise it builds the thunks and the 32-byte table (4 entries × 8 bytes) on
        /// first use. It then writes the table's address into the object's first 8 bytes.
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
                // Entry i must be the hook for native slot i. AddMember and AddMemberEnd read
                // slots 2 and 3 of the original table with the same numbering.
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

            // Fills the table from _Thunks. Its four entries are the only slots a patched object
            // exposes.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                var vfptr0 = Marshal.AllocHGlobal(4 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**) vfptr0)[0] = _Thunks[0];
                ((void**) vfptr0)[1] = _Thunks[1];
                ((void**) vfptr0)[2] = _Thunks[2];
                ((void**) vfptr0)[3] = _Thunks[3];
            }
            *(void**)(__Instance + 0) = __ManagedVTables[0];
        }
    }
}
