/*
 * Wraps a 56-byte native version record: numeric version fields read and written in place, plus
 * two byte-string pointers with their lengths. Object.SaveToBlob, SaveToFile and SaveToStream
 * receive its __Instance, or zero when the argument is null. The public constructor allocates,
 * zeroes and registers a record; __CreateInstance wraps an existing one without owning it.
 * ReleaseStrings and Dispose release different memory, the strings and the record itself. A record
 * whose strings are set therefore needs ReleaseStrings first, while __Instance is still valid.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Version record of a store or file. The version strings that a read fills in are native memory, freed by ReleaseStrings.
    /// </summary>
    internal unsafe class OMSVersion : IDisposable
    {
        /// <summary>
        /// ProjectVersionLength at 48 ends at 52, and the record is padded to 56. ProjectFormat at
        /// 16 takes two bytes and is followed by six bytes of padding, so SystemVersionString lands
        /// on the 8-byte boundary at 24.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 56)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint SystemOMS;

            [FieldOffset(4)]
            internal uint ProjectOMS;

            [FieldOffset(8)]
            internal uint SystemVersion;

            [FieldOffset(12)]
            internal uint ProjectVersion;

            [FieldOffset(16)]
            internal ushort ProjectFormat;

            [FieldOffset(24)]
            internal global::System.IntPtr SystemVersionString;

            [FieldOffset(32)]
            internal uint SystemVersionLength;

            [FieldOffset(40)]
            internal global::System.IntPtr ProjectVersionString;

            [FieldOffset(48)]
            internal uint ProjectVersionLength;

            /// <summary>
            /// A native member function that receives the record address as its this-pointer. It
            /// takes no other argument and returns nothing, so the managed side gets no result to
            /// check.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseStrings@OMSVersion@OMSpWrapper@@QEAAXXZ")]
            internal static extern void ReleaseStrings(global::System.IntPtr __instance);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, OMSVersion> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, OMSVersion>();

        internal static OMSVersion __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new OMSVersion(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Wraps an existing record without owning it.
        /// </summary>
        protected OMSVersion(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// A plain record: the memory is zeroed, no native constructor runs.
        /// </summary>
        public OMSVersion()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(OMSVersion.__Internal));
            *(OMSVersion.__Internal*) __Instance = new OMSVersion.__Internal();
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
            OMSVersion __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Dispose does not call ReleaseStrings, so strings still attached to an owned record
            // are not freed here.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __ownsNativeInstance = false;
            __Instance = IntPtr.Zero;
        }

        public void ReleaseStrings()
        {
            // After Dispose, __Instance is zero and this call passes a null this-pointer. That is
            // why ReleaseStrings has to come before Dispose.
            __Internal.ReleaseStrings(__Instance);
        }

        public uint SystemOMS
        {
            get
            {
                return ((OMSVersion.__Internal*) __Instance)->SystemOMS;
            }

            set
            {
                ((OMSVersion.__Internal*) __Instance)->SystemOMS = value;
            }
        }

        public uint ProjectOMS
        {
            get
            {
                return ((OMSVersion.__Internal*) __Instance)->ProjectOMS;
            }

            set
            {
                ((OMSVersion.__Internal*) __Instance)->ProjectOMS = value;
            }
        }

        public uint SystemVersion
        {
            get
            {
                return ((OMSVersion.__Internal*) __Instance)->SystemVersion;
            }

            set
            {
                ((OMSVersion.__Internal*) __Instance)->SystemVersion = value;
            }
        }

        public uint ProjectVersion
        {
            get
            {
                return ((OMSVersion.__Internal*) __Instance)->ProjectVersion;
            }

            set
            {
                ((OMSVersion.__Internal*) __Instance)->ProjectVersion = value;
            }
        }

        public ushort ProjectFormat
        {
            get
            {
                return ((OMSVersion.__Internal*) __Instance)->ProjectFormat;
            }

            set
            {
                ((OMSVersion.__Internal*) __Instance)->ProjectFormat = value;
            }
        }

        public byte* SystemVersionString
        {
            get
            {
                // Returns the raw address with no copy. Once ReleaseStrings has run it must not be
                // dereferenced, and SystemVersionLength gives the count of bytes to read.
                return (byte*) ((OMSVersion.__Internal*) __Instance)->SystemVersionString;
            }

            set
            {
                ((OMSVersion.__Internal*) __Instance)->SystemVersionString = (global::System.IntPtr) value;
            }
        }

        public uint SystemVersionLength
        {
            get
            {
                return ((OMSVersion.__Internal*) __Instance)->SystemVersionLength;
            }

            set
            {
                ((OMSVersion.__Internal*) __Instance)->SystemVersionLength = value;
            }
        }

        public byte* ProjectVersionString
        {
            get
            {
                return (byte*) ((OMSVersion.__Internal*) __Instance)->ProjectVersionString;
            }

            set
            {
                ((OMSVersion.__Internal*) __Instance)->ProjectVersionString = (global::System.IntPtr) value;
            }
        }

        public uint ProjectVersionLength
        {
            get
            {
                return ((OMSVersion.__Internal*) __Instance)->ProjectVersionLength;
            }

            set
            {
                ((OMSVersion.__Internal*) __Instance)->ProjectVersionLength = value;
            }
        }
    }
}
