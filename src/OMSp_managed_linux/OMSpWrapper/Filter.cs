/*
 * Managed view of a 144-byte native record with no native methods: an address count, a fixed array
 * of 32 ids, an operation code and a pointer to the value compared against. Properties read and
 * write the record directly through __Instance, so every access needs a live, non-disposed
 * wrapper. A wrapper either owns a zeroed, registered record or wraps a given pointer; Dispose
 * frees only owned memory and then clears the pointer.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Filter of a browse service: an address of up to 32 ids, an operation and the value compared with.
    /// </summary>
    internal unsafe class Filter : IDisposable
    {
        /// <summary>
        /// The 32 ids fill bytes 4 to 131, Operation takes bytes 132 to 135, and FilterValue starts
        /// at 136, an 8-byte boundary.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 144)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint AddressCount;

            [FieldOffset(4)]
            internal fixed uint Address[32];

            [FieldOffset(132)]
            internal int Operation;

            [FieldOffset(136)]
            internal global::System.IntPtr FilterValue;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, Filter> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, Filter>();

        internal static Filter __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new Filter(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Wraps an existing record without owning it.
        /// </summary>
        protected Filter(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// A plain record: the memory is zeroed, no native constructor runs.
        /// </summary>
        public Filter()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(Filter.__Internal));
            *(Filter.__Internal*) __Instance = new Filter.__Internal();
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
            Filter __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __ownsNativeInstance = false;
            __Instance = IntPtr.Zero;
        }

        public uint[] Address
        {
            get
            {
                // Always copies all 32 slots, whatever AddressCount holds.
                var __ret = new uint[32];
                for (int i = 0; i < 32; i++)
                    __ret[i] = ((Filter.__Internal*) __Instance)->Address[i];
                return __ret;
            }

            set
            {
                // Writes every slot: a shorter or null array leaves zeros after its elements, and
                // a longer one is cut at 32. Setting {5, 7} stores 5 and 7, then 30 zeros;
                // AddressCount is not changed here and must be set separately.
                for (int i = 0; i < 32; i++)
                    ((Filter.__Internal*) __Instance)->Address[i] = value != null && i < value.Length ? value[i] : 0;
            }
        }

        public Value FilterValue
        {
            get
            {
                // Zero yields null; any other pointer is wrapped through Value.__CreateInstance.
                var __ptr = ((Filter.__Internal*) __Instance)->FilterValue;
                return __ptr == IntPtr.Zero ? null : Value.__CreateInstance(__ptr);
            }

            // Stores only the address of the Value's native object, not a copy of it; null stores
            // IntPtr.Zero.
            set
            {
                ((Filter.__Internal*) __Instance)->FilterValue = ReferenceEquals(value, null) ? IntPtr.Zero : value.__Instance;
            }
        }

        public uint AddressCount
        {
            get
            {
                return ((Filter.__Internal*) __Instance)->AddressCount;
            }

            set
            {
                ((Filter.__Internal*) __Instance)->AddressCount = value;
            }
        }

        public int Operation
        {
            get
            {
                return ((Filter.__Internal*) __Instance)->Operation;
            }

            set
            {
                ((Filter.__Internal*) __Instance)->Operation = value;
            }
        }
    }
}
