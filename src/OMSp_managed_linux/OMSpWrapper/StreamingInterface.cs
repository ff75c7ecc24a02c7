/*
 * Wraps a native StreamingInterface object and registers two callbacks through which native code
 * asks managed code for a stream source or a stream target. Owning constructors allocate a 32-byte
 * block, record it in NativeToManagedMap and free it in Dispose. Wrappers from
 * __CreateInstance(IntPtr) only hold the address. Both the copy constructor and __CopyValue copy
 * the 32 bytes bitwise rather than calling the native copy constructor. A copy therefore holds the
 * same pointer values as its source.
 */
namespace OMSp_managed_linux.OMSpWrapper {
using System;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe class StreamingInterface : IDisposable {
    /// <summary>
    /// Native address of the wrapped object. It becomes zero once Dispose has run.
    /// </summary>
    public IntPtr __Instance { get; protected set; }

    /// <summary>
    /// Offset added to __Instance for native calls. This class never sets it, so here it is 0.
    /// </summary>
    protected int __PointerAdjustment;
    /// <summary>
    /// One address-to-wrapper map shared by all instances and threads. Only constructors that
    /// allocate add entries, and Dispose removes them.
    /// </summary>
    internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, StreamingInterface> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, StreamingInterface>();
    protected internal void*[] __OriginalVTables;

    /// <summary>
    /// Decides whether Dispose frees the block with FreeHGlobal.
    /// </summary>
    protected bool __ownsNativeInstance;

    /// <summary>
    /// Non-allocating path: a null pointer leaves __Instance zero, so a later Dispose does nothing.
    /// </summary>
    protected StreamingInterface(void* native, bool skipVTables = false)
    {
        if (native == null)
            return;
        __Instance = new IntPtr(native);
    }

    internal static StreamingInterface __CreateInstance(IntPtr native, bool skipVTables = false)
    {
        return new StreamingInterface(native.ToPointer(), skipVTables);
    }

    /// <summary>
    /// Copies the struct's 32 bytes into a new unmanaged block with a plain assignment. No native
    /// code runs, and the caller owns the result.
    /// </summary>
    private static void* __CopyValue(StreamingInterface.__Internal native)
    {
        var ret = Marshal.AllocHGlobal(sizeof(StreamingInterface.__Internal));
        *((global::OMSp_managed_linux.OMSpWrapper.StreamingInterface.__Internal*) ret) = native;
        return ret.ToPointer();
    }

    /// <summary>
    /// Owns and registers the block produced by __CopyValue.
    /// </summary>
    private StreamingInterface(StreamingInterface.__Internal native, bool skipVTables = false)
        : this(__CopyValue(native), skipVTables)
    {
        __ownsNativeInstance = true;
        NativeToManagedMap[__Instance] = this;
    }

    internal static StreamingInterface __CreateInstance(StreamingInterface.__Internal native, bool skipVTables = false)
    {
        return new StreamingInterface(native, skipVTables);
    }

    /// <summary>
    /// Allocates 32 bytes and registers them, then constructs the native object in place.
    /// </summary>
    public StreamingInterface()
    {
        __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.StreamingInterface.__Internal));
        __ownsNativeInstance = true;
        NativeToManagedMap[__Instance] = this;
        global::OMSp_managed_linux.OMSpWrapper.StreamingInterface.__Internal.ctor((__Instance + __PointerAdjustment));
    }

    /// <summary>
    /// Bitwise copy of _0's native block into a new owned block. _0 must be non-null and not
    /// disposed, since its address is dereferenced directly.
    /// </summary>
    public StreamingInterface(global::OMSp_managed_linux.OMSpWrapper.StreamingInterface _0)
    {
        __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.StreamingInterface.__Internal));
        __ownsNativeInstance = true;
        NativeToManagedMap[__Instance] = this;
        *(global::OMSp_managed_linux.OMSpWrapper.StreamingInterface.__Internal*) __Instance = *(global::OMSp_managed_linux.OMSpWrapper.StreamingInterface.__Internal*) _0.__Instance;
    }

    public void Dispose()
    {
        Dispose(disposing: true);
    }

    /// <summary>
    /// Returns at once on a zeroed instance. Otherwise it unregisters, destroys when disposing is
    /// true, frees owned memory and finally clears the address so later calls do nothing.
    /// </summary>
    public virtual void Dispose(bool disposing)
    {
        if (__Instance == IntPtr.Zero)
            return;
        StreamingInterface __dummy;
        NativeToManagedMap.TryRemove(__Instance, out __dummy);
        if (disposing)
        {
            global::OMSp_managed_linux.OMSpWrapper.StreamingInterface.__Internal.dtor((__Instance + __PointerAdjustment), 0);
        }
        if (__ownsNativeInstance)
            Marshal.FreeHGlobal(__Instance);
        __Instance = IntPtr.Zero;
    }

    /// <summary>
    /// Both getter callbacks receive a native object pointer, two uint identifiers and a cb
    /// pointer, and return a 64-bit value. They use the C calling convention so native code can
    /// call them directly.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public delegate global::System.Int64 GetStreamSourceCBHandler(global::System.IntPtr source, uint rid, uint aid, global::System.IntPtr cb);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public delegate global::System.Int64 GetStreamTargetCBHandler(global::System.IntPtr target, uint rid, uint aid, global::System.IntPtr cb);

    /// <summary>
    /// Completion-style callback taking a 64-bit err value. No method here registers or calls it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public delegate void StreamingCallback(global::System.Int64 err);

    /// <summary>
    /// Managed image of the 32-byte native object: a pointer at 0, a byte at 8, and two pointer
    /// slots at 16 and 24. The bitwise copies rely on this size matching the native one.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 32)]
    public struct __Internal
    {
        /// <summary>
        /// Constructs in place at __instance; memory comes from the caller.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0StreamingInterface@OMSpWrapper@@QEAA@XZ")]
        internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

        [SuppressUnmanagedCodeSecurity]
        [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0StreamingInterface@OMSpWrapper@@QEAA@AEBV01@@Z")]
        internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

        /// <summary>
        /// Native destructor. Freeing the block is left to Dispose.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??1StreamingInterface@OMSpWrapper@@QEAA@XZ")]
        internal static extern void dtor(global::System.IntPtr __instance, int delete);

        [SuppressUnmanagedCodeSecurity]
        [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="?RegisterStreamInterfaceCB@StreamingInterface@OMSpWrapper@@QEAAXP6A_JPEAVStreamSource@2@IIPEAP6AX_J@Z@ZP6A_JPEAVStreamTarget@2@II2@Z@Z")]
        internal static extern void RegisterStreamInterfaceCB(global::System.IntPtr __instance, global::System.IntPtr get_stream_delegate, global::System.IntPtr get_target_delegate);

        [FieldOffset(0)]
        internal global::System.IntPtr m_native_intf_ptr;

        [FieldOffset(8)]
        internal byte m_isDisposed;

        [FieldOffset(16)]
        internal global::System.IntPtr m_cb_getss_ptr;

        [FieldOffset(24)]
        internal global::System.IntPtr m_cb_getst_ptr;
    }

    /// <summary>
    /// Null delegates become zero pointers. Native code keeps only raw function pointers, so the
    /// caller must hold both delegates alive for as long as they may be called.
    /// </summary>
    public void RegisterStreamInterfaceCB(GetStreamSourceCBHandler get_stream_delegate, GetStreamTargetCBHandler get_target_delegate)
    {
        var __arg0 = get_stream_delegate == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(get_stream_delegate);
        var __arg1 = get_target_delegate == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(get_target_delegate);
        __Internal.RegisterStreamInterfaceCB((__Instance + __PointerAdjustment), __arg0, __arg1);
    }
}
}
