/*
 * Wraps a native StructValue object in unmanaged memory and drives it only through the exported
 * native functions bound in the nested __Internal type. Each managed member passes __Instance as
 * the object pointer and returns the native result unchanged; Struct and Value arguments go across
 * as their __Instance, and null becomes IntPtr.Zero. A wrapper comes about in one of three ways:
 * it allocates 16 bytes and runs a native constructor, it copies a by-value record through the
 * native copy constructor, or it points at an existing object without owning it. Dispose destroys
 * and frees only owned objects.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    internal unsafe class StructValue : IDisposable
    {
        /// <summary>
        /// Two IntPtr fields sit at offsets 0 and 8, and the native constructors write into a block
        /// of exactly sizeof of this struct, 16 bytes, which is how much the managed constructors
        /// allocate.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_StructValue;

            [FieldOffset(8)]
            internal global::System.IntPtr m_structvalue_ptr;

            /// <summary>
            /// Each binding takes the native object pointer as its first argument; ctor and ctor1
            /// construct in place into memory the caller has already allocated and return an IntPtr
            /// that the managed constructors discard.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0StructValue@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0StructValue@OMSpWrapper@@QEAA@PEAVStructOffsetInfo@1@@Z")]
            internal static extern global::System.IntPtr ctor1(global::System.IntPtr __instance, global::System.IntPtr soi);

            /// <summary>
            /// Copy-constructs into __instance from the object at _0; __CopyValue uses this to
            /// duplicate a record passed by value.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0StructValue@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1StructValue@OMSpWrapper@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFlags@StructValue@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetFlags(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetFlags@StructValue@OMSpWrapper@@QEAAXI@Z")]
            internal static extern void SetFlags(global::System.IntPtr __instance, uint value);

            /// <summary>
            /// The return value is marshaled as a one-byte bool, the same way as IsClassic below.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFlag@StructValue@OMSpWrapper@@QEAA_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetFlag(global::System.IntPtr __instance, uint flagMask);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetStruct@StructValue@OMSpWrapper@@QEAAEPEAVStruct@2@@Z")]
            internal static extern byte GetStruct(global::System.IntPtr __instance, global::System.IntPtr str);

            /// <summary>
            /// addressList is marshaled as a pointer to the array's first element, and the native
            /// side learns its length only through count.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue@StructValue@OMSpWrapper@@QEAA_JQEAIIPEAVValue@2@@Z")]
            internal static extern long GetValue(global::System.IntPtr __instance, uint[] addressList, uint count, global::System.IntPtr value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsClassic@StructValue@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsClassic(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetFlag@StructValue@OMSpWrapper@@QEAA_JI_N@Z")]
            internal static extern long SetFlag(global::System.IntPtr __instance, uint flagMask, bool value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetStruct@StructValue@OMSpWrapper@@QEAA_JPEAVStruct@2@@Z")]
            internal static extern long SetStruct(global::System.IntPtr __instance, global::System.IntPtr str);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetStruct@StructValue@OMSpWrapper@@QEAA_JPEAVStruct@2@_K_N@Z")]
            internal static extern long SetStruct1(global::System.IntPtr __instance, global::System.IntPtr str, ulong modTime, bool isClassic);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetStruct@StructValue@OMSpWrapper@@QEAA_JII_K_N@Z")]
            internal static extern long SetStruct2(global::System.IntPtr __instance, uint typeInfoRid, uint blobLength, ulong modTime, bool isClassic);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@StructValue@OMSpWrapper@@QEAA_JQEAIIPEAVValue@2@@Z")]
            internal static extern long SetValue(global::System.IntPtr __instance, uint[] addressList, uint count, global::System.IntPtr value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetStructModificationTime@StructValue@OMSpWrapper@@QEAA_KXZ")]
            internal static extern ulong GetStructModificationTime(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetStructModificationTime@StructValue@OMSpWrapper@@QEAAX_K@Z")]
            internal static extern void SetStructModificationTime(global::System.IntPtr __instance, ulong value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetTypeinfoRID@StructValue@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetTypeinfoRID(global::System.IntPtr __instance);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Holds only wrappers that own their native object; non-owning wrappers from
        /// __CreateInstance(IntPtr) are never added.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, StructValue> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, StructValue>();

        /// <summary>
        /// The returned wrapper does not take ownership, so disposing it leaves the native object
        /// alive.
        /// </summary>
        internal static StructValue __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new StructValue(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// The returned wrapper owns a fresh native copy of the record, not the record that was
        /// passed in.
        /// </summary>
        internal static StructValue __CreateInstance(StructValue.__Internal native, bool skipVTables = false)
        {
            return new StructValue(native, skipVTables);
        }

        private static void* __CopyValue(StructValue.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(StructValue.__Internal));
            // &native is the address of this method's own parameter copy and is valid only during
            // the call, so the native copy constructor must copy its contents into the new block
            // before the method returns.
            __Internal.cctor(ret, new global::System.IntPtr(&native));
            return ret.ToPointer();
        }

        /// <summary>
        /// This body runs after __CopyValue through the chained constructor, so __Instance already
        /// points at the new copy when it is marked owned and registered.
        /// </summary>
        private StructValue(StructValue.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object without owning it; a null pointer leaves the wrapper empty.
        /// </summary>
        protected StructValue(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }

        /// <summary>
        /// Runs the native destructor and frees the memory when this wrapper owns the native object.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            // A wrapper that never got a pointer, or was already disposed, stops here, so repeated
            // Dispose calls do nothing.
            if (__Instance == IntPtr.Zero)
                return;
            StructValue __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                // The native destructor runs before FreeHGlobal because it works on the object's
                // memory; in the opposite order it would act on a block that was already freed.
                __Internal.dtor(__Instance);
                Marshal.FreeHGlobal(__Instance);
            }
            // Clearing both fields leaves the wrapper inert, so later Dispose calls return early
            // and the block is never freed twice.
            __ownsNativeInstance = false;
            __Instance = IntPtr.Zero;
        }

        public StructValue()
            : this((void*) null)
        {
            // Chaining to the pointer constructor with null leaves __Instance empty; the block is
            // then allocated and registered before the native constructor fills it, and it holds
            // uninitialised memory until ctor returns.
            __Instance = Marshal.AllocHGlobal(sizeof(StructValue.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance);
        }

        public StructValue(StructOffsetInfo soi)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(StructValue.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // A null soi reaches the native constructor as IntPtr.Zero; otherwise soi's record
            // pointer is passed, and this wrapper keeps no reference to soi.
            var __arg0 = ReferenceEquals(soi, null) ? global::System.IntPtr.Zero : soi.__Instance;
            __Internal.ctor1(__Instance, __arg0);
        }

        public uint Flags
        {
            get
            {
                // Every accessor hands __Instance straight to native code without checking it, so
                // none may be called after Dispose has set it to zero.
                return __Internal.GetFlags(__Instance);
            }

            set
            {
                __Internal.SetFlags(__Instance, value);
            }
        }

        public bool GetFlag(uint flagMask)
        {
            return __Internal.GetFlag(__Instance, flagMask);
        }

        public byte GetStruct(Struct str)
        {
            var __arg0 = ReferenceEquals(str, null) ? global::System.IntPtr.Zero : str.__Instance;
            return __Internal.GetStruct(__Instance, __arg0);
        }

        /// <summary>
        /// count is passed unchanged beside addressList and is not checked against
        /// addressList.Length here; the native long result is returned as is.
        /// </summary>
        public long GetValue(uint[] addressList, uint count, Value value)
        {
            var __arg2 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
            return __Internal.GetValue(__Instance, addressList, count, __arg2);
        }

        public bool IsClassic
        {
            get
            {
                return __Internal.IsClassic(__Instance);
            }
        }

        public long SetFlag(uint flagMask, bool value)
        {
            return __Internal.SetFlag(__Instance, flagMask, value);
        }

        /// <summary>
        /// The three overloads map to three different native entry points: a Struct pointer alone,
        /// a Struct pointer with a modification time and a layout flag, or a type-info RID and blob
        /// length in place of a Struct.
        /// </summary>
        public long SetStruct(Struct str)
        {
            var __arg0 = ReferenceEquals(str, null) ? global::System.IntPtr.Zero : str.__Instance;
            return __Internal.SetStruct(__Instance, __arg0);
        }

        public long SetStruct(Struct str, ulong modTime, bool isClassic)
        {
            var __arg0 = ReferenceEquals(str, null) ? global::System.IntPtr.Zero : str.__Instance;
            return __Internal.SetStruct1(__Instance, __arg0, modTime, isClassic);
        }

        public long SetStruct(uint typeInfoRid, uint blobLength, ulong modTime, bool isClassic)
        {
            return __Internal.SetStruct2(__Instance, typeInfoRid, blobLength, modTime, isClassic);
        }

        public long SetValue(uint[] addressList, uint count, Value value)
        {
            var __arg2 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
            return __Internal.SetValue(__Instance, addressList, count, __arg2);
        }

        /// <summary>
        /// Each get and set goes straight to the native object, and nothing is cached on the
        /// managed side.
        /// </summary>
        public ulong StructModificationTime
        {
            get
            {
                return __Internal.GetStructModificationTime(__Instance);
            }

            set
            {
                __Internal.SetStructModificationTime(__Instance, value);
            }
        }

        /// <summary>
        /// Read-only here, because no native setter is bound for the type-info RID.
        /// </summary>
        public uint TypeinfoRID
        {
            get
            {
                return __Internal.GetTypeinfoRID(__Instance);
            }
        }
    }
}
