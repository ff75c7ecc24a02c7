/*
 * Wraps a native object, reached through the wrapper_native library, that carries out file and
 * directory operations. Each public method passes __Instance as the native object address, plus
 * its own arguments, to the matching entry point and returns the native result unchanged. Most
 * operations come in two forms: one returns results through pointers and ref parameters, and a CB
 * form takes a delegate and a user pointer and hands results to that delegate. The parameterless
 * and copying constructors own their native object, and Dispose runs the native destructor before
 * freeing its memory. Wrappers made from a raw pointer neither own nor register it.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Instances built by the public constructor or from a copied record own their native memory
    /// and are listed in NativeToManagedMap; instances built from a raw pointer are neither.
    /// </summary>
    internal unsafe class RemoteFileAccess : IDisposable
    {
        /// <summary>
        /// Mirrors the 16-byte native object as two pointer-sized fields at offsets 0 and 8. sizeof
        /// of this struct decides how much memory the constructors allocate, so it has to match the
        /// native object's real size.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_RemoteFileAccess;

            [FieldOffset(8)]
            internal global::System.IntPtr m_remotefileaccess_ptr;

            /// <summary>
            /// Each entry point is bound by its exported symbol in wrapper_native with the cdecl
            /// convention, and each takes the native object address as its first argument.
            /// SuppressUnmanagedCodeSecurity skips the code-access security stack walk on runtimes
            /// that still perform one.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0RemoteFileAccess@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Builds a new native object at __instance from the one at _0; __CopyValue is its only
            /// caller here.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0RemoteFileAccess@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            /// <summary>
            /// A C++ destructor does not release the storage it runs on, so Dispose frees that
            /// memory separately afterwards.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1RemoteFileAccess@OMSpWrapper@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);

            /// <summary>
            /// Each blocking call has a CB twin that takes a function pointer and a user pointer in
            /// place of output parameters; both forms return a long status.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CloseDir@RemoteFileAccess@OMSpWrapper@@QEAA_JI@Z")]
            internal static extern long CloseDir(global::System.IntPtr __instance, uint handle);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CloseDirCB@RemoteFileAccess@OMSpWrapper@@QEAA_JIP6AX_JIPEAX@ZPEAX@Z")]
            internal static extern long CloseDirCB(global::System.IntPtr __instance, uint handle, global::System.IntPtr cb, global::System.IntPtr user);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CloseFile@RemoteFileAccess@OMSpWrapper@@QEAA_JI@Z")]
            internal static extern long CloseFile(global::System.IntPtr __instance, uint handle);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CloseFileCB@RemoteFileAccess@OMSpWrapper@@QEAA_JIP6AX_JIPEAX@ZPEAX@Z")]
            internal static extern long CloseFileCB(global::System.IntPtr __instance, uint handle, global::System.IntPtr cb, global::System.IntPtr user);

            /// <summary>
            /// byte[] is blittable, so the marshaler pins the array and passes the address of its
            /// first byte for the duration of the call, and a null array arrives as a null pointer.
            /// The length travels as a separate argument.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CreateDir@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEI@Z")]
            internal static extern long CreateDir(global::System.IntPtr __instance, byte[] path, uint pathLen);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CreateDirCB@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIP6AX_JIPEAX@ZPEAX@Z")]
            internal static extern long CreateDirCB(global::System.IntPtr __instance, byte[] path, uint pathLen, global::System.IntPtr cb, global::System.IntPtr user);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?DeleteDir@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEI@Z")]
            internal static extern long DeleteDir(global::System.IntPtr __instance, byte[] path, uint pathLen);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?DeleteDirCB@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIP6AX_JIPEAX@ZPEAX@Z")]
            internal static extern long DeleteDirCB(global::System.IntPtr __instance, byte[] path, uint pathLen, global::System.IntPtr cb, global::System.IntPtr user);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?DeleteFile@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEI@Z")]
            internal static extern long DeleteFile(global::System.IntPtr __instance, byte[] path, uint pathLen);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?DeleteFileCB@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIP6AX_JIPEAX@ZPEAX@Z")]
            internal static extern long DeleteFileCB(global::System.IntPtr __instance, byte[] path, uint pathLen, global::System.IntPtr cb, global::System.IntPtr user);

            /// <summary>
            /// info is forwarded as a raw address for native code to use; the caller supplies and
            /// sizes that memory.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFileInfo@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIPEAX@Z")]
            internal static extern long GetFileInfo(global::System.IntPtr __instance, byte[] path, uint pathLen, global::System.IntPtr info);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFileInfoCB@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIP6AX_JIPEAXPEAUFileInfo@2@@ZPEAX@Z")]
            internal static extern long GetFileInfoCB(global::System.IntPtr __instance, byte[] path, uint pathLen, global::System.IntPtr cb, global::System.IntPtr user);

            /// <summary>
            /// Follows the same pattern as GetFileInfo with info2 as the destination; the CB twin
            /// hands its callback a FileInfo2.__Internal instead of a FileInfo.__Internal.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetInfo@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIPEAX@Z")]
            internal static extern long GetInfo(global::System.IntPtr __instance, byte[] path, uint pathLen, global::System.IntPtr info2);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetInfoCB@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIP6AX_JIPEAXPEAUFileInfo2@2@@ZPEAX@Z")]
            internal static extern long GetInfoCB(global::System.IntPtr __instance, byte[] path, uint pathLen, global::System.IntPtr cb, global::System.IntPtr user);

            /// <summary>
            /// Returns a plain uint and no status, unlike the other calls here.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetServerBufferSize@RemoteFileAccess@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetServerBufferSize(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?Init@RemoteFileAccess@OMSpWrapper@@QEAA_JXZ")]
            internal static extern long Init(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?InitCB@RemoteFileAccess@OMSpWrapper@@QEAA_JP6AX_JIPEAX@ZPEAX@Z")]
            internal static extern long InitCB(global::System.IntPtr __instance, global::System.IntPtr cb, global::System.IntPtr user);

            /// <summary>
            /// handle is an output slot for native code; the public OpenDir supplies it by pinning
            /// the caller's ref argument.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?OpenDir@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIAEAI@Z")]
            internal static extern long OpenDir(global::System.IntPtr __instance, byte[] path, uint pathLen, uint* handle);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?OpenDirCB@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIP6AX_JIPEAX@ZPEAX@Z")]
            internal static extern long OpenDirCB(global::System.IntPtr __instance, byte[] path, uint pathLen, global::System.IntPtr cb, global::System.IntPtr user);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?OpenFile@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIIAEAI@Z")]
            internal static extern long OpenFile(global::System.IntPtr __instance, byte[] path, uint pathLen, uint mode, uint* handle);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?OpenFileCB@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIIP6AX_JIPEAX@ZPEAX@Z")]
            internal static extern long OpenFileCB(global::System.IntPtr __instance, byte[] path, uint pathLen, uint mode, global::System.IntPtr cb, global::System.IntPtr user);

            /// <summary>
            /// entries is the native address of a Value wrapper, passed through as is; maxEntries
            /// and filter are forwarded without change.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReadDir@RemoteFileAccess@OMSpWrapper@@QEAA_JIPEAVValue@2@II@Z")]
            internal static extern long ReadDir(global::System.IntPtr __instance, uint handle, global::System.IntPtr entries, uint maxEntries, uint filter);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReadDirCB@RemoteFileAccess@OMSpWrapper@@QEAA_JIIIP6AX_JIPEAXPEAX@ZPEAX@Z")]
            internal static extern long ReadDirCB(global::System.IntPtr __instance, uint handle, uint maxEntries, uint filter, global::System.IntPtr cb, global::System.IntPtr user);

            /// <summary>
            /// buffer is a raw pointer, not a managed array, so nothing is pinned for it here; the
            /// caller keeps it valid for bytes_to_read bytes.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReadFile@RemoteFileAccess@OMSpWrapper@@QEAA_JIPEAEIIAEAI@Z")]
            internal static extern long ReadFile(global::System.IntPtr __instance, uint handle, byte* buffer, uint bytes_to_read, uint offset, uint* read);

            /// <summary>
            /// Unlike ReadFile, no buffer is passed in; the callback receives a byte pointer
            /// instead.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReadFileCB@RemoteFileAccess@OMSpWrapper@@QEAA_JIIIP6AX_JIPEAXPEAE@ZPEAX@Z")]
            internal static extern long ReadFileCB(global::System.IntPtr __instance, uint handle, uint maxSize, uint offset, global::System.IntPtr cb, global::System.IntPtr user);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?Release@RemoteFileAccess@OMSpWrapper@@QEAA_JXZ")]
            internal static extern long Release(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseCB@RemoteFileAccess@OMSpWrapper@@QEAA_JP6AX_JIPEAX@ZPEAX@Z")]
            internal static extern long ReleaseCB(global::System.IntPtr __instance, global::System.IntPtr cb, global::System.IntPtr user);

            /// <summary>
            /// Takes two separate array and length pairs, and each array is pinned on its own.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?RenameFile@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEI0I@Z")]
            internal static extern long RenameFile(global::System.IntPtr __instance, byte[] oldPath, uint oldLen, byte[] newPath, uint newLen);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?RenameFileCB@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEI0IP6AX_JIPEAX@ZPEAX@Z")]
            internal static extern long RenameFileCB(global::System.IntPtr __instance, byte[] oldPath, uint oldLen, byte[] newPath, uint newLen, global::System.IntPtr cb, global::System.IntPtr user);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?Reserve@RemoteFileAccess@OMSpWrapper@@QEAA_JII@Z")]
            internal static extern long Reserve(global::System.IntPtr __instance, uint files, uint folders);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetFileReadOnly@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEI_N@Z")]
            internal static extern long SetFileReadOnly(global::System.IntPtr __instance, byte[] path, uint pathLen, bool readOnly);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetFileReadOnlyCB@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEI_NP6AX_JIPEAX@ZPEAX@Z")]
            internal static extern long SetFileReadOnlyCB(global::System.IntPtr __instance, byte[] path, uint pathLen, bool readOnly, global::System.IntPtr cb, global::System.IntPtr user);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?Unreserve@RemoteFileAccess@OMSpWrapper@@QEAA_JXZ")]
            internal static extern long Unreserve(global::System.IntPtr __instance);

            /// <summary>
            /// written is an output slot; buffer must be readable for buffer_len bytes.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?WriteFile@RemoteFileAccess@OMSpWrapper@@QEAA_JIPEAEIIAEAI@Z")]
            internal static extern long WriteFile(global::System.IntPtr __instance, uint handle, byte* buffer, uint buffer_len, uint offset, uint* written);

            /// <summary>
            /// The data pointer goes in alongside the callback, so keeping buffer valid until the
            /// callback has run covers native code reading it after this call returns.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?WriteFileCB@RemoteFileAccess@OMSpWrapper@@QEAA_JIPEAEIIP6AX_JIPEAX@ZPEAX@Z")]
            internal static extern long WriteFileCB(global::System.IntPtr __instance, uint handle, byte* buffer, uint buffer_len, uint offset, global::System.IntPtr cb, global::System.IntPtr user);
        }

        /// <summary>
        /// These are the callback signatures for the CB calls: error and result carry native status
        /// values, and userDelegatePtr sits in the slot named after the user argument each CB
        /// method forwards. The Cdecl attribute makes the pointer from
        /// GetFunctionPointerForDelegate use the calling convention that native code calls with.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void CloseDirCBHandler(long error, uint result, IntPtr userDelegatePtr);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void CloseFileCBHandler(long error, uint result, IntPtr userDelegatePtr);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void CreateDirCBHandler(long error, uint result, IntPtr userDelegatePtr);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void DeleteDirCBHandler(long error, uint result, IntPtr userDelegatePtr);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void DeleteFileCBHandler(long error, uint result, IntPtr userDelegatePtr);

        /// <summary>
        /// info arrives by value, so the handler gets its own copy of the native record, and that
        /// copy stays usable after the handler returns.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void GetFileInfoCBHandler(long error, uint result, IntPtr userDelegatePtr, FileInfo.__Internal info);

        /// <summary>
        /// info2 is also copied in by value, giving the handler a FileInfo2.__Internal it can keep.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void GetInfoCBHandler(long error, uint result, IntPtr userDelegatePtr, FileInfo2.__Internal info2);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void InitCBHandler(long error, uint result, IntPtr userDelegatePtr);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void OpenDirCBHandler(long error, uint result, IntPtr userDelegatePtr);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void OpenFileCBHandler(long error, uint result, IntPtr userDelegatePtr);

        /// <summary>
        /// entries is a raw address whose lifetime native code controls; the handler copies out
        /// what it needs before returning.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void ReadDirCBHandler(long error, uint result, IntPtr userDelegatePtr, IntPtr entries);

        /// <summary>
        /// buffer points into memory supplied by native code, and the handler receives no separate
        /// length with it.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void ReadFileCBHandler(long error, uint result, IntPtr userDelegatePtr, byte* buffer);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void ReleaseCBHandler(long error, uint result, IntPtr userDelegatePtr);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void RenameFileCBHandler(long error, uint result, IntPtr userDelegatePtr);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void SetFileReadOnlyCBHandler(long error, uint result, IntPtr userDelegatePtr);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void WriteFileCBHandler(long error, uint result, IntPtr userDelegatePtr);

        /// <summary>
        /// Holds the address of the native object, which is zero for an empty wrapper and after
        /// Dispose.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only when this wrapper allocated the native memory; Dispose reads it to decide
        /// whether to destroy and free that memory.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// This map is static and thread-safe, and it maps native addresses to wrappers. Entries
        /// come from the public and copying constructors and leave in Dispose, so a wrapper that is
        /// never disposed stays reachable from here.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, RemoteFileAccess> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, RemoteFileAccess>();

        /// <summary>
        /// Wraps a foreign address without taking ownership, so disposing the result leaves the
        /// native object alive.
        /// </summary>
        internal static RemoteFileAccess __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new RemoteFileAccess(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Copies a native record into newly owned memory through the native copy constructor, so
        /// the result does not depend on the source object.
        /// </summary>
        internal static RemoteFileAccess __CreateInstance(RemoteFileAccess.__Internal native, bool skipVTables = false)
        {
            return new RemoteFileAccess(native, skipVTables);
        }

        /// <summary>
        /// native is a by-value parameter on this stack frame, so &amp;native stays valid while the
        /// copy constructor reads it. The new object lives in unmanaged memory that the calling
        /// constructor takes ownership of.
        /// </summary>
        private static void* __CopyValue(RemoteFileAccess.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(RemoteFileAccess.__Internal));
            // The copy constructor builds the new object in place at ret from the stack copy; ret
            // was uninitialized until this point.
            __Internal.cctor(ret, new global::System.IntPtr(&native));
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the fresh copy, then takes ownership and
        /// registers the wrapper, so Dispose will later run the destructor and free the copy.
        /// </summary>
        private RemoteFileAccess(RemoteFileAccess.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object without owning it; a null pointer leaves the wrapper empty.
        /// </summary>
        protected RemoteFileAccess(void* native, bool skipVTables = false)
        {
            // The parameterless constructor relies on this early return to start from an empty
            // wrapper before it allocates.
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
            // A zero __Instance means the wrapper was already disposed or never set, so repeated
            // Dispose calls do nothing.
            if (__Instance == IntPtr.Zero)
                return;
            RemoteFileAccess __dummy;
            // The wrapper is unregistered before any memory is released, so the map never holds an
            // address that has already been freed.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                // The destructor runs first because it needs the object's memory intact;
                // FreeHGlobal then returns that memory.
                __Internal.dtor(__Instance);
                Marshal.FreeHGlobal(__Instance);
            }
            __ownsNativeInstance = false;
            __Instance = IntPtr.Zero;
        }

        public RemoteFileAccess()
            : this((void*) null)
        {
            // The chained call returns early with a null pointer; this body then allocates 16
            // uninitialized bytes, marks them owned and registers the address before the native
            // constructor initializes them.
            __Instance = Marshal.AllocHGlobal(sizeof(RemoteFileAccess.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance);
        }

        /// <summary>
        /// Synchronous forms return the native status unchanged and never turn it into an
        /// exception, so callers must test it themselves.
        /// </summary>
        public long CloseDir(uint handle)
        {
            return __Internal.CloseDir(__Instance, handle);
        }

        /// <summary>
        /// GetFunctionPointerForDelegate does not keep cb alive. The caller must hold a reference
        /// to cb until native code has made its last call through it, or the garbage collector may
        /// reclaim the delegate and leave native code with a stale pointer. A null cb goes through
        /// as a null function pointer.
        /// </summary>
        public long CloseDirCB(uint handle, CloseDirCBHandler cb, IntPtr user)
        {
            var __arg1 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.CloseDirCB(__Instance, handle, __arg1, user);
        }

        public long CloseFile(uint handle)
        {
            return __Internal.CloseFile(__Instance, handle);
        }

        /// <summary>
        /// Follows the same delegate lifetime rule as CloseDirCB: keep cb referenced until its
        /// callback has run.
        /// </summary>
        public long CloseFileCB(uint handle, CloseFileCBHandler cb, IntPtr user)
        {
            var __arg1 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.CloseFileCB(__Instance, handle, __arg1, user);
        }

        /// <summary>
        /// pathLen is passed as given and is independent of path.Length, so the caller keeps it
        /// within the array's bounds.
        /// </summary>
        public long CreateDir(byte[] path, uint pathLen)
        {
            return __Internal.CreateDir(__Instance, path, pathLen);
        }

        /// <summary>
        /// The path array is pinned only for this call, while cb must stay referenced until native
        /// code is done with it.
        /// </summary>
        public long CreateDirCB(byte[] path, uint pathLen, CreateDirCBHandler cb, IntPtr user)
        {
            var __arg2 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.CreateDirCB(__Instance, path, pathLen, __arg2, user);
        }

        public long DeleteDir(byte[] path, uint pathLen)
        {
            return __Internal.DeleteDir(__Instance, path, pathLen);
        }

        public long DeleteDirCB(byte[] path, uint pathLen, DeleteDirCBHandler cb, IntPtr user)
        {
            var __arg2 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.DeleteDirCB(__Instance, path, pathLen, __arg2, user);
        }

        public long DeleteFile(byte[] path, uint pathLen)
        {
            return __Internal.DeleteFile(__Instance, path, pathLen);
        }

        public long DeleteFileCB(byte[] path, uint pathLen, DeleteFileCBHandler cb, IntPtr user)
        {
            var __arg2 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.DeleteFileCB(__Instance, path, pathLen, __arg2, user);
        }

        /// <summary>
        /// info is forwarded unchanged, and the caller owns the memory it points to.
        /// </summary>
        public long GetFileInfo(byte[] path, uint pathLen, IntPtr info)
        {
            return __Internal.GetFileInfo(__Instance, path, pathLen, info);
        }

        /// <summary>
        /// The delegate receives a FileInfo.__Internal copied by value, so the handler can keep the
        /// data after it returns.
        /// </summary>
        public long GetFileInfoCB(byte[] path, uint pathLen, GetFileInfoCBHandler cb, IntPtr user)
        {
            var __arg2 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.GetFileInfoCB(__Instance, path, pathLen, __arg2, user);
        }

        public long GetInfo(byte[] path, uint pathLen, IntPtr info2)
        {
            return __Internal.GetInfo(__Instance, path, pathLen, info2);
        }

        public long GetInfoCB(byte[] path, uint pathLen, GetInfoCBHandler cb, IntPtr user)
        {
            var __arg2 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.GetInfoCB(__Instance, path, pathLen, __arg2, user);
        }

        public uint GetServerBufferSize()
        {
            return __Internal.GetServerBufferSize(__Instance);
        }

        public long Init()
        {
            return __Internal.Init(__Instance);
        }

        /// <summary>
        /// A null cb becomes a null function pointer; otherwise cb must outlive every native call
        /// made through it.
        /// </summary>
        public long InitCB(InitCBHandler cb, IntPtr user)
        {
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.InitCB(__Instance, __arg0, user);
        }

        /// <summary>
        /// fixed pins the caller's handle variable, so whatever native code stores there is visible
        /// in the ref argument after the call returns.
        /// </summary>
        public long OpenDir(byte[] path, uint pathLen, ref uint handle)
        {
            fixed (uint* __refParamPtr2 = &handle)
            {
                return __Internal.OpenDir(__Instance, path, pathLen, __refParamPtr2);
            }
        }

        public long OpenDirCB(byte[] path, uint pathLen, OpenDirCBHandler cb, IntPtr user)
        {
            var __arg2 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.OpenDirCB(__Instance, path, pathLen, __arg2, user);
        }

        /// <summary>
        /// mode is forwarded as an opaque number, and handle is pinned the same way as in OpenDir.
        /// </summary>
        public long OpenFile(byte[] path, uint pathLen, uint mode, ref uint handle)
        {
            fixed (uint* __refParamPtr3 = &handle)
            {
                return __Internal.OpenFile(__Instance, path, pathLen, mode, __refParamPtr3);
            }
        }

        public long OpenFileCB(byte[] path, uint pathLen, uint mode, OpenFileCBHandler cb, IntPtr user)
        {
            var __arg3 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.OpenFileCB(__Instance, path, pathLen, mode, __arg3, user);
        }

        /// <summary>
        /// A null entries becomes a null pointer; otherwise the Value wrapper's native address is
        /// passed, so that wrapper must not be disposed during the call.
        /// </summary>
        public long ReadDir(uint handle, Value entries, uint maxEntries, uint filter)
        {
            var __arg1 = ReferenceEquals(entries, null) ? global::System.IntPtr.Zero : entries.__Instance;
            return __Internal.ReadDir(__Instance, handle, __arg1, maxEntries, filter);
        }

        /// <summary>
        /// Results come back through the delegate's entries pointer, which is only as durable as
        /// native code makes it.
        /// </summary>
        public long ReadDirCB(uint handle, uint maxEntries, uint filter, ReadDirCBHandler cb, IntPtr user)
        {
            var __arg3 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.ReadDirCB(__Instance, handle, maxEntries, filter, __arg3, user);
        }

        /// <summary>
        /// read is pinned the same way as handle in OpenDir, and buffer must be writable for
        /// bytes_to_read bytes. For example, a 4096-byte buffer with bytes_to_read set to 4096 lets
        /// native code store up to 4096 bytes, and read then holds the count it reports.
        /// </summary>
        public long ReadFile(uint handle, byte* buffer, uint bytes_to_read, uint offset, ref uint read)
        {
            fixed (uint* __refParamPtr4 = &read)
            {
                return __Internal.ReadFile(__Instance, handle, buffer, bytes_to_read, offset, __refParamPtr4);
            }
        }

        /// <summary>
        /// maxSize and offset are forwarded as given, and the data reaches cb through its byte
        /// pointer rather than through a caller buffer.
        /// </summary>
        public long ReadFileCB(uint handle, uint maxSize, uint offset, ReadFileCBHandler cb, IntPtr user)
        {
            var __arg3 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.ReadFileCB(__Instance, handle, maxSize, offset, __arg3, user);
        }

        public long Release()
        {
            return __Internal.Release(__Instance);
        }

        /// <summary>
        /// Follows the same delegate rules as the other CB forms: a null cb is sent as zero, and a
        /// non-null cb must stay referenced.
        /// </summary>
        public long ReleaseCB(ReleaseCBHandler cb, IntPtr user)
        {
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.ReleaseCB(__Instance, __arg0, user);
        }

        /// <summary>
        /// Both arrays are pinned for the call, and each length goes with its own array.
        /// </summary>
        public long RenameFile(byte[] oldPath, uint oldLen, byte[] newPath, uint newLen)
        {
            return __Internal.RenameFile(__Instance, oldPath, oldLen, newPath, newLen);
        }

        /// <summary>
        /// Both path arrays are released from pinning when this call returns; only cb has to live
        /// on after that.
        /// </summary>
        public long RenameFileCB(byte[] oldPath, uint oldLen, byte[] newPath, uint newLen, RenameFileCBHandler cb, IntPtr user)
        {
            var __arg4 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.RenameFileCB(__Instance, oldPath, oldLen, newPath, newLen, __arg4, user);
        }

        public long Reserve(uint files, uint folders)
        {
            return __Internal.Reserve(__Instance, files, folders);
        }

        /// <summary>
        /// readOnly is marshaled with the default rules DllImport applies to bool.
        /// </summary>
        public long SetFileReadOnly(byte[] path, uint pathLen, bool readOnly)
        {
            return __Internal.SetFileReadOnly(__Instance, path, pathLen, readOnly);
        }

        public long SetFileReadOnlyCB(byte[] path, uint pathLen, bool readOnly, SetFileReadOnlyCBHandler cb, IntPtr user)
        {
            var __arg3 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.SetFileReadOnlyCB(__Instance, path, pathLen, readOnly, __arg3, user);
        }

        public long Unreserve()
        {
            return __Internal.Unreserve(__Instance);
        }

        /// <summary>
        /// written is pinned the same way as read in ReadFile, and buffer_len bytes at buffer must
        /// be readable.
        /// </summary>
        public long WriteFile(uint handle, byte* buffer, uint buffer_len, uint offset, ref uint written)
        {
            fixed (uint* __refParamPtr4 = &written)
            {
                return __Internal.WriteFile(__Instance, handle, buffer, buffer_len, offset, __refParamPtr4);
            }
        }

        /// <summary>
        /// Both buffer and cb go to native code; keep the delegate referenced and the buffer valid
        /// until the callback has run.
        /// </summary>
        public long WriteFileCB(uint handle, byte* buffer, uint buffer_len, uint offset, WriteFileCBHandler cb, IntPtr user)
        {
            var __arg4 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.WriteFileCB(__Instance, handle, buffer, buffer_len, offset, __arg4, user);
        }
    }
}
