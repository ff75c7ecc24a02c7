/*
 * Wraps a 16-byte native placement record and reads and writes its fields directly through the
 * address in __Instance: a 32-bit position at offset 0 and an object address at offset 8. The
 * public constructor allocates and zeroes the record itself, owns it and registers the wrapper in
 * NativeToManagedMap under that address. __CreateInstance instead wraps an address held elsewhere
 * and neither owns nor registers it. Dispose unregisters the wrapper, frees owned memory and
 * clears __Instance. After that, the property accessors have no record to read or write.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Where a new child goes: a placement hint and the object it is relative to.
    /// </summary>
    internal unsafe class ObjectPlacement : IDisposable
    {
        /// <summary>
        /// Bytes 4 to 7 are unused; with the 8-byte address at offset 8, the record totals 16
        /// bytes, which is also what the public constructor allocates.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal int NewPosition;

            [FieldOffset(8)]
            internal global::System.IntPtr RelativeObject;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// This map is static and thread-safe, and it maps each registered native address to its
        /// wrapper. The public constructor is the only code here that adds entries, and Dispose
        /// removes them. A registered wrapper that is never disposed stays reachable through this
        /// map.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ObjectPlacement> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ObjectPlacement>();

        internal static ObjectPlacement __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ObjectPlacement(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Wraps an existing record without owning it.
        /// </summary>
        protected ObjectPlacement(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at zero, so Dispose on such a wrapper returns at
            // once.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// A plain record: the memory is zeroed, no native constructor runs.
        /// </summary>
        public ObjectPlacement()
        {
            // AllocHGlobal does not clear memory, so the next step writes a default struct over
            // it; NewPosition starts at 0 and RelativeObject at a null address.
            __Instance = Marshal.AllocHGlobal(sizeof(ObjectPlacement.__Internal));
            *(ObjectPlacement.__Internal*) __Instance = new ObjectPlacement.__Internal();
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing)
        {
            // A second Dispose finds __Instance at zero and returns, so owned memory is freed only
            // once.
            if (__Instance == IntPtr.Zero)
                return;
            ObjectPlacement __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Only records allocated by the public constructor are freed; a record wrapped through
            // __CreateInstance stays with whoever allocated it.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __ownsNativeInstance = false;
            __Instance = IntPtr.Zero;
        }

        public Object RelativeObject
        {
            get
            {
                // The stored address is looked up first in Object.NativeToManagedMap, and the
                // existing wrapper is reused if one is found; otherwise Object.__CreateInstance is
                // asked for one. A zero address gives null.
                var __ptr = ((ObjectPlacement.__Internal*) __Instance)->RelativeObject;
                if (__ptr == IntPtr.Zero)
                    return null;
                if (Object.NativeToManagedMap.ContainsKey(__ptr))
                    return Object.NativeToManagedMap[__ptr];
                return Object.__CreateInstance(__ptr);
            }

            // Only the native address of value is stored, and a null value stores zero. The record
            // keeps no reference to the managed wrapper itself.
            set
            {
                ((ObjectPlacement.__Internal*) __Instance)->RelativeObject = ReferenceEquals(value, null) ? IntPtr.Zero : value.__Instance;
            }
        }

        public int NewPosition
        {
            get
            {
                return ((ObjectPlacement.__Internal*) __Instance)->NewPosition;
            }

            set
            {
                ((ObjectPlacement.__Internal*) __Instance)->NewPosition = value;
            }
        }
    }
}
