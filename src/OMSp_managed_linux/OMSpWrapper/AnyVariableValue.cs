/*
 * A 40-byte native record reached only through raw pointers, with no native methods of its own. A
 * wrapper either allocates a zeroed record that it owns and registers in NativeToManagedMap, or
 * wraps a given pointer that it neither owns nor registers. Dispose drops the map entry, frees
 * only owned memory and zeroes the pointer, so repeating it does nothing.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// One variable of a multi-variable service: target, address, value and result.
    /// </summary>
    internal unsafe class AnyVariableValue : IDisposable
    {
        /// <summary>
        /// Bytes 20 to 23 are unused so that the Value pointer at 24 and Result at 32 sit on 8-byte
        /// boundaries.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 40)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint RID;

            [FieldOffset(4)]
            internal uint CRC;

            [FieldOffset(8)]
            internal global::System.IntPtr AddressList;

            [FieldOffset(16)]
            internal uint AddressCount;

            [FieldOffset(24)]
            internal global::System.IntPtr Value;

            [FieldOffset(32)]
            internal long Result;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Shared by all instances and keyed by native address; only the public constructor adds
        /// entries.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, AnyVariableValue> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, AnyVariableValue>();

        internal static AnyVariableValue __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new AnyVariableValue(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Wraps an existing record without owning it.
        /// </summary>
        protected AnyVariableValue(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// A plain record: the memory is zeroed, no native constructor runs.
        /// </summary>
        public AnyVariableValue()
        {
            // AllocHGlobal does not clear memory, so the next line writes a default struct: RID,
            // CRC, AddressCount and Result become 0 and both pointers become IntPtr.Zero.
            __Instance = Marshal.AllocHGlobal(sizeof(AnyVariableValue.__Internal));
            *(AnyVariableValue.__Internal*) __Instance = new AnyVariableValue.__Internal();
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
            AnyVariableValue __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __ownsNativeInstance = false;
            __Instance = IntPtr.Zero;
        }


    }
}
