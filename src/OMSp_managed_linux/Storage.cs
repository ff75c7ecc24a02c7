/*
 * Groups static native file and value operations behind a value type. Each operation takes names
 * as byte arrays with explicit lengths and passes wrapper arguments as their native addresses,
 * sending null as zero. The native call's long result comes back unchanged. Two methods pin a ref
 * argument so native code can write a result back into it. The struct itself holds only an
 * __Internal value, filled either by copying from a pointer or through the native copy
 * constructor.
 */
#pragma warning disable CS0108

namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        using global::System;
        using global::System.Runtime.InteropServices;
        using global::System.Security;

        internal unsafe struct Storage
        {
            /// <summary>
            /// The only instance state; every public method except the copy constructor is static
            /// and ignores it.
            /// </summary>
            private Storage.__Internal __instance;
            
            /// <summary>
            /// Returns a copy, since the struct field is returned by value.
            /// </summary>
            internal Storage.__Internal __Instance { get { return __instance; } }
            
            internal static Storage __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new Storage(native.ToPointer(), skipVTables);
            }
            
            internal static Storage __CreateInstance(Storage.__Internal native, bool skipVTables = false)
            {
                return new Storage(native, skipVTables);
            }
            
            private Storage(Storage.__Internal native, bool skipVTables = false)
            {
                __instance = native;
            }
            
            /// <summary>
            /// Reads one __Internal value from native; the pointer must be non-null and readable,
            /// and later changes at that address are not seen.
            /// </summary>
            private Storage(void* native, bool skipVTables = false)
            {
                __instance = *(__Internal*) native;
            }

            /// <summary>
            /// Chaining to this() zero-fills the struct, so its field is definitely assigned before
            /// its address is taken below.
            /// </summary>
            public Storage(OMSp_managed_linux.OMSpWrapper.Storage _0)
                : this()
            {
                // _0's value is copied into a local so the source has a stable stack address to
                // pass as the second argument.
                OMSp_managed_linux.OMSpWrapper.Storage.__Internal __arg0 =  _0.__Instance;
                var __to0 = new global::System.IntPtr(&__arg0) ;
                // The field's address can only be taken inside fixed, since the struct may live in
                // a movable heap object; the native copy constructor writes the copy through that
                // pinned pointer.
                fixed (OMSp_managed_linux.OMSpWrapper.Storage.__Internal* __instancePtr = &__instance)
                {
                    OMSp_managed_linux.OMSpWrapper.Storage.__Internal.cctor(new global::System.IntPtr(__instancePtr), __to0);
                }
            }
            
            public static long WriteStore(byte[] driveName, uint drivelen, OMSp_managed_linux.OMSpWrapper.Object obj, ushort format, ushort flags)
            {
                // A null obj becomes a zero pointer. drivelen is sent as given, separately from
                // driveName.Length, and format and flags go through unchanged.
                var __arg2 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
                var __ret = OMSp_managed_linux.OMSpWrapper.Storage.__Internal.WriteStore(driveName, drivelen, __arg2, format, flags);
                return __ret;
            }
            
            public static long ReadStore(byte[] driveName, uint drivelen, OMSp_managed_linux.OMSpWrapper.Object obj, ushort flags)
            {
                // Same argument handling as WriteStore, without the format argument.
                var __arg2 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
                var __ret = OMSp_managed_linux.OMSpWrapper.Storage.__Internal.ReadStore(driveName, drivelen, __arg2, flags);
                return __ret;
            }
            
            public static long ReadStoreVersion(byte[] driveName, uint drivelen, OMSp_managed_linux.OMSpWrapper.Object obj, OMSp_managed_linux.OMSpWrapper.OMSVersion version)
            {
                // The two wrapper arguments are mapped independently: either may be null and is
                // then sent as zero.
                var __arg2 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
                var __arg3 = ReferenceEquals(version, null) ? global::System.IntPtr.Zero : version.__Instance;
                var __ret = OMSp_managed_linux.OMSpWrapper.Storage.__Internal.ReadStoreVersion(driveName, drivelen, __arg2, __arg3);
                return __ret;
            }
            
            /// <summary>
            /// cardType is passed by value and the long result is returned as is.
            /// </summary>
            public static long WriteCommandFile(byte[] driveName, uint drivelen, int cardType)
            {
                var __ret = OMSp_managed_linux.OMSpWrapper.Storage.__Internal.WriteCommandFile(driveName, drivelen, cardType);
                return __ret;
            }
            
            /// <summary>
            /// fixed pins cardType for the call so native code can write through the pointer, and
            /// the caller sees any written value once the method returns. Returning from inside
            /// fixed still unpins on exit.
            /// </summary>
            public static long ReadCommandFile(byte[] driveName, uint drivelen, ref int cardType)
            {
                fixed (int* __cardType = &cardType)
                {
                    return __Internal.ReadCommandFile(driveName, drivelen, __cardType);
                }
            }

            /// <summary>
            /// pathLen is pinned the same way. pathName is a raw pointer that the caller must make
            /// writable, and nothing is released here.
            /// </summary>
            public static long GetCardTypePath(byte** pathName, ref uint pathLen, byte[] driveName, uint drivelen, int cardType)
            {
                fixed (uint* __pathLen = &pathLen)
                {
                    return __Internal.GetCardTypePath(pathName, __pathLen, driveName, drivelen, cardType);
                }
            }

            public static long DeleteStore(byte[] driveName, uint drivelen)
            {
                var __ret = OMSp_managed_linux.OMSpWrapper.Storage.__Internal.DeleteStore(driveName, drivelen);
                return __ret;
            }
            
            public static long ReadFileVersion(byte[] fileName, uint fileLen, OMSp_managed_linux.OMSpWrapper.OMSVersion version)
            {
                // A null version is sent as zero, and fileLen is passed as given.
                var __arg2 = ReferenceEquals(version, null) ? global::System.IntPtr.Zero : version.__Instance;
                var __ret = OMSp_managed_linux.OMSpWrapper.Storage.__Internal.ReadFileVersion(fileName, fileLen, __arg2);
                return __ret;
            }
            
            public static long LoadValue(byte[] fileName, uint fileLen, OMSp_managed_linux.OMSpWrapper.Value value, int format)
            {
                // format is an int here, while WriteStore and SaveValue take ushort values, so the
                // two kinds are not interchangeable without a conversion.
                var __arg2 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
                var __ret = OMSp_managed_linux.OMSpWrapper.Storage.__Internal.LoadValue(fileName, fileLen, __arg2, format);
                return __ret;
            }
            
            public static long SaveValueToBlob(OMSp_managed_linux.OMSpWrapper.Blob blob, OMSp_managed_linux.OMSpWrapper.Value value)
            {
                // blob and value are mapped to addresses separately, in the same order as the
                // native parameters.
                var __arg0 = ReferenceEquals(blob, null) ? global::System.IntPtr.Zero : blob.__Instance;
                var __arg1 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
                var __ret = OMSp_managed_linux.OMSpWrapper.Storage.__Internal.SaveValueToBlob(__arg0, __arg1);
                return __ret;
            }
            
            public static long LoadValueFromBlob(OMSp_managed_linux.OMSpWrapper.Blob blob, OMSp_managed_linux.OMSpWrapper.Value value)
            {
                // Same argument order as SaveValueToBlob: blob first, value second.
                var __arg0 = ReferenceEquals(blob, null) ? global::System.IntPtr.Zero : blob.__Instance;
                var __arg1 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
                var __ret = OMSp_managed_linux.OMSpWrapper.Storage.__Internal.LoadValueFromBlob(__arg0, __arg1);
                return __ret;
            }
            
            public static long SaveValue(byte[] fileName, uint fileLen, uint aid, OMSp_managed_linux.OMSpWrapper.Value value, ushort format, ushort flags)
            {
                // aid goes through as a uint. value is the fourth native argument, so its mapped
                // address sits between aid and format.
                var __arg4 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
                var __ret = OMSp_managed_linux.OMSpWrapper.Storage.__Internal.SaveValue(fileName, fileLen, aid, __arg4, format, flags);
                return __ret;
            }
            
            /// <summary>
            /// ptr is handed to native code unchanged, and this wrapper does not track which
            /// pointers it has passed.
            /// </summary>
            public static void ReleaseString(byte* ptr)
            {
                OMSp_managed_linux.OMSpWrapper.Storage.__Internal.ReleaseString(ptr);
            }
            
            /// <summary>
            /// Declares no fields; it holds the entry points and serves as the stored value that
            /// the copy constructor fills.
            /// </summary>
            [StructLayout(LayoutKind.Explicit)]
            public struct __Internal
            {
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0Storage@OMSpWrapper@@QEAA@AEBV01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
                
                /// <summary>
                /// byte[] arguments reach native code as a pointer to their elements for the
                /// duration of the call, so the length argument must not exceed the array's size.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?WriteStore@Storage@OMSpWrapper@@SA_JQEAEIPEAVObject@2@GG@Z")]
                internal static extern long WriteStore(byte[] driveName, uint drivelen, global::System.IntPtr obj, ushort format, ushort flags);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?ReadStore@Storage@OMSpWrapper@@SA_JQEAEIPEAVObject@2@G@Z")]
                internal static extern long ReadStore(byte[] driveName, uint drivelen, global::System.IntPtr obj, ushort flags);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?ReadStoreVersion@Storage@OMSpWrapper@@SA_JQEAEIPEAVObject@2@PEAVOMSVersion@2@@Z")]
                internal static extern long ReadStoreVersion(byte[] driveName, uint drivelen, global::System.IntPtr obj, global::System.IntPtr version);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?WriteCommandFile@Storage@OMSpWrapper@@SA_JQEAEIH@Z")]
                internal static extern long WriteCommandFile(byte[] driveName, uint drivelen, int cardType);
                
                /// <summary>
                /// Takes int*, so the caller must pin the target, as ReadCommandFile does.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?ReadCommandFile@Storage@OMSpWrapper@@SA_JQEAEIAEAH@Z")]
                internal static extern unsafe long ReadCommandFile(byte[] driveName, uint drivelen, int* cardType);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?DeleteStore@Storage@OMSpWrapper@@SA_JQEAEI@Z")]
                internal static extern long DeleteStore(byte[] driveName, uint drivelen);
                
                /// <summary>
                /// pathName and pathLen come first here, before driveName, unlike in the other
                /// entry points.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetCardTypePath@Storage@OMSpWrapper@@SA_JAEAPEAEAEAIQEAEIH@Z")]
                internal static extern unsafe long GetCardTypePath(byte** pathName, uint* pathLen, byte[] driveName, uint drivelen, int cardType);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?ReadFileVersion@Storage@OMSpWrapper@@SA_JQEAEIPEAVOMSVersion@2@@Z")]
                internal static extern long ReadFileVersion(byte[] fileName, uint fileLen, global::System.IntPtr version);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?LoadValue@Storage@OMSpWrapper@@SA_JQEAEIPEAVValue@2@H@Z")]
                internal static extern long LoadValue(byte[] fileName, uint fileLen, global::System.IntPtr value, int format);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SaveValueToBlob@Storage@OMSpWrapper@@SA_JPEAVBlob@2@PEAVValue@2@@Z")]
                internal static extern long SaveValueToBlob(global::System.IntPtr blob, global::System.IntPtr value);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?LoadValueFromBlob@Storage@OMSpWrapper@@SA_JPEAVBlob@2@PEAVValue@2@@Z")]
                internal static extern long LoadValueFromBlob(global::System.IntPtr blob, global::System.IntPtr value);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SaveValue@Storage@OMSpWrapper@@SA_JQEAEIIPEAVValue@2@GG@Z")]
                internal static extern long SaveValue(byte[] fileName, uint fileLen, uint aid, global::System.IntPtr value, ushort format, ushort flags);
                
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?ReleaseString@Storage@OMSpWrapper@@SAXPEAE@Z")]
                internal static extern unsafe void ReleaseString(byte* ptr);
            }
        }
    }
}
