/*
 * Keeps a one-pointer native callback record in unmanaged memory. It is either allocated and
 * zeroed by the public constructor, or wrapped without ownership through __CreateInstance. Object
 * passes an OCB's __Instance to its asynchronous calls such as AddLink, GetVariable and
 * SetVariable, and passes IntPtr.Zero when the OCB argument is null. Dispose unregisters the
 * address and frees only memory this wrapper allocated.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Callback object of an asynchronous object service.
    /// </summary>
    internal unsafe class OCB : IDisposable
    {
        /// <summary>
        /// Eight bytes: the single pointer field fills the whole record.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr m_ocb_ptr;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, OCB> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, OCB>();

        internal static OCB __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new OCB(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Wraps an existing record without owning it.
        /// </summary>
        protected OCB(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// A plain record: the memory is zeroed, no native constructor runs.
        /// </summary>
        public OCB()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(OCB.__Internal));
            *(OCB.__Internal*) __Instance = new OCB.__Internal();
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            OCB __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // A wrapper from __CreateInstance skips the free, so the memory stays with whoever
            // supplied the pointer.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __ownsNativeInstance = false;
            __Instance = IntPtr.Zero;
        }


    }
}
