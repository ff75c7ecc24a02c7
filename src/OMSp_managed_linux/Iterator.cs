/*
 * Wraps a native iterator from wrapper_native that can be set up to walk an object's children,
 * scan a tree from an object, follow links across an association end, or step through a class's
 * variable types or its associations and compositions. Each Init method, Next, the Current
 * methods, ResetIterator and CleanupIterator all pass the same native block at __Instance, so they
 * share whatever iteration state the native side keeps there. Lifetime handling follows the usual
 * wrapper pattern: owning constructors allocate with AllocHGlobal and register in
 * NativeToManagedMap, and Dispose unregisters the block, destructs it and frees it.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        using EnumUnderlyingType = System.Int32;

        internal unsafe class Iterator : IDisposable
        {
            /// <summary>
            /// Native layout with one pointer at offset 0, 8 bytes in all. Its sizeof sets the
            /// allocation size in the owning constructors.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 8)]
            public struct __Internal
            {
                [FieldOffset(0)]
                internal global::System.IntPtr m_iter_ptr;

                /// <summary>
                /// Constructs the native iterator in place in memory the caller has already
                /// allocated.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0Iterator@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
                /// <summary>
                /// Copy-constructs into __instance from the block at _0. Both blocks must already
                /// be allocated.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0Iterator@OMSpWrapper@@QEAA@AEBV01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
                /// <summary>
                /// Destroys the native object in place. Freeing the memory is left to Dispose.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??1Iterator@OMSpWrapper@@QEAA@XZ")]
                internal static extern void dtor(global::System.IntPtr __instance, int delete);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Next@Iterator@OMSpWrapper@@QEAAXXZ")]
                internal static extern void Next(global::System.IntPtr __instance);

                /// <summary>
                /// Each Current entry point takes the address of a caller-supplied wrapper object
                /// and returns a byte.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?CurrentObject@Iterator@OMSpWrapper@@QEAAEPEAVObject@2@@Z")]
                internal static extern byte CurrentObject(global::System.IntPtr __instance, global::System.IntPtr _object);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?CurrentComposition@Iterator@OMSpWrapper@@QEAAEPEAVComposition@2@@Z")]
                internal static extern byte CurrentComposition(global::System.IntPtr __instance, global::System.IntPtr comp);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?CurrentAssociation@Iterator@OMSpWrapper@@QEAAEPEAVAssociationEnd@2@@Z")]
                internal static extern byte CurrentAssociation(global::System.IntPtr __instance, global::System.IntPtr _associationend);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?CurrentVariableType@Iterator@OMSpWrapper@@QEAAEPEAVVariableType@2@@Z")]
                internal static extern byte CurrentVariableType(global::System.IntPtr __instance, global::System.IntPtr _currentvariabletype);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?ResetIterator@Iterator@OMSpWrapper@@QEAAXXZ")]
                internal static extern void ResetIterator(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?CleanupIterator@Iterator@OMSpWrapper@@QEAAXXZ")]
                internal static extern void CleanupIterator(global::System.IntPtr __instance);

                /// <summary>
                /// The bool arguments in these Init entry points have no MarshalAs attribute, so
                /// they use the runtime's default bool marshaling.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?InitForEachChildIterator@Iterator@OMSpWrapper@@QEAA_JPEAVObject@2@_N@Z")]
                internal static extern long InitForEachChildIterator(global::System.IntPtr __instance, global::System.IntPtr obj, bool isGuarded);

                /// <summary>
                /// Guarded variants take a GuardedObject address in place of an Object address plus
                /// an isGuarded flag.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?InitForEachChildIteratorGuarded@Iterator@OMSpWrapper@@QEAA_JPEAVGuardedObject@2@@Z")]
                internal static extern long InitForEachChildIteratorGuarded(global::System.IntPtr __instance, global::System.IntPtr obj);

                /// <summary>
                /// Adds doPreorder to choose the traversal order, on top of the guard flag.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?InitTreeScanIterator@Iterator@OMSpWrapper@@QEAA_JPEAVObject@2@_N1@Z")]
                internal static extern long InitTreeScanIterator(global::System.IntPtr __instance, global::System.IntPtr obj, bool doPreorder, bool isGuarded);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?InitTreeScanIteratorGuarded@Iterator@OMSpWrapper@@QEAA_JPEAVGuardedObject@2@_N@Z")]
                internal static extern long InitTreeScanIteratorGuarded(global::System.IntPtr __instance, global::System.IntPtr obj, bool doPreorder);

                /// <summary>
                /// Takes two native addresses: the starting object and the association end whose
                /// links are walked.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?InitLinkIterator@Iterator@OMSpWrapper@@QEAA_JPEAVObject@2@PEAVAssociationEnd@2@_N@Z")]
                internal static extern long InitLinkIterator(global::System.IntPtr __instance, global::System.IntPtr obj, global::System.IntPtr assoc, bool isGuarded);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?InitLinkIteratorGuarded@Iterator@OMSpWrapper@@QEAA_JPEAVGuardedObject@2@PEAVAssociationEnd@2@@Z")]
                internal static extern long InitLinkIteratorGuarded(global::System.IntPtr __instance, global::System.IntPtr obj, global::System.IntPtr assoc);

                /// <summary>
                /// Starts from a Class address rather than an Object. baseClassFirst is passed
                /// through as given.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?InitVariableTypeIterator@Iterator@OMSpWrapper@@QEAA_JPEAVClass@2@_N@Z")]
                internal static extern long InitVariableTypeIterator(global::System.IntPtr __instance, global::System.IntPtr cls, bool baseClassFirst);

                /// <summary>
                /// Also starts from a Class address. isAssoc is passed through as given.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?InitAssocOrCompIterator@Iterator@OMSpWrapper@@QEAA_JPEAVClass@2@_N@Z")]
                internal static extern long InitAssocOrCompIterator(global::System.IntPtr __instance, global::System.IntPtr cls, bool isAssoc);
            }

            /// <summary>
            /// Address of the native block. It is zero after Dispose or when the wrapper was built
            /// from a null pointer.
            /// </summary>
            public global::System.IntPtr __Instance { get; protected set; }

            /// <summary>
            /// Added to every native call. This class never assigns it, so it stays 0.
            /// </summary>
            protected int __PointerAdjustment;
            /// <summary>
            /// Static registry from native address to wrapper, shared across threads. It is filled
            /// by the allocating constructors and emptied by Dispose.
            /// </summary>
            internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, Iterator> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, Iterator>();
            protected internal void*[] __OriginalVTables;

            /// <summary>
            /// Set only by constructors that allocate the block. It decides whether Dispose calls
            /// FreeHGlobal.
            /// </summary>
            protected bool __ownsNativeInstance;

            /// <summary>
            /// Wraps an address the caller already holds, without owning or registering it.
            /// Dispose(true) still runs the native destructor on it but leaves the memory alone.
            /// </summary>
            internal static Iterator __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new Iterator(native.ToPointer(), skipVTables);
            }

            /// <summary>
            /// Copies the given struct into new owned memory and registers the result.
            /// </summary>
            internal static Iterator __CreateInstance(Iterator.__Internal native, bool skipVTables = false)
            {
                return new Iterator(native, skipVTables);
            }

            /// <summary>
            /// Copies bit for bit into a new HGlobal block. No native copy constructor runs, so the
            /// new block holds the same m_iter_ptr value as the source.
            /// </summary>
            private static void* __CopyValue(Iterator.__Internal native)
            {
                var ret = Marshal.AllocHGlobal(sizeof(Iterator.__Internal));
                *((Iterator.__Internal*) ret) = native;
                return ret.ToPointer();
            }

            private Iterator(Iterator.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            /// <summary>
            /// A null pointer leaves __Instance at zero, so Dispose later returns at once.
            /// </summary>
            protected Iterator(void* native, bool skipVTables = false)
            {
                if (native == null)
                    return;
                __Instance = new global::System.IntPtr(native);
            }

            public Iterator()
            {
                // Allocates and registers before running the native constructor, which needs this
                // block to build into.
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal.ctor((__Instance + __PointerAdjustment));
            }

            /// <summary>
            /// Copies through the native copy constructor, so each wrapper has its own native
            /// iteration state. A null argument throws when it is dereferenced.
            /// </summary>
            public Iterator(global::OMSp_managed_linux.OMSpWrapper.Iterator _0)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                // The source address is passed without _0.__PointerAdjustment. Both forms agree
                // while the adjustment stays 0.
                global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal.cctor((__Instance + __PointerAdjustment), _0.__Instance);
            }

            public void Dispose()
            {
                Dispose(disposing: true);
            }

            public virtual void Dispose(bool disposing)
            {
                // A zero address means the wrapper is already disposed, so repeated calls are
                // harmless.
                if (__Instance == IntPtr.Zero)
                    return;
                global::OMSp_managed_linux.OMSpWrapper.Iterator __dummy;
                // Removes the map entry before destroying the native object, so lookups stop
                // finding this wrapper.
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                // The native destructor runs only when disposing is true. Owned memory is freed in
                // both cases.
                if (disposing)
                {
                    global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal.dtor((__Instance + __PointerAdjustment), 0);
                }
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                // Zeroing the address is what makes the early return above trigger on a second
                // Dispose.
                __Instance = IntPtr.Zero;
            }

            /// <summary>
            /// Advances the native iteration state in place. No value is returned, so progress can
            /// only be seen through the Current methods.
            /// </summary>
            public void Next()
            {
                global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal.Next((__Instance + __PointerAdjustment));
            }

            /// <summary>
            /// Passes _object's native address, or null for a null argument, and returns the native
            /// byte unchanged. No wrapper is looked up or created from the result.
            /// </summary>
            public byte CurrentObject(global::OMSp_managed_linux.OMSpWrapper.Object _object)
            {
                var __arg0 = ReferenceEquals(_object, null) ? global::System.IntPtr.Zero : _object.__Instance;
                var __ret = global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal.CurrentObject((__Instance + __PointerAdjustment), __arg0);
                return __ret;
            }

            /// <summary>
            /// Same pattern as CurrentObject, but with a Composition wrapper's address.
            /// </summary>
            public byte CurrentComposition(global::OMSp_managed_linux.OMSpWrapper.Composition comp)
            {
                var __arg0 = ReferenceEquals(comp, null) ? global::System.IntPtr.Zero : comp.__Instance;
                var __ret = global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal.CurrentComposition((__Instance + __PointerAdjustment), __arg0);
                return __ret;
            }

            /// <summary>
            /// Same pattern, passing an AssociationEnd wrapper's address or null.
            /// </summary>
            public byte CurrentAssociation(global::OMSp_managed_linux.OMSpWrapper.AssociationEnd _associationend)
            {
                var __arg0 = ReferenceEquals(_associationend, null) ? global::System.IntPtr.Zero : _associationend.__Instance;
                var __ret = global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal.CurrentAssociation((__Instance + __PointerAdjustment), __arg0);
                return __ret;
            }

            /// <summary>
            /// Same pattern, passing a VariableType wrapper's address or null.
            /// </summary>
            public byte CurrentVariableType(global::OMSp_managed_linux.OMSpWrapper.VariableType _currentvariabletype)
            {
                var __arg0 = ReferenceEquals(_currentvariabletype, null) ? global::System.IntPtr.Zero : _currentvariabletype.__Instance;
                var __ret = global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal.CurrentVariableType((__Instance + __PointerAdjustment), __arg0);
                return __ret;
            }

            /// <summary>
            /// Calls the native reset on the same block. The wrapper and its map entry are left
            /// untouched.
            /// </summary>
            public void ResetIterator()
            {
                global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal.ResetIterator((__Instance + __PointerAdjustment));
            }

            /// <summary>
            /// Runs a native method on the block but neither frees memory nor unregisters the
            /// wrapper. That remains the job of Dispose.
            /// </summary>
            public void CleanupIterator()
            {
                global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal.CleanupIterator((__Instance + __PointerAdjustment));
            }

            /// <summary>
            /// Turns a null obj into a null pointer and returns the native long unchanged.
            /// isGuarded is forwarded without being checked.
            /// </summary>
            public long InitForEachChildIterator(global::OMSp_managed_linux.OMSpWrapper.Object obj, bool isGuarded)
            {
                var __arg0 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
                var __ret = global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal.InitForEachChildIterator((__Instance + __PointerAdjustment), __arg0, isGuarded);
                return __ret;
            }

            /// <summary>
            /// Guarded form of the child walk. The GuardedObject's address, or null, is the only
            /// input.
            /// </summary>
            public long InitForEachChildIteratorGuarded(global::OMSp_managed_linux.OMSpWrapper.GuardedObject obj)
            {
                var __arg0 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
                var __ret = global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal.InitForEachChildIteratorGuarded((__Instance + __PointerAdjustment), __arg0);
                return __ret;
            }

            /// <summary>
            /// Forwards both flags as given. For example, doPreorder true with isGuarded false
            /// reaches the native side exactly as those two values.
            /// </summary>
            public long InitTreeScanIterator(global::OMSp_managed_linux.OMSpWrapper.Object obj, bool doPreorder, bool isGuarded)
            {
                var __arg0 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
                var __ret = global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal.InitTreeScanIterator((__Instance + __PointerAdjustment), __arg0, doPreorder, isGuarded);
                return __ret;
            }

            /// <summary>
            /// Guarded tree scan. Only the traversal order flag is supplied, because the guard
            /// comes from the argument type.
            /// </summary>
            public long InitTreeScanIteratorGuarded(global::OMSp_managed_linux.OMSpWrapper.GuardedObject obj, bool doPreorder)
            {
                var __arg0 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
                var __ret = global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal.InitTreeScanIteratorGuarded((__Instance + __PointerAdjustment), __arg0, doPreorder);
                return __ret;
            }

            /// <summary>
            /// Each of the two wrappers is converted separately, so either one may be null on its
            /// own.
            /// </summary>
            public long InitLinkIterator(global::OMSp_managed_linux.OMSpWrapper.Object obj, global::OMSp_managed_linux.OMSpWrapper.AssociationEnd assoc, bool isGuarded)
            {
                var __arg0 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
                var __arg1 = ReferenceEquals(assoc, null) ? global::System.IntPtr.Zero : assoc.__Instance;
                var __ret = global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal.InitLinkIterator((__Instance + __PointerAdjustment), __arg0, __arg1, isGuarded);
                return __ret;
            }

            /// <summary>
            /// Guarded link walk. Null handling for obj and assoc matches InitLinkIterator.
            /// </summary>
            public long InitLinkIteratorGuarded(global::OMSp_managed_linux.OMSpWrapper.GuardedObject obj, global::OMSp_managed_linux.OMSpWrapper.AssociationEnd assoc)
            {
                var __arg0 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
                var __arg1 = ReferenceEquals(assoc, null) ? global::System.IntPtr.Zero : assoc.__Instance;
                var __ret = global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal.InitLinkIteratorGuarded((__Instance + __PointerAdjustment), __arg0, __arg1);
                return __ret;
            }

            /// <summary>
            /// A null cls becomes a null pointer. The result is the native long, unchanged.
            /// </summary>
            public long InitVariableTypeIterator(global::OMSp_managed_linux.OMSpWrapper.Class cls, bool baseClassFirst)
            {
                var __arg0 = ReferenceEquals(cls, null) ? global::System.IntPtr.Zero : cls.__Instance;
                var __ret = global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal.InitVariableTypeIterator((__Instance + __PointerAdjustment), __arg0, baseClassFirst);
                return __ret;
            }

            /// <summary>
            /// isAssoc is forwarded as given, and the native side uses it to choose between the two
            /// kinds of walk.
            /// </summary>
            public long InitAssocOrCompIterator(global::OMSp_managed_linux.OMSpWrapper.Class cls, bool isAssoc)
            {
                var __arg0 = ReferenceEquals(cls, null) ? global::System.IntPtr.Zero : cls.__Instance;
                var __ret = global::OMSp_managed_linux.OMSpWrapper.Iterator.__Internal.InitAssocOrCompIterator((__Instance + __PointerAdjustment), __arg0, isAssoc);
                return __ret;
            }
        }
    }
}
