/*
 * Wraps four native classes from the wrapper_native library so managed code can create, copy, call
 * and release them through raw native pointers. Each wrapper keeps its native object's address in
 * __Instance and registers in a static NativeToManagedMap keyed by that address, so pointers
 * handed back by native code can be matched to an existing wrapper instead of a fresh one. Most
 * public constructors allocate the native memory with AllocHGlobal, register the wrapper, mark the
 * memory as owned and run a native constructor on it; wrappers built from an existing pointer only
 * point at it. TextLibrary can also swap its native vtable for managed thunks so native calls to
 * SetObject reach managed overrides. Most native calls return an Int64 that the wrappers pass back
 * unchanged.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        /// <summary>
        /// Managed wrapper over a native TextLibrary whose first pointer-sized slot is a vtable,
        /// which is why this class, unlike the others here, tracks original and managed vtables and
        /// installs delegate thunks.
        /// </summary>
        internal unsafe class TextLibrary : Object, IDisposable
        {
            /// <summary>
            /// Mirrors the native object's memory exactly: the offsets and the 40-byte size must
            /// match the native class, because sizeof(__Internal) decides how much memory the
            /// constructors allocate and the copy helpers pass this struct's address to native
            /// code.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 40)]
            public new struct __Internal
            {
                /// <summary>
                /// The first 8 bytes hold the vtable pointer; the constructors and SetupVTables
                /// read it through *(void**)(__Instance + 0) and SetupVTables may overwrite it.
                /// </summary>
                [FieldOffset(0)]
                internal global::System.IntPtr vfptr_Object;

                [FieldOffset(8)]
                internal global::System.IntPtr m_obj_ptr;

                [FieldOffset(16)]
                internal global::System.IntPtr m_notification_list_ptr;

                [FieldOffset(24)]
                internal global::System.IntPtr entries;

                [FieldOffset(32)]
                internal uint entriesLen;

                /// <summary>
                /// Each import takes the native object's address as its first argument and binds by
                /// EntryPoint, so the symbol string must match the library's export exactly;
                /// changing a native signature changes that decorated name.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0TextLibrary@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0TextLibrary@OMSpWrapper@@QEAA@PEAX@Z")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::System.IntPtr text_library);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0TextLibrary@OMSpWrapper@@QEAA@AEBV01@@Z")]
                internal static extern global::System.IntPtr cctor_1(global::System.IntPtr __instance, global::System.IntPtr _0);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??1TextLibrary@OMSpWrapper@@QEAA@XZ")]
                internal static extern void dtor(global::System.IntPtr __instance, int delete);

                /// <summary>
                /// The byte array is marshalled as a pointer to its first element for the duration
                /// of the call; length travels separately and nothing here checks it against
                /// key_sizes.Length.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Initialize@TextLibrary@OMSpWrapper@@QEAA_JQEAEH@Z")]
                internal static extern System.Int64 Initialize(global::System.IntPtr __instance, byte[] key_sizes, int length);

                /// <summary>
                /// Takes a raw uint pointer so native code can write the size in place; the managed
                /// GetBlobsSize pins the caller's variable before passing it.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetBlobsSize@TextLibrary@OMSpWrapper@@QEAA_JAEAII_N@Z")]
                internal static extern unsafe System.Int64 GetBlobsSize(global::System.IntPtr __instance, uint* size, uint MallocAlign, bool trimBlobs);

                /// <summary>
                /// The IntPtr array reaches native code as an array of object pointers, which the
                /// managed SetTexts builds from the wrappers' __Instance values.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetTexts@TextLibrary@OMSpWrapper@@QEAA_JQEAPEAUTextLibraryEntry@2@I@Z")]
                internal static extern System.Int64 SetTexts(global::System.IntPtr __instance, global::System.IntPtr[] entries, uint entriesLen);
            }

            /// <summary>
            /// Produces a wrapper that points at existing native memory without owning it and
            /// without adding it to NativeToManagedMap, so two calls with the same pointer give two
            /// distinct wrappers.
            /// </summary>
            internal static TextLibrary __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new TextLibrary(native.ToPointer(), skipVTables);
            }

            /// <summary>
            /// Takes the struct by value, so the resulting wrapper gets its own native copy through
            /// __CopyValue and owns it.
            /// </summary>
            internal static TextLibrary __CreateInstance(TextLibrary.__Internal native, bool skipVTables = false)
            {
                return new TextLibrary(native, skipVTables);
            }

            /// <summary>
            /// Allocates fresh unmanaged memory and runs the native copy constructor from the
            /// address of the by-value parameter, which lives only during this call; the returned
            /// memory holds a native-constructed copy and is independent of that stack slot.
            /// </summary>
            private static void* __CopyValue(TextLibrary.__Internal native)
            {
                var ret = Marshal.AllocHGlobal(sizeof(TextLibrary.__Internal));
                TextLibrary.__Internal.cctor_1(ret, new global::System.IntPtr(&native));
                return ret.ToPointer();
            }

            /// <summary>
            /// The chained protected constructor has already recorded the copy's vtable in
            /// __OriginalVTables, so this path never installs managed thunks; it only takes
            /// ownership and registers the new address.
            /// </summary>
            private TextLibrary(TextLibrary.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            /// <summary>
            /// With a null pointer this returns before setting __Instance or __OriginalVTables,
            /// which lets the public constructors allocate memory afterwards and lets SetupVTables
            /// run later. With a real pointer it records the current vtable, so any later
            /// SetupVTables call returns at once and the native vtable stays in place.
            /// </summary>
            protected TextLibrary(void* native, bool skipVTables = false)
                : base((void*) null)
            {
                __PointerAdjustment = 0;
                if (native == null)
                    return;
                __Instance = new global::System.IntPtr(native);
                __OriginalVTables = new void*[] {
                    *(void**)(__Instance + 0)
                };
            }

            /// <summary>
            /// The order matters: memory must be allocated and __Instance set before the native
            /// constructor writes into it, and the native constructor must run before SetupVTables
            /// reads the vtable slot it just filled.
            /// </summary>
            public TextLibrary() : this((void*) null)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                __Internal.ctor((__Instance + __PointerAdjustment));
                // Passes true only when the runtime type is exactly TextLibrary, so a plain
                // instance keeps the native vtable and only subclasses get the managed thunk
                // table. For example, a subclass instance yields false, and SetupVTables goes on
                // to install the thunks.
                SetupVTables((this.GetType().FullName == "OMSp_managed_linux.OMSpWrapper.TextLibrary"));
            }

            /// <summary>
            /// Same sequence as the parameterless constructor, but the native constructor also
            /// receives text_library, a raw pointer passed through unchanged.
            /// </summary>
            public TextLibrary(global::System.IntPtr text_library) : this((void*) null)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                __Internal.ctor((__Instance + __PointerAdjustment), text_library);
                SetupVTables((this.GetType().FullName == "OMSp_managed_linux.OMSpWrapper.TextLibrary"));
            }

            /// <summary>
            /// Runs the native copy constructor against _0's memory, so the copy owns separate
            /// native memory; a null _0 throws because the native side takes a reference, not a
            /// pointer.
            /// </summary>
            public TextLibrary(TextLibrary _0) : this((void*) null)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                if (ReferenceEquals(_0, null))
                    throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
                var __arg0 = _0.__Instance;
                __Internal.cctor_1((__Instance + __PointerAdjustment), __arg0);
                SetupVTables((this.GetType().FullName == "OMSp_managed_linux.OMSpWrapper.TextLibrary"));
            }

            /// <summary>
            /// Forwards to the base implementation; subclasses that override this are what native
            /// callers reach once SetupVTables has installed the thunks.
            /// </summary>
            public override System.Int64 SetObject(Object @object)
            {
                return base.SetObject(@object);
            }

            /// <summary>
            /// Passes the pointer adjusted by __PointerAdjustment, which every constructor here
            /// leaves at 0, so the native object's own address is used.
            /// </summary>
            public System.Int64 Initialize(byte[] key_sizes, int length)
            {
                var __ret = __Internal.Initialize((__Instance + __PointerAdjustment), key_sizes, length);
                return __ret;
            }

            /// <summary>
            /// Pins size for the call so native code can write through the pointer; the written
            /// value is visible to the caller through the ref parameter once the call returns.
            /// </summary>
            public System.Int64 GetBlobsSize(ref uint size, uint MallocAlign, bool trimBlobs)
            {
                fixed (uint* __size = &size)
                {
                    return __Internal.GetBlobsSize((__Instance + __PointerAdjustment), __size, MallocAlign, trimBlobs);
                }
            }

            /// <summary>
            /// Builds an array of native pointers parallel to entries; entriesLen is forwarded as
            /// given and is not derived from entries.Length.
            /// </summary>
            public System.Int64 SetTexts(TextLibraryEntry[] entries, uint entriesLen)
            {
                global::System.IntPtr[] __arg0 = null;
                if(entries != null)
                {
                    var __arg0_0 = new IntPtr[entries.Length];
                    // Each element maps to its wrapper's __Instance, or IntPtr.Zero when the
                    // element is null. For example, three entries whose middle one is null become
                    // [p0, Zero, p2].
                    for (var __i0 = 0; __i0 < entries.Length; ++__i0)
                    {
                        var __element = entries[__i0];
                        __arg0_0[__i0] = __element == null ? global::System.IntPtr.Zero : __element.__Instance;
                    }
                    __arg0 = __arg0_0;
                }
                // A null entries array reaches native code as a null array pointer, not an empty
                // one.
                var __ret = __Internal.SetTexts((__Instance + __PointerAdjustment), __arg0, entriesLen);
                return __ret;
            }

            /// <summary>
            /// Each conversion constructs a new owning TextLibrary through the native constructor
            /// taking text_library; it does not look up an existing wrapper for that pointer.
            /// </summary>
            public static implicit operator TextLibrary(IntPtr text_library)
            {
                return new TextLibrary(text_library);
            }

            /// <summary>
            /// Native code calls this through slot 0 of the managed vtable. It resolves the native
            /// instance to its registered wrapper, throws if none is registered, converts the
            /// object pointer to a managed Object and dispatches to the virtual SetObject, so
            /// subclass overrides run.
            /// </summary>
            private static System.Int64 _SetObjectDelegateHook(IntPtr __instance, IntPtr @object)
            {
                if(!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (TextLibrary) NativeToManagedMap[__instance];
                // SetupVTables returns at once once __OriginalVTables is set, so after the first
                // installation this call has no effect.
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                Object __dparam0;
                // Zero becomes null, a registered pointer reuses its existing wrapper, and any
                // other pointer gets a new wrapper from Object.__CreateInstance.
                if (@object == IntPtr.Zero)
                    __dparam0 = null;
                else if (NativeToManagedMap.ContainsKey(@object))
                    __dparam0 = NativeToManagedMap[@object];
                else
                    __dparam0 = Object.__CreateInstance(@object);
                var __ret = __target.SetObject(__dparam0);
                return __ret;
            }

            /// <summary>
            /// Slot 1 counterpart of _SetObjectDelegateHook; it passes the raw obj_ptr straight to
            /// SetObject1 without converting it to a wrapper.
            /// </summary>
            private static System.Int64 _SetObject1DelegateHook(IntPtr __instance, IntPtr obj_ptr)
            {
                if(!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (TextLibrary) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                var __ret = __target.SetObject1(obj_ptr);
                return __ret;
            }

            /// <summary>
            /// Runs at most once per instance because the first call records __OriginalVTables. It
            /// then replaces the object's vtable pointer with a managed table whose two slots hold
            /// thunks for the SetObject hooks, unless destructorOnly is set.
            /// </summary>
            private void SetupVTables(bool destructorOnly = false)
            {
                if (__OriginalVTables != null)
                    return;
                // Saves the native vtable pointer before it is overwritten, and this also acts as
                // the run-once marker checked above.
                __OriginalVTables = new void*[] {
                    *(void**)(__Instance + 0)
                };

                if (destructorOnly)
                    return;
                // The thunks are static and built once for all instances; the delegates are stored
                // in static fields so they stay referenced for as long as native code can call the
                // function pointers.
                if (_Thunks == null)
                {
                    _Thunks = new void*[2];
                    _SetObjectDelegateInstance += _SetObjectDelegateHook;
                    _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_SetObjectDelegateInstance).ToPointer();
                    _SetObject1DelegateInstance += _SetObject1DelegateHook;
                    _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_SetObject1DelegateInstance).ToPointer();
                }

                // The managed vtable is also built once and shared by every instance that installs
                // thunks; it is allocated with AllocHGlobal and never freed in this class.
                if (__ManagedVTables == null)
                {
                    __ManagedVTables = new void*[1];
                    // Two slots of 8 bytes each: slot 0 holds the SetObject thunk and slot 1 the
                    // SetObject1 thunk, matching the order native code calls them in.
                    var native = Marshal.AllocHGlobal(2*8);
                    __ManagedVTables[0] = native.ToPointer();
                    *(void**)(native + 0) = _Thunks[0];
                    *(void**)(native + 8) = _Thunks[1];
                }

                *(void**)(__Instance + 0) = __ManagedVTables[0];
            }

            /// <summary>
            /// Static delegate references that keep the thunk targets from being collected while
            /// their function pointers sit in the managed vtable.
            /// </summary>
            private static Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;

            private static Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;

            private static void*[] __ManagedVTables;
            private static void*[] _Thunks;
        }

        /// <summary>
        /// Managed wrapper over a 16-byte native record pairing a ushort with a pointer to
        /// TextLibraryEntryData; it has no vtable and no native destructor import, so the managed
        /// copies and Dispose work on raw bytes.
        /// </summary>
        internal unsafe class TextLibMultiLanguageEntry : IDisposable
        {
            /// <summary>
            /// The ushort sits at offset 0 and the pointer at offset 8, so bytes 2 to 7 are
            /// padding; the 16-byte size is what every constructor allocates.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 16)]
            public struct __Internal
            {
                [FieldOffset(0)]
                internal System.UInt16 mlcid;

                [FieldOffset(8)]
                internal global::System.IntPtr mtled;

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0TextLibMultiLanguageEntry@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0TextLibMultiLanguageEntry@OMSpWrapper@@QEAA@GPEAUTextLibraryEntryData@1@@Z")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, System.UInt16 lcid, global::System.IntPtr tled);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0TextLibMultiLanguageEntry@OMSpWrapper@@QEAA@AEBU01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
            }

            public global::System.IntPtr __Instance { get; protected set; }

            protected int __PointerAdjustment;
            /// <summary>
            /// Maps a native address to the wrapper that registered it; Dispose removes the entry,
            /// and the Mtled getter of other wrappers does not consult this map.
            /// </summary>
            internal static readonly ConcurrentDictionary<IntPtr, TextLibMultiLanguageEntry> NativeToManagedMap = new ConcurrentDictionary<IntPtr, TextLibMultiLanguageEntry>();
            protected internal void*[] __OriginalVTables;

            protected bool __ownsNativeInstance;

            internal static TextLibMultiLanguageEntry __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new TextLibMultiLanguageEntry(native.ToPointer(), skipVTables);
            }

            internal static TextLibMultiLanguageEntry __CreateInstance(TextLibMultiLanguageEntry.__Internal native, bool skipVTables = false)
            {
                return new TextLibMultiLanguageEntry(native, skipVTables);
            }

            /// <summary>
            /// Copies the 16 bytes directly rather than calling the native copy constructor, so the
            /// copy shares the same mtled pointer as the source.
            /// </summary>
            private static void* __CopyValue(TextLibMultiLanguageEntry.__Internal native)
            {
                var ret = Marshal.AllocHGlobal(sizeof(TextLibMultiLanguageEntry.__Internal));
                *(TextLibMultiLanguageEntry.__Internal*) ret = native;
                return ret.ToPointer();
            }

            private TextLibMultiLanguageEntry(TextLibMultiLanguageEntry.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            /// <summary>
            /// A non-null pointer is wrapped without ownership or registration; a null pointer
            /// leaves __Instance at zero for the public constructors to fill.
            /// </summary>
            protected TextLibMultiLanguageEntry(void* native, bool skipVTables = false)
            {
                if (native == null)
                    return;
                __Instance = new global::System.IntPtr(native);
            }

            public TextLibMultiLanguageEntry()
            {
                __Instance = Marshal.AllocHGlobal(sizeof(TextLibMultiLanguageEntry.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                __Internal.ctor((__Instance + __PointerAdjustment));
            }

            /// <summary>
            /// A null tled reaches the native constructor as a zero pointer; otherwise the native
            /// record stores tled's address, so tled must stay alive while this entry uses it.
            /// </summary>
            public TextLibMultiLanguageEntry(System.UInt16 lcid, TextLibraryEntryData tled)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(TextLibMultiLanguageEntry.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                var __arg1 = tled == null ? global::System.IntPtr.Zero : tled.__Instance;
                __Internal.ctor((__Instance + __PointerAdjustment), lcid, __arg1);
            }

            /// <summary>
            /// A byte copy of _0's native record, so both wrappers point at the same
            /// TextLibraryEntryData.
            /// </summary>
            public TextLibMultiLanguageEntry(TextLibMultiLanguageEntry _0)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(TextLibMultiLanguageEntry.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                *((TextLibMultiLanguageEntry.__Internal*) __Instance) = *((TextLibMultiLanguageEntry.__Internal*) _0.__Instance);
            }

            /// <summary>
            /// Reads and writes the ushort directly in native memory, so the value is shared with
            /// any native code holding the same record.
            /// </summary>
            public ushort Mlcid
            {
                get
                {
                    return ((TextLibMultiLanguageEntry.__Internal*) __Instance)->mlcid;
                }

                set
                {
                    ((TextLibMultiLanguageEntry.__Internal*) __Instance)->mlcid = value;
                }
            }

            public TextLibraryEntryData Mtled
            {
                get
                {
                    // Zero yields null, a registered pointer yields its existing wrapper, and any
                    // other pointer is wrapped by TextLibraryEntryData.__CreateInstance.
                    var __ptr = ((TextLibMultiLanguageEntry.__Internal*) __Instance)->mtled;
                    if (__ptr == IntPtr.Zero)
                        return null;
                    if (TextLibraryEntryData.NativeToManagedMap.ContainsKey(__ptr))
                        return TextLibraryEntryData.NativeToManagedMap[__ptr];
                    return TextLibraryEntryData.__CreateInstance(__ptr);
                }

                // Stores the wrapper's address without copying the data, so the assigned
                // TextLibraryEntryData must outlive this record's use of it; null stores zero.
                set
                {
                    ((TextLibMultiLanguageEntry.__Internal*) __Instance)->mtled = ReferenceEquals(value, null) ? IntPtr.Zero : value.__Instance;
                }
            }

            public void Dispose()
            {
                Dispose(disposing: true);
            }

            /// <summary>
            /// Safe to call repeatedly because __Instance is zeroed at the end. The disposing flag
            /// is ignored and no native destructor runs; owned memory is freed, while for a
            /// non-owning wrapper only the map entry and the pointer are cleared.
            /// </summary>
            public virtual void Dispose(bool disposing)
            {
                if (__Instance == IntPtr.Zero)
                    return;
                TextLibMultiLanguageEntry __dummy;
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                __Instance = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Managed wrapper over a 48-byte native TextContainer made of six pointers, driven through
        /// Initialize, CreateObjectsTree, GetTextsSize, Add and Delete, with a native destructor
        /// run on Dispose.
        /// </summary>
        internal unsafe class TextContainer : IDisposable
        {
            [StructLayout(LayoutKind.Explicit, Size = 48)]
            public struct __Internal
            {
                [FieldOffset(0)]
                internal global::System.IntPtr mEntriesPtr;

                [FieldOffset(8)]
                internal global::System.IntPtr mTextContainer;

                [FieldOffset(16)]
                internal global::System.IntPtr mtlkPtr;

                [FieldOffset(24)]
                internal global::System.IntPtr mtledPtr;

                [FieldOffset(32)]
                internal global::System.IntPtr mtlmlePtr;

                [FieldOffset(40)]
                internal global::System.IntPtr mMultiLangPtr;

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0TextContainer@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0TextContainer@OMSpWrapper@@QEAA@AEBV01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??1TextContainer@OMSpWrapper@@QEAA@XZ")]
                internal static extern void dtor(global::System.IntPtr __instance, int delete);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Initialize@TextContainer@OMSpWrapper@@QEAA_JPEAVObject@2@@Z")]
                internal static extern System.Int64 Initialize(global::System.IntPtr __instance, global::System.IntPtr obj);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?CreateObjectsTree@TextContainer@OMSpWrapper@@QEAA_JXZ")]
                internal static extern System.Int64 CreateObjectsTree(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetTextsSize@TextContainer@OMSpWrapper@@QEAA_JAEAII@Z")]
                internal static extern unsafe System.Int64 GetTextsSize(global::System.IntPtr __instance, uint* Size, uint MallocAlign);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Add@TextContainer@OMSpWrapper@@QEAA_JEPEAUTextLibraryKey@2@PEAUTextLibMultiLanguageEntry@2@@Z")]
                internal static extern System.Int64 Add(global::System.IntPtr __instance, System.Byte type, global::System.IntPtr key, global::System.IntPtr entries);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Add@TextContainer@OMSpWrapper@@QEAA_JGEPEAUTextLibraryEntry@2@@Z")]
                internal static extern System.Int64 Add(global::System.IntPtr __instance, System.UInt16 lcid, System.Byte type, global::System.IntPtr entry);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Delete@TextContainer@OMSpWrapper@@QEAAXEPEAUTextLibraryKey@2@@Z")]
                internal static extern void Delete(global::System.IntPtr __instance, System.Byte type, global::System.IntPtr key);

                /// <summary>
                /// Static native function that takes no instance and combines lcid and type into a
                /// uint computed entirely on the native side.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?createRid@TextContainer@OMSpWrapper@@SAIGE@Z")]
                internal static extern uint CreateRid(System.UInt16 lcid, System.Byte type);
            }

            public global::System.IntPtr __Instance { get; protected set; }

            protected int __PointerAdjustment;
            internal static readonly ConcurrentDictionary<IntPtr, TextContainer> NativeToManagedMap = new ConcurrentDictionary<IntPtr, TextContainer>();
            protected internal void*[] __OriginalVTables;

            protected bool __ownsNativeInstance;

            internal static TextContainer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new TextContainer(native.ToPointer(), skipVTables);
            }

            internal static TextContainer __CreateInstance(TextContainer.__Internal native, bool skipVTables = false)
            {
                return new TextContainer(native, skipVTables);
            }

            /// <summary>
            /// Copies the 48 bytes without the native copy constructor, so a wrapper built from a
            /// by-value struct shares all six native pointers with the source.
            /// </summary>
            private static void* __CopyValue(TextContainer.__Internal native)
            {
                var ret = Marshal.AllocHGlobal(sizeof(TextContainer.__Internal));
                *(TextContainer.__Internal*) ret = native;
                return ret.ToPointer();
            }

            /// <summary>
            /// Used by __CreateInstance with a struct value; the wrapper owns the new memory and
            /// registers it, but the pointed-to native state is shared with the source as noted in
            /// __CopyValue.
            /// </summary>
            private TextContainer(TextContainer.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            protected TextContainer(void* native, bool skipVTables = false)
            {
                if (native == null)
                    return;
                __Instance = new global::System.IntPtr(native);
            }

            /// <summary>
            /// Allocates, registers, marks as owned and then runs the native constructor on the new
            /// memory.
            /// </summary>
            public TextContainer()
            {
                __Instance = Marshal.AllocHGlobal(sizeof(TextContainer.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                __Internal.ctor((__Instance + __PointerAdjustment));
            }

            /// <summary>
            /// This calls the native copy constructor instead of byte-copying the six pointers, so
            /// each container holds its own native state and its destructor runs over that state
            /// only.
            /// </summary>
            public TextContainer(TextContainer _0)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(TextContainer.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                __Internal.cctor((__Instance + __PointerAdjustment), _0.__Instance);
            }

            public void Dispose()
            {
                Dispose(disposing: true);
            }

            /// <summary>
            /// Idempotent through the zero check. When disposing is true the native destructor runs
            /// even for wrappers that do not own the memory; the memory itself is freed only when
            /// owned, and __Instance is cleared last so later calls return early.
            /// </summary>
            public virtual void Dispose(bool disposing)
            {
                if (__Instance == IntPtr.Zero)
                    return;
                TextContainer __dummy;
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                if (disposing)
                    __Internal.dtor((__Instance + __PointerAdjustment), 0);
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                __Instance = IntPtr.Zero;
            }

            /// <summary>
            /// A null obj is passed as a zero pointer; otherwise native code receives obj's native
            /// address.
            /// </summary>
            public System.Int64 Initialize(Object obj)
            {
                var __arg0 = obj == null ? global::System.IntPtr.Zero : obj.__Instance;
                var __ret = __Internal.Initialize((__Instance + __PointerAdjustment), __arg0);
                return __ret;
            }

            /// <summary>
            /// Pins Size so native code can write through the pointer, and passes __Instance
            /// directly; __PointerAdjustment is 0 here, so this is the same address the other calls
            /// use.
            /// </summary>
            public System.Int64 GetTextsSize(ref uint Size, uint MallocAlign)
            {
                fixed (uint* __size = &Size)
                {
                    return __Internal.GetTextsSize(__Instance, __size, MallocAlign);
                }
            }

            public System.Int64 CreateObjectsTree()
            {
                var __ret = __Internal.CreateObjectsTree((__Instance + __PointerAdjustment));
                return __ret;
            }

            /// <summary>
            /// Null key or entries become zero pointers; native code receives the wrappers' native
            /// addresses, not copies of their data.
            /// </summary>
            public System.Int64 Add(System.Byte type, TextLibraryKey key, TextLibMultiLanguageEntry entries)
            {
                var __arg1 = key == null ? global::System.IntPtr.Zero : key.__Instance;
                var __arg2 = entries == null ? global::System.IntPtr.Zero : entries.__Instance;
                var __ret = __Internal.Add((__Instance + __PointerAdjustment), type, __arg1, __arg2);
                return __ret;
            }

            /// <summary>
            /// Overload taking a single entry with an explicit lcid; a null entry is passed as
            /// zero.
            /// </summary>
            public System.Int64 Add(System.UInt16 lcid, System.Byte type, TextLibraryEntry entry)
            {
                var __arg2 = entry == null ? global::System.IntPtr.Zero : entry.__Instance;
                var __ret = __Internal.Add((__Instance + __PointerAdjustment), lcid, type, __arg2);
                return __ret;
            }

            /// <summary>
            /// Null key is passed as zero, and the native call returns no result to report.
            /// </summary>
            public void Delete(System.Byte type, TextLibraryKey key)
            {
                var __arg1 = key == null ? global::System.IntPtr.Zero : key.__Instance;
                __Internal.Delete((__Instance + __PointerAdjustment), type, __arg1);
            }

            public static uint CreateRid(System.UInt16 lcid, System.Byte type)
            {
                var __ret = __Internal.CreateRid(lcid, type);
                return __ret;
            }
        }

        /// <summary>
        /// Managed wrapper over a 40-byte native StreamSource to which managed code supplies three
        /// cdecl callbacks for length, read and read-finished through RegisterStreamSourceCB.
        /// </summary>
        internal unsafe class StreamSource : IDisposable
        {
            [StructLayout(LayoutKind.Explicit, Size = 40)]
            public struct __Internal
            {
                [FieldOffset(0)]
                internal global::System.IntPtr m_native_intf_ptr;

                /// <summary>
                /// One byte at offset 8 followed by padding up to the pointer at offset 16.
                /// </summary>
                [FieldOffset(8)]
                internal byte m_isDisposed;

                [FieldOffset(16)]
                internal global::System.IntPtr m_cb_gl_ptr;

                [FieldOffset(24)]
                internal global::System.IntPtr m_cb_read_ptr;

                [FieldOffset(32)]
                internal global::System.IntPtr m_cb_rf_ptr;

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0StreamSource@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0StreamSource@OMSpWrapper@@QEAA@AEBV01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr ss);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??1StreamSource@OMSpWrapper@@QEAA@XZ")]
                internal static extern void dtor(global::System.IntPtr __instance, int delete);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?RegisterStreamSourceCB@StreamSource@OMSpWrapper@@QEAAXP6A_JAEAI@ZP6A_JPEAX0@ZP6A_J_J@Z@Z")]
                internal static extern void RegisterStreamSourceCB(global::System.IntPtr __instance, global::System.IntPtr get_length_delegate, global::System.IntPtr read_delegate, global::System.IntPtr read_fin_delegate);
            }

            /// <summary>
            /// Cdecl delegates whose function pointers native code calls; the length and count are
            /// passed as raw uint pointers so the callback can read or write them in place.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            public unsafe delegate System.Int64 GetLengthCBHandler(uint* length);

            [SuppressUnmanagedCodeSecurity]
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            public unsafe delegate System.Int64 ReadCBHandler(System.IntPtr buffer, uint* count);

            [SuppressUnmanagedCodeSecurity]
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            public delegate System.Int64 ReadFinishCBHandler(System.Int64 err);

            public global::System.IntPtr __Instance { get; protected set; }

            protected int __PointerAdjustment;
            internal static readonly ConcurrentDictionary<IntPtr, StreamSource> NativeToManagedMap = new ConcurrentDictionary<IntPtr, StreamSource>();
            protected internal void*[] __OriginalVTables;

            protected bool __ownsNativeInstance;

            internal static StreamSource __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new StreamSource(native.ToPointer(), skipVTables);
            }

            internal static StreamSource __CreateInstance(StreamSource.__Internal native, bool skipVTables = false)
            {
                return new StreamSource(native, skipVTables);
            }

            /// <summary>
            /// Runs the native copy constructor from the address of the by-value parameter into
            /// freshly allocated memory, so the new object is independent of that stack copy.
            /// </summary>
            private static void* __CopyValue(StreamSource.__Internal native)
            {
                var ret = Marshal.AllocHGlobal(sizeof(StreamSource.__Internal));
                StreamSource.__Internal.cctor(ret, new global::System.IntPtr(&native));
                return ret.ToPointer();
            }

            private StreamSource(StreamSource.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            protected StreamSource(void* native, bool skipVTables = false)
            {
                if (native == null)
                    return;
                __Instance = new global::System.IntPtr(native);
            }

            public StreamSource()
            {
                __Instance = Marshal.AllocHGlobal(sizeof(StreamSource.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                __Internal.ctor((__Instance + __PointerAdjustment));
            }

            /// <summary>
            /// Allocates and registers before the null check, then runs the native copy
            /// constructor; a null ss throws because the native side takes a reference.
            /// </summary>
            public StreamSource(StreamSource ss)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(StreamSource.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                if (ReferenceEquals(ss, null))
                    throw new global::System.ArgumentNullException("ss", "Cannot be null because it is a C++ reference (&).");
                var __arg0 = ss.__Instance;
                __Internal.cctor((__Instance + __PointerAdjustment), __arg0);
            }

            public void Dispose()
            {
                Dispose(disposing: true);
            }

            /// <summary>
            /// Same sequence as TextContainer.Dispose: unmap, run the native destructor when
            /// disposing, free owned memory, then zero __Instance so repeat calls do nothing.
            /// </summary>
            public virtual void Dispose(bool disposing)
            {
                if (__Instance == IntPtr.Zero)
                    return;
                StreamSource __dummy;
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                if (disposing)
                    __Internal.dtor((__Instance + __PointerAdjustment), 0);
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                __Instance = IntPtr.Zero;
            }

            /// <summary>
            /// Each null delegate becomes a zero function pointer. GetFunctionPointerForDelegate
            /// does not keep a delegate alive, so callers must hold references to all three
            /// delegates for as long as native code may invoke them.
            /// </summary>
            public void RegisterStreamSourceCB(StreamSource.GetLengthCBHandler get_length_delegate, StreamSource.ReadCBHandler read_delegate, StreamSource.ReadFinishCBHandler read_fin_delegate)
            {
                var __arg0 = get_length_delegate == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(get_length_delegate);
                var __arg1 = read_delegate == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(read_delegate);
                var __arg2 = read_fin_delegate == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(read_fin_delegate);
                __Internal.RegisterStreamSourceCB((__Instance + __PointerAdjustment), __arg0, __arg1, __arg2);
            }
        }
    }
}
