/*
 * Holds a native 16-byte record of four uint offsets, two for the classic layout and two for the
 * Nena layout, and exposes them as properties that read and write that memory directly. A wrapper
 * either owns a zeroed block it allocated itself or points at memory held elsewhere, and Dispose
 * frees only the owned block. Owned wrappers stay registered in NativeToManagedMap by address
 * until they are disposed.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Offset of a member inside a struct value, in the classic and in the optimized layout.
    /// </summary>
    internal unsafe class StructOffsetInfo : IDisposable
    {
        /// <summary>
        /// Each uint takes 4 bytes at its fixed offset, so the four fields fill the 16-byte size
        /// exactly.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint MOffsetClassic;

            [FieldOffset(4)]
            internal uint MBitOffsetClassic;

            [FieldOffset(8)]
            internal uint MOffsetNena;

            [FieldOffset(12)]
            internal uint MBitOffsetNena;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Maps a native address back to its wrapper; only the public constructor adds entries, and
        /// Dispose removes them.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, StructOffsetInfo> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, StructOffsetInfo>();

        internal static StructOffsetInfo __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new StructOffsetInfo(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Wraps an existing record without owning it.
        /// </summary>
        protected StructOffsetInfo(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at IntPtr.Zero, so Dispose on such a wrapper
            // returns at once.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// A plain record: the memory is zeroed, no native constructor runs.
        /// </summary>
        public StructOffsetInfo()
        {
            // The new 16 bytes are overwritten with a default record, so all four offsets start at
            // zero rather than holding leftover heap contents.
            __Instance = Marshal.AllocHGlobal(sizeof(StructOffsetInfo.__Internal));
            *(StructOffsetInfo.__Internal*) __Instance = new StructOffsetInfo.__Internal();
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing)
        {
            // A second Dispose does nothing, because the first call sets __Instance to zero and
            // every later call stops here.
            if (__Instance == IntPtr.Zero)
                return;
            StructOffsetInfo __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __ownsNativeInstance = false;
            __Instance = IntPtr.Zero;
        }

        public uint MBitOffsetClassic
        {
            get
            {
                // The accessors dereference __Instance without checking it, so they may only be
                // used while the wrapper still holds a pointer, that is, before Dispose.
                return ((StructOffsetInfo.__Internal*) __Instance)->MBitOffsetClassic;
            }

            set
            {
                ((StructOffsetInfo.__Internal*) __Instance)->MBitOffsetClassic = value;
            }
        }

        public uint MBitOffsetNena
        {
            get
            {
                return ((StructOffsetInfo.__Internal*) __Instance)->MBitOffsetNena;
            }

            set
            {
                ((StructOffsetInfo.__Internal*) __Instance)->MBitOffsetNena = value;
            }
        }

        public uint MOffsetClassic
        {
            get
            {
                return ((StructOffsetInfo.__Internal*) __Instance)->MOffsetClassic;
            }

            set
            {
                ((StructOffsetInfo.__Internal*) __Instance)->MOffsetClassic = value;
            }
        }

        public uint MOffsetNena
        {
            get
            {
                return ((StructOffsetInfo.__Internal*) __Instance)->MOffsetNena;
            }

            set
            {
                ((StructOffsetInfo.__Internal*) __Instance)->MOffsetNena = value;
            }
        }
    }
}
