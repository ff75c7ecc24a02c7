/*
 * Managed wrapper over a 16-byte native GuardedObject, reached through mangled entry points of
 * wrapper_native. An owned wrapper allocates unmanaged memory, registers it in NativeToManagedMap
 * and runs the native default or copy constructor; a borrowed one wraps a given pointer without
 * registering it. The guard methods pass an Object wrapper's native pointer, or zero for null, and
 * return the native long status. Dispose runs the native destructor and frees memory only for
 * owned instances.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    internal unsafe class GuardedObject : IDisposable
    {
        /// <summary>
        /// Offset 0 holds the native vtable pointer and offset 8 one more pointer; this class reads
        /// neither field.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_GuardedObject;

            [FieldOffset(8)]
            internal global::System.IntPtr m_guardedobject_ptr;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0GuardedObject@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0GuardedObject@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1GuardedObject@OMSpWrapper@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetGuardedObject@GuardedObject@OMSpWrapper@@QEAA_JPEAVObject@2@@Z")]
            internal static extern long GetGuardedObject(global::System.IntPtr __instance, global::System.IntPtr obj);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseGuard@GuardedObject@OMSpWrapper@@QEAA_JXZ")]
            internal static extern long ReleaseGuard(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetGuardedObject@GuardedObject@OMSpWrapper@@QEAA_JPEAVObject@2@@Z")]
            internal static extern long SetGuardedObject(global::System.IntPtr __instance, global::System.IntPtr obj);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Keyed by native address; entries come only from the owning constructors, so a borrowed
        /// wrapper from __CreateInstance(IntPtr) is not added here.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, GuardedObject> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, GuardedObject>();

        internal static GuardedObject __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new GuardedObject(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Takes the struct by value and yields an owned copy built by the native copy constructor,
        /// unlike the IntPtr overload, which borrows.
        /// </summary>
        internal static GuardedObject __CreateInstance(GuardedObject.__Internal native, bool skipVTables = false)
        {
            return new GuardedObject(native, skipVTables);
        }

        private static void* __CopyValue(GuardedObject.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(GuardedObject.__Internal));
            // The copy constructor reads from the stack copy at &native, which is valid only until
            // this method returns, and builds the new object in fresh memory.
            __Internal.cctor(ret, new global::System.IntPtr(&native));
            return ret.ToPointer();
        }

        private GuardedObject(GuardedObject.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object without owning it; a null pointer leaves the wrapper empty.
        /// </summary>
        protected GuardedObject(void* native, bool skipVTables = false)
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
            if (__Instance == IntPtr.Zero)
                return;
            GuardedObject __dummy;
            // The entry is removed first, so a lookup by this pointer fails before the native
            // object is destroyed.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                // The destructor runs before FreeHGlobal because it needs the object's memory
                // still in place.
                __Internal.dtor(__Instance);
                Marshal.FreeHGlobal(__Instance);
            }
            // Clearing the pointer makes later Dispose calls return at the first check.
            __ownsNativeInstance = false;
            __Instance = IntPtr.Zero;
        }

        public GuardedObject()
            : this((void*) null)
        {
            // The map entry is in place before the native constructor runs on the raw, uncleared
            // memory.
            __Instance = Marshal.AllocHGlobal(sizeof(GuardedObject.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance);
        }

        public long GetGuardedObject(Object obj)
        {
            // A null obj is passed as IntPtr.Zero; the native function decides what that means.
            var __arg0 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
            return __Internal.GetGuardedObject(__Instance, __arg0);
        }

        public long ReleaseGuard()
        {
            return __Internal.ReleaseGuard(__Instance);
        }

        /// <summary>
        /// Uses the same null handling as GetGuardedObject; only the native pointer of obj is
        /// passed.
        /// </summary>
        public long SetGuardedObject(Object obj)
        {
            var __arg0 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
            return __Internal.SetGuardedObject(__Instance, __arg0);
        }
    }
}
