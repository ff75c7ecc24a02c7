/*
 * Managed wrapper over a 16-byte native Blob object, reached through mangled entry points of the
 * wrapper_native library. A wrapper either owns its native object, which is allocated here, built
 * by the native default, pointer or copy constructor and entered in NativeToManagedMap, or it
 * wraps a given pointer without registering it. Each data method passes the stored instance
 * pointer plus its arguments to the native function and returns the native long status, turning
 * null wrapper arguments into IntPtr.Zero.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    internal unsafe class Blob : StructValue, IDisposable
    {
        /// <summary>
        /// The native object is a vtable pointer at offset 0 and one further pointer at offset 8;
        /// this class reads neither field.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_Blob;

            [FieldOffset(8)]
            internal global::System.IntPtr m_blob_ptr;

            /// <summary>
            /// The entry point strings are mangled native names and must match the library exactly;
            /// a mismatch fails with EntryPointNotFoundException at the first call.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Blob@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Blob@OMSpWrapper@@QEAA@PEAX@Z")]
            internal static extern global::System.IntPtr ctor1(global::System.IntPtr __instance, global::System.IntPtr valuePointer);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Blob@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1Blob@OMSpWrapper@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?AllocateData@Blob@OMSpWrapper@@QEAA_JI_N@Z")]
            internal static extern long AllocateData(global::System.IntPtr __instance, uint size, bool copyOldData);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetData@Blob@OMSpWrapper@@QEAA_JPEAPEAEAEAI@Z")]
            internal static extern long GetData(global::System.IntPtr __instance, byte** data, uint* len);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue1@Blob@OMSpWrapper@@QEAA_JQEAIIPEAVValue@2@@Z")]
            internal static extern long GetValue1(global::System.IntPtr __instance, uint[] addressList, uint count, global::System.IntPtr value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseGetData@Blob@OMSpWrapper@@QEAAXPEAE@Z")]
            internal static extern void ReleaseGetData(global::System.IntPtr __instance, byte* data);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetData@Blob@OMSpWrapper@@QEAA_JQEAEI@Z")]
            internal static extern long SetData(global::System.IntPtr __instance, byte[] data, uint len);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetObject@Blob@OMSpWrapper@@QEAA_JPEAV12@@Z")]
            internal static extern long SetObject(global::System.IntPtr __instance, global::System.IntPtr other);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Blob@OMSpWrapper@@QEAA_JQEAIIPEAVValue@2@PEAVObject@2@@Z")]
            internal static extern long SetValue(global::System.IntPtr __instance, uint[] addressList, uint count, global::System.IntPtr value, global::System.IntPtr obj);
        }

        /// <summary>
        /// Hides the base class method of the same signature so the result is typed as Blob; the
        /// wrapper neither owns nor registers the pointer.
        /// </summary>
        internal static new Blob __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new Blob(native.ToPointer(), skipVTables);
        }

        internal static Blob __CreateInstance(Blob.__Internal native, bool skipVTables = false)
        {
            return new Blob(native, skipVTables);
        }

        /// <summary>
        /// Copies a struct passed by value: the native copy constructor reads the stack copy at
        /// &amp;native and builds a new object in fresh unmanaged memory, which the caller then
        /// owns.
        /// </summary>
        private static void* __CopyValue(Blob.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(Blob.__Internal));
            __Internal.cctor(ret, new global::System.IntPtr(&native));
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor, which sets __Instance to the copy, before marking it
        /// owned and registering it; the ownership flag and map come from the base class.
        /// </summary>
        private Blob(Blob.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object without owning it; a null pointer leaves the wrapper empty.
        /// </summary>
        protected Blob(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            if (native == null)
                return;
            // __ownsNativeInstance stays false and no map entry is made, so responsibility for the
            // pointer stays with whoever supplied it.
            __Instance = new global::System.IntPtr(native);
        }

        public Blob()
            : this((void*) null)
        {
            // The memory is allocated, marked owned and registered before the native constructor
            // runs on it, so the map entry already exists during native construction.
            __Instance = Marshal.AllocHGlobal(sizeof(Blob.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance);
        }

        /// <summary>
        /// valuePointer goes straight to the native one-argument constructor; this side neither
        /// checks nor keeps it.
        /// </summary>
        public Blob(IntPtr valuePointer)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(Blob.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor1(__Instance, valuePointer);
        }

        public long AllocateData(uint size, bool copyOldData)
        {
            return __Internal.AllocateData(__Instance, size, copyOldData);
        }

        /// <summary>
        /// fixed pins len so the native call can write through its address; data is passed through
        /// as a byte** for the native side to use.
        /// </summary>
        public long GetData(byte** data, ref uint len)
        {
            fixed (uint* __refParamPtr1 = &len)
            {
                return __Internal.GetData(__Instance, data, __refParamPtr1);
            }
        }

        /// <summary>
        /// addressList is marshalled as a pointer to its elements while count travels as a separate
        /// argument; a null value reaches native code as IntPtr.Zero.
        /// </summary>
        public long GetValue1(uint[] addressList, uint count, Value value)
        {
            var __arg2 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
            return __Internal.GetValue1(__Instance, addressList, count, __arg2);
        }

        public void ReleaseGetData(byte* data)
        {
            __Internal.ReleaseGetData(__Instance, data);
        }

        public long SetData(byte[] data, uint len)
        {
            return __Internal.SetData(__Instance, data, len);
        }

        /// <summary>
        /// Passes the other Blob's native pointer, or IntPtr.Zero for null.
        /// </summary>
        public long SetObject(Blob other)
        {
            var __arg0 = ReferenceEquals(other, null) ? global::System.IntPtr.Zero : other.__Instance;
            return __Internal.SetObject(__Instance, __arg0);
        }

        /// <summary>
        /// Both value and obj may be null and then become IntPtr.Zero; addressList and count are
        /// passed as in GetValue1.
        /// </summary>
        public long SetValue(uint[] addressList, uint count, Value value, Object obj)
        {
            var __arg2 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
            var __arg3 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
            return __Internal.SetValue(__Instance, addressList, count, __arg2, __arg3);
        }
    }
}
