/*
 * Keeps a 72-byte native login record in unmanaged memory and reads and writes each field in place
 * through __Instance, so there is no managed copy to keep in sync. A wrapper either comes from the
 * public constructor, which allocates and zeroes its own record and registers it in
 * NativeToManagedMap, or from __CreateInstance, which points at an existing record without owning
 * or registering it. Dispose unregisters the address and frees the record only when this wrapper
 * allocated it. The four byte pointers are stored as given and are never copied or freed here, so
 * their buffers must outlive every use of the record.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Login record of a session: role, access mode and four UTF-8 strings with their lengths.
    /// </summary>
    internal unsafe class LoginData : IDisposable
    {
        /// <summary>
        /// Size 72 follows from the offsets: UserLen, the last field, ends at 68, and the record is
        /// padded to 72, a multiple of the 8-byte pointer alignment.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 72)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint Role;

            /// <summary>
            /// One byte. The bool property reads any nonzero value as true and only ever writes 0
            /// or 1.
            /// </summary>
            [FieldOffset(4)]
            internal byte OptimizedTypesafeAccess;

            /// <summary>
            /// Each pointer sits on an 8-byte boundary, so every 4-byte length field at 16, 32, 48
            /// and 64 is followed by four bytes of padding before the next pointer: 16 + 4 = 20,
            /// and the next pointer starts at 24.
            /// </summary>
            [FieldOffset(8)]
            internal global::System.IntPtr Application;

            [FieldOffset(16)]
            internal uint ApplicationLen;

            [FieldOffset(24)]
            internal global::System.IntPtr Comment;

            [FieldOffset(32)]
            internal uint CommentLen;

            [FieldOffset(40)]
            internal global::System.IntPtr Host;

            [FieldOffset(48)]
            internal uint HostLen;

            [FieldOffset(56)]
            internal global::System.IntPtr User;

            [FieldOffset(64)]
            internal uint UserLen;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Keyed by native address. Only the allocating constructor adds entries and Dispose
        /// removes them, so a wrapper made by __CreateInstance is never found here.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, LoginData> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, LoginData>();

        internal static LoginData __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // Each call makes a new non-owning wrapper, even when the same address is already
            // wrapped.
            return new LoginData(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Wraps an existing record without owning it.
        /// </summary>
        protected LoginData(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at zero. Every property then dereferences address
            // zero, so such a wrapper must not be read or written.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// A plain record: the memory is zeroed, no native constructor runs.
        /// </summary>
        public LoginData()
        {
            // AllocHGlobal returns uninitialised memory. The next line writes a default struct
            // over all 72 bytes, so each length is 0 and each pointer is null before first use.
            __Instance = Marshal.AllocHGlobal(sizeof(LoginData.__Internal));
            *(LoginData.__Internal*) __Instance = new LoginData.__Internal();
            __ownsNativeInstance = true;
            // Registered under the address it just allocated, so the record maps back to this
            // wrapper until Dispose.
            NativeToManagedMap[__Instance] = this;
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing)
        {
            // Makes a second Dispose a no-op, because the first one zeroes __Instance.
            if (__Instance == IntPtr.Zero)
                return;
            LoginData __dummy;
            // Runs for owning and non-owning wrappers alike. Disposing a non-owning wrapper
            // therefore removes whatever entry the map holds for that address, including one added
            // by an owning wrapper of the same record.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Only the record is freed. The buffers behind Application, Comment, Host and User
            // stay with whoever allocated them.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __ownsNativeInstance = false;
            __Instance = IntPtr.Zero;
        }

        public byte* Application
        {
            get
            {
                // Returns the stored address without touching the bytes behind it. ApplicationLen
                // holds the count, and nothing links the two, so they have to be set as a pair.
                return (byte*) ((LoginData.__Internal*) __Instance)->Application;
            }

            set
            {
                ((LoginData.__Internal*) __Instance)->Application = (global::System.IntPtr) value;
            }
        }

        public uint ApplicationLen
        {
            get
            {
                return ((LoginData.__Internal*) __Instance)->ApplicationLen;
            }

            set
            {
                ((LoginData.__Internal*) __Instance)->ApplicationLen = value;
            }
        }

        public byte* Comment
        {
            get
            {
                return (byte*) ((LoginData.__Internal*) __Instance)->Comment;
            }

            set
            {
                ((LoginData.__Internal*) __Instance)->Comment = (global::System.IntPtr) value;
            }
        }

        public uint CommentLen
        {
            get
            {
                return ((LoginData.__Internal*) __Instance)->CommentLen;
            }

            set
            {
                ((LoginData.__Internal*) __Instance)->CommentLen = value;
            }
        }

        public byte* Host
        {
            get
            {
                return (byte*) ((LoginData.__Internal*) __Instance)->Host;
            }

            set
            {
                ((LoginData.__Internal*) __Instance)->Host = (global::System.IntPtr) value;
            }
        }

        public uint HostLen
        {
            get
            {
                return ((LoginData.__Internal*) __Instance)->HostLen;
            }

            set
            {
                ((LoginData.__Internal*) __Instance)->HostLen = value;
            }
        }

        public bool OptimizedTypesafeAccess
        {
            get
            {
                return ((LoginData.__Internal*) __Instance)->OptimizedTypesafeAccess != 0;
            }

            set
            {
                ((LoginData.__Internal*) __Instance)->OptimizedTypesafeAccess = (byte) (value ? 1 : 0);
            }
        }

        public uint Role
        {
            get
            {
                return ((LoginData.__Internal*) __Instance)->Role;
            }

            set
            {
                ((LoginData.__Internal*) __Instance)->Role = value;
            }
        }

        public byte* User
        {
            get
            {
                return (byte*) ((LoginData.__Internal*) __Instance)->User;
            }

            set
            {
                ((LoginData.__Internal*) __Instance)->User = (global::System.IntPtr) value;
            }
        }

        public uint UserLen
        {
            get
            {
                return ((LoginData.__Internal*) __Instance)->UserLen;
            }

            set
            {
                ((LoginData.__Internal*) __Instance)->UserLen = value;
            }
        }
    }
}
