/*
 * Wraps a native StreamTarget object that lives in unmanaged memory and lets managed code hand it
 * three callbacks. A managed instance can own its native block or only point at one. An owning
 * instance allocates 40 bytes, builds the object with the native constructor or copy constructor,
 * and records itself in NativeToManagedMap under that address. A non-owning instance comes from
 * __CreateInstance(IntPtr) and only stores the address. Dispose removes the map entry, runs the
 * native destructor and frees the block only if this wrapper owns it.
 */
namespace OMSp_managed_linux.OMSpWrapper {
using System;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe class StreamTarget : IDisposable {
    /// <summary>
    /// Native address of the wrapped object. It is zero after Dispose, or when the wrapper was
    /// built from a null pointer.
    /// </summary>
    public IntPtr __Instance { get; protected set; }

    /// <summary>
    /// Added to __Instance before every native call. Nothing in this class assigns it, so here it
    /// is always 0.
    /// </summary>
    protected int __PointerAdjustment;
    /// <summary>
    /// One map shared by all instances and threads, keyed by native address. Only the owning
    /// constructors add entries, so wrappers made from a raw pointer cannot be found through it.
    /// </summary>
    internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, StreamTarget> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, StreamTarget>();
    protected internal void*[] __OriginalVTables;

    /// <summary>
    /// True only when this wrapper allocated the native block, in which case Dispose releases it
    /// with FreeHGlobal.
    /// </summary>
    protected bool __ownsNativeInstance;

    /// <summary>
    /// Stores an existing address and allocates nothing. A null pointer leaves __Instance at zero,
    /// which makes a later Dispose return at once.
    /// </summary>
    protected StreamTarget(void* native, bool skipVTables = false)
    {
        if (native == null)
            return;
        __Instance = new IntPtr(native);
    }

    /// <summary>
    /// Gives a non-owning wrapper: Dispose will run the native destructor on this address but will
    /// not free the memory.
    /// </summary>
    internal static StreamTarget __CreateInstance(IntPtr native, bool skipVTables = false)
    {
        return new StreamTarget(native.ToPointer(), skipVTables);
    }

    /// <summary>
    /// Allocates a new 40-byte block and runs the native copy constructor into it, using the
    /// address of the by-value parameter as the source. The new block does not alias the caller's
    /// struct, and the caller takes ownership of the returned memory.
    /// </summary>
    private static void* __CopyValue(StreamTarget.__Internal native)
    {
        var ret = Marshal.AllocHGlobal(sizeof(StreamTarget.__Internal));
        global::OMSp_managed_linux.OMSpWrapper.StreamTarget.__Internal.cctor(ret, new IntPtr(&native));
        return ret.ToPointer();
    }

    /// <summary>
    /// The copy is made in __CopyValue before the chained constructor stores its address, so this
    /// wrapper owns and registers a block that nothing else refers to.
    /// </summary>
    private StreamTarget(StreamTarget.__Internal native, bool skipVTables = false)
        : this(__CopyValue(native), skipVTables)
    {
        __ownsNativeInstance = true;
        NativeToManagedMap[__Instance] = this;
    }

    internal static StreamTarget __CreateInstance(StreamTarget.__Internal native, bool skipVTables = false)
    {
        return new StreamTarget(native, skipVTables);
    }

    /// <summary>
    /// Allocates sizeof(__Internal), 40 bytes, and registers the address before running the native
    /// default constructor in place on it.
    /// </summary>
    public StreamTarget()
    {
        __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.StreamTarget.__Internal));
        __ownsNativeInstance = true;
        NativeToManagedMap[__Instance] = this;
        global::OMSp_managed_linux.OMSpWrapper.StreamTarget.__Internal.ctor((__Instance + __PointerAdjustment));
    }

    /// <summary>
    /// Makes an owned native copy of st through the native copy constructor. A null st raises
    /// ArgumentNullException because the native parameter is a reference.
    /// </summary>
    public StreamTarget(global::OMSp_managed_linux.OMSpWrapper.StreamTarget st)
    {
        __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.StreamTarget.__Internal));
        __ownsNativeInstance = true;
        NativeToManagedMap[__Instance] = this;
        if (ReferenceEquals(st, null))
            throw new global::System.ArgumentNullException("st", "Cannot be null because it is a C++ reference (&).");
        var __arg0 = ReferenceEquals(st, null) ? global::System.IntPtr.Zero : st.__Instance;
        global::OMSp_managed_linux.OMSpWrapper.StreamTarget.__Internal.cctor((__Instance + __PointerAdjustment), __arg0);
    }

    /// <summary>
    /// Same as Dispose(true): the native destructor runs as well as the release of owned memory.
    /// </summary>
    public void Dispose()
    {
        Dispose(disposing: true);
    }

    /// <summary>
    /// A second call is harmless, because __Instance is zero by then. Order matters: the map entry
    /// goes first, the destructor runs while the block is still valid, and only then is owned
    /// memory freed and the address cleared. With disposing false the destructor is skipped, but
    /// owned memory is still freed.
    /// </summary>
    public virtual void Dispose(bool disposing)
    {
        if (__Instance == IntPtr.Zero)
            return;
        StreamTarget __dummy;
        NativeToManagedMap.TryRemove(__Instance, out __dummy);
        if (disposing)
        {
            global::OMSp_managed_linux.OMSpWrapper.StreamTarget.__Internal.dtor((__Instance + __PointerAdjustment), 0);
        }
        if (__ownsNativeInstance)
            Marshal.FreeHGlobal(__Instance);
        __Instance = IntPtr.Zero;
    }

    /// <summary>
    /// The three callback types use the C calling convention so native code can call them through
    /// the pointers given to RegisterStreamTargetCB; each returns a 64-bit value.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public delegate global::System.Int64 SetLengthCBHandler(uint length);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public delegate global::System.Int64 WriteCBHandler(global::System.IntPtr buffer, uint count);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public delegate global::System.Int64 WriteFinishCBHandler(global::System.Int64 err);

    /// <summary>
    /// Managed image of the native object, exactly 40 bytes. It holds a pointer at 0, a byte at 8
    /// and three pointer slots at 16, 24 and 32. These offsets must match the native layout,
    /// because native code reads and writes the block this struct describes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 40)]
    public struct __Internal
    {
        /// <summary>
        /// Runs on memory the caller has already allocated, at the address passed as __instance.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0StreamTarget@OMSpWrapper@@QEAA@XZ")]
        internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

        [SuppressUnmanagedCodeSecurity]
        [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0StreamTarget@OMSpWrapper@@QEAA@AEBV01@@Z")]
        internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr st);

        /// <summary>
        /// Releases the object's native state only. The managed side frees the block itself
        /// afterwards when it owns it.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??1StreamTarget@OMSpWrapper@@QEAA@XZ")]
        internal static extern void dtor(global::System.IntPtr __instance, int delete);

        [SuppressUnmanagedCodeSecurity]
        [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="?RegisterStreamTargetCB@StreamTarget@OMSpWrapper@@QEAAXP6A_JI@ZP6A_JPEAXI@ZP6A_J_J@Z@Z")]
        internal static extern void RegisterStreamTargetCB(global::System.IntPtr __instance, global::System.IntPtr set_length_delegate, global::System.IntPtr write_delegate, global::System.IntPtr write_fin_delegate);

        [FieldOffset(0)]
        internal global::System.IntPtr m_native_intf_ptr;

        [FieldOffset(8)]
        internal byte m_isDisposed;

        [FieldOffset(16)]
        internal global::System.IntPtr m_cb_sl_ptr;

        [FieldOffset(24)]
        internal global::System.IntPtr m_cb_write_ptr;

        [FieldOffset(32)]
        internal global::System.IntPtr m_cb_wf_ptr;
    }

    /// <summary>
    /// A null delegate is passed as a zero pointer. A pointer from GetFunctionPointerForDelegate
    /// stays valid only while its delegate is alive, so the caller must keep all three delegates
    /// referenced for as long as native code may call them.
    /// </summary>
    public void RegisterStreamTargetCB(SetLengthCBHandler set_length_delegate, WriteCBHandler write_delegate, WriteFinishCBHandler write_fin_delegate)
    {
        var __arg0 = set_length_delegate == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(set_length_delegate);
        var __arg1 = write_delegate == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(write_delegate);
        var __arg2 = write_fin_delegate == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(write_fin_delegate);
        __Internal.RegisterStreamTargetCB((__Instance + __PointerAdjustment), __arg0, __arg1, __arg2);
    }
}
}
