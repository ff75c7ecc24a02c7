/*
 * Wraps a 16-byte native locking object using the same ownership scheme as
 * InternalVariableTypeSmall. Constructors that allocate own the memory and register it in
 * NativeToManagedMap, the pointer constructor only borrows, and Dispose destroys and frees owned
 * memory once. IsActive and LockReason read or write native state on every access. The two
 * callback setters turn a managed delegate into a cdecl function pointer and pass it to native
 * code together with an opaque user pointer.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    internal unsafe class LockingStrategy : IDisposable
    {
        /// <summary>
        /// A vtable pointer at 0 and one pointer at 8 give 16 bytes, which is what the constructors
        /// allocate.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_LockingStrategy;

            [FieldOffset(8)]
            internal global::System.IntPtr m_lockingstrategy_ptr;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0LockingStrategy@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Overload taking a bool. The public LockingStrategy(bool) constructor is its only
            /// caller here.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0LockingStrategy@OMSpWrapper@@QEAA@_N@Z")]
            internal static extern global::System.IntPtr ctor1(global::System.IntPtr __instance, bool b);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0LockingStrategy@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1LockingStrategy@OMSpWrapper@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);

            /// <summary>
            /// The one-byte native bool is marshalled as I1, so IsActive reads only that byte.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsActive@LockingStrategy@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsActive(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetLockReason@LockingStrategy@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetLockReason(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetLockReason@LockingStrategy@OMSpWrapper@@QEAAXI@Z")]
            internal static extern void SetLockReason(global::System.IntPtr __instance, uint value);

            /// <summary>
            /// cb and user reach native code as raw pointers, and the long result is returned to
            /// the caller unchanged.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetReadLockCallback@LockingStrategy@OMSpWrapper@@QEAA_JP6AXPEAX@ZPEAX@Z")]
            internal static extern long SetReadLockCallback(global::System.IntPtr __instance, global::System.IntPtr cb, global::System.IntPtr user);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetWriteLockCallback@LockingStrategy@OMSpWrapper@@QEAA_JP6AXPEAX@ZPEAX@Z")]
            internal static extern long SetWriteLockCallback(global::System.IntPtr __instance, global::System.IntPtr cb, global::System.IntPtr user);
        }

        /// <summary>
        /// Matches the native callback type in the setter signatures: cdecl calling convention, no
        /// return value and one pointer argument.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void ReadLockCBHandler(IntPtr userDelegatePtr);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void WriteLockCBHandler(IntPtr userDelegatePtr);

        /// <summary>
        /// Native address of the locking object; IntPtr.Zero marks an empty or disposed wrapper.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only for wrappers that allocated their native block, so only those are destroyed
        /// and freed by Dispose.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Keyed by native address and shared across threads. Owning constructors add to it and
        /// Dispose removes from it.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, LockingStrategy> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, LockingStrategy>();

        internal static LockingStrategy __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // The result borrows native and will never free it.
            return new LockingStrategy(native.ToPointer(), skipVTables);
        }

        internal static LockingStrategy __CreateInstance(LockingStrategy.__Internal native, bool skipVTables = false)
        {
            return new LockingStrategy(native, skipVTables);
        }

        private static void* __CopyValue(LockingStrategy.__Internal native)
        {
            // Allocates 16 bytes and fills them through the native copy constructor from the stack
            // copy of native, which is valid only during this call.
            var ret = Marshal.AllocHGlobal(sizeof(LockingStrategy.__Internal));
            __Internal.cctor(ret, new global::System.IntPtr(&native));
            return ret.ToPointer();
        }

        private LockingStrategy(LockingStrategy.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Ownership is taken only after the copy exists, because the pointer constructor never
            // sets it.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object without owning it; a null pointer leaves the wrapper empty.
        /// </summary>
        protected LockingStrategy(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at IntPtr.Zero. The allocating constructors rely on
            // this before setting their own address.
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
            // An empty or already disposed wrapper returns here, so repeated Dispose calls do
            // nothing.
            if (__Instance == IntPtr.Zero)
                return;
            LockingStrategy __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                // The destructor has to run before FreeHGlobal releases the memory it works on.
                __Internal.dtor(__Instance);
                Marshal.FreeHGlobal(__Instance);
            }
            // Resetting both fields makes any later Dispose stop at the first check.
            __ownsNativeInstance = false;
            __Instance = IntPtr.Zero;
        }

        public LockingStrategy()
            : this((void*) null)
        {
            // Allocates first, registers the address, and only then runs the native default
            // constructor on that memory.
            __Instance = Marshal.AllocHGlobal(sizeof(LockingStrategy.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance);
        }

        public LockingStrategy(bool b)
            : this((void*) null)
        {
            // Same sequence as the default constructor, but constructs through ctor1 with b.
            __Instance = Marshal.AllocHGlobal(sizeof(LockingStrategy.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor1(__Instance, b);
        }

        public bool IsActive
        {
            get
            {
                // Queried from native code on every read, with no managed copy.
                return __Internal.IsActive(__Instance);
            }
        }

        public uint LockReason
        {
            get
            {
                // LockReason has no managed backing field, so get and set both go straight to the
                // native object.
                return __Internal.GetLockReason(__Instance);
            }

            set
            {
                __Internal.SetLockReason(__Instance, value);
            }
        }

        public long SetReadLockCallback(ReadLockCBHandler cb, IntPtr user)
        {
            // A null delegate is passed as IntPtr.Zero. Otherwise the function pointer stays valid
            // only while cb is reachable, so the caller keeps a reference to cb for as long as
            // native code may call it.
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.SetReadLockCallback(__Instance, __arg0, user);
        }

        public long SetWriteLockCallback(WriteLockCBHandler cb, IntPtr user)
        {
            // Same conversion as SetReadLockCallback, for the write side. The read and write
            // callbacks are set independently, each with its own user pointer.
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.SetWriteLockCallback(__Instance, __arg0, user);
        }
    }
}
