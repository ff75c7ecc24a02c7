/*
 * Wraps a 16-byte native object and forwards each operation to a wrapper_native export, passing
 * the stored address as the instance argument. Instances come from three paths. The public
 * constructor allocates memory and runs the native constructor, and the private by-value
 * constructor copies through the native copy constructor. These two own their memory, register in
 * NativeToManagedMap, and are destroyed and freed by Dispose. The pointer constructor only borrows
 * an address, is never registered, and Dispose merely clears it. Getters call native code on every
 * read and cache nothing.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    internal unsafe class InternalVariableTypeSmall : IDisposable
    {
        /// <summary>
        /// Mirrors the native layout: a vtable pointer at 0 and one pointer at 8, 16 bytes in all.
        /// sizeof of this struct decides how much the constructors allocate.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_InternalVariableTypeSmall;

            [FieldOffset(8)]
            internal global::System.IntPtr m_internalvariabletypesmall_ptr;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0InternalVariableTypeSmall@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0InternalVariableTypeSmall@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1InternalVariableTypeSmall@OMSpWrapper@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);

            /// <summary>
            /// The native function returns a one-byte bool, so the result is marshalled as I1.
            /// Without it, the default four-byte bool marshalling would read bytes the callee never
            /// set.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?Advance@InternalVariableTypeSmall@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool Advance(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetCompleteValueType@InternalVariableTypeSmall@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetCompleteValueType(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CopyCurrent@InternalVariableTypeSmall@OMSpWrapper@@QEAAEPEAV12@@Z")]
            internal static extern byte CopyCurrent(global::System.IntPtr __instance, global::System.IntPtr target);

            /// <summary>
            /// Native code writes through both pointers: an array address into *counts and its
            /// length into *count. The long result is passed back unchanged.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetCounts@InternalVariableTypeSmall@OMSpWrapper@@QEAA_JPEAPEAIAEAI@Z")]
            internal static extern long GetCounts(global::System.IntPtr __instance, uint** counts, uint* count);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFuncBlockPadding@InternalVariableTypeSmall@OMSpWrapper@@QEAAXAEAI00@Z")]
            internal static extern void GetFuncBlockPadding(global::System.IntPtr __instance, uint* last, uint* padding, uint* next);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetLowerBounds@InternalVariableTypeSmall@OMSpWrapper@@QEAA_JPEAPEAHAEAI@Z")]
            internal static extern long GetLowerBounds(global::System.IntPtr __instance, int** bounds, uint* count);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetMemberName@InternalVariableTypeSmall@OMSpWrapper@@QEAAEPEAPEAEAEAI@Z")]
            internal static extern byte GetMemberName(global::System.IntPtr __instance, byte** name, uint* len);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetMultiInstanceOffset@InternalVariableTypeSmall@OMSpWrapper@@QEAAXAEAI00@Z")]
            internal static extern void GetMultiInstanceOffset(global::System.IntPtr __instance, uint* classic, uint* retain, uint* volatil);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetInstanceFlags@InternalVariableTypeSmall@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetInstanceFlags(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetLid@InternalVariableTypeSmall@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetLid(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetMaxStringLength@InternalVariableTypeSmall@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetMaxStringLength(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetMemberCRC2@InternalVariableTypeSmall@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetMemberCRC2(global::System.IntPtr __instance);

            /// <summary>
            /// These entries hand a buffer pointer back to native code. Counts and bounds are taken
            /// as IntPtr and the name as byte*, so typed pointers from the getters are cast when
            /// passed in.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseCounts@InternalVariableTypeSmall@OMSpWrapper@@QEAAXPEAX@Z")]
            internal static extern void ReleaseCounts(global::System.IntPtr __instance, global::System.IntPtr counts);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseLowerBounds@InternalVariableTypeSmall@OMSpWrapper@@QEAAXPEAX@Z")]
            internal static extern void ReleaseLowerBounds(global::System.IntPtr __instance, global::System.IntPtr bounds);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseMemberName@InternalVariableTypeSmall@OMSpWrapper@@QEAAXPEAE@Z")]
            internal static extern void ReleaseMemberName(global::System.IntPtr __instance, byte* name);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSoftDataType@InternalVariableTypeSmall@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetSoftDataType(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetStructRID@InternalVariableTypeSmall@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetStructRID(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetVtSmallType@InternalVariableTypeSmall@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetVtSmallType(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetAccessability@InternalVariableTypeSmall@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetAccessability(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetPlainMemberOffset@InternalVariableTypeSmall@OMSpWrapper@@QEAAXAEAIAEAE@Z")]
            internal static extern void GetPlainMemberOffset(global::System.IntPtr __instance, uint* offset, byte* bitOffset);

            /// <summary>
            /// Four separate outputs are written in the order classic, nena, bitClassic, bitNena:
            /// two uint offsets, each with its own byte bit offset.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetStructMemberOffset@InternalVariableTypeSmall@OMSpWrapper@@QEAAXAEAI0AEAE1@Z")]
            internal static extern void GetStructMemberOffset(global::System.IntPtr __instance, uint* classic, uint* nena, byte* bitClassic, byte* bitNena);
        }

        /// <summary>
        /// Native address of the wrapped object. IntPtr.Zero means empty or disposed, which Dispose
        /// checks first.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only when this wrapper allocated the native memory. It decides whether Dispose runs
        /// the destructor and frees the block.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Shared across threads and keyed by native address. Only owning instances are added, and
        /// Dispose removes the entry before freeing, so a released address does not stay mapped.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, InternalVariableTypeSmall> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, InternalVariableTypeSmall>();

        internal static InternalVariableTypeSmall __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // Borrows the address. The result does not own it, so Dispose will neither destroy nor
            // free it.
            return new InternalVariableTypeSmall(native.ToPointer(), skipVTables);
        }

        internal static InternalVariableTypeSmall __CreateInstance(InternalVariableTypeSmall.__Internal native, bool skipVTables = false)
        {
            // Copies the value into fresh native memory, so the result owns an object of its own,
            // independent of native.
            return new InternalVariableTypeSmall(native, skipVTables);
        }

        private static void* __CopyValue(InternalVariableTypeSmall.__Internal native)
        {
            // Allocates exactly 16 bytes, then lets the native copy constructor fill them from the
            // address of the parameter copy. That copy lives on the stack only for this call.
            var ret = Marshal.AllocHGlobal(sizeof(InternalVariableTypeSmall.__Internal));
            __Internal.cctor(ret, new global::System.IntPtr(&native));
            return ret.ToPointer();
        }

        private InternalVariableTypeSmall(InternalVariableTypeSmall.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Ownership is set here, after the pointer constructor has stored the address, because
            // the pointer constructor alone never claims ownership.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object without owning it; a null pointer leaves the wrapper empty.
        /// </summary>
        protected InternalVariableTypeSmall(void* native, bool skipVTables = false)
        {
            // A null pointer returns early, leaving __Instance at IntPtr.Zero. The public
            // constructor relies on this before allocating its own block.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }

        /// <summary>
        /// Runs the native destructor and frees the memory when this wrapper owns the native object.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            // Returns at once for a wrapper built from null or already disposed, so a second
            // Dispose does nothing.
            if (__Instance == IntPtr.Zero)
                return;
            InternalVariableTypeSmall __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                // The destructor must run before FreeHGlobal, because it works on the memory that
                // the next line releases.
                __Internal.dtor(__Instance);
                Marshal.FreeHGlobal(__Instance);
            }
            // Clearing both fields makes the wrapper inert, so a later call finds IntPtr.Zero and
            // stops at the first check.
            __ownsNativeInstance = false;
            __Instance = IntPtr.Zero;
        }

        public InternalVariableTypeSmall()
            : this((void*) null)
        {
            // Chaining to the pointer constructor with null leaves the wrapper empty. The 16-byte
            // block is then allocated here.
            __Instance = Marshal.AllocHGlobal(sizeof(InternalVariableTypeSmall.__Internal));
            __ownsNativeInstance = true;
            // The address is registered before the native constructor runs, so the map already
            // holds it during construction.
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance);
        }

        public bool Advance()
        {
            // Returns the native one-byte result directly. Nothing is cached here, so properties
            // read afterwards query native code again.
            return __Internal.Advance(__Instance);
        }

        public uint CompleteValueType
        {
            get
            {
                return __Internal.GetCompleteValueType(__Instance);
            }
        }

        public byte CopyCurrent(InternalVariableTypeSmall target)
        {
            // A null target is sent as IntPtr.Zero rather than throwing, leaving native code to
            // deal with the missing target.
            var __arg0 = ReferenceEquals(target, null) ? global::System.IntPtr.Zero : target.__Instance;
            return __Internal.CopyCurrent(__Instance, __arg0);
        }

        public long GetCounts(uint** counts, ref uint count)
        {
            // fixed pins count so native code can write the length straight into the caller's
            // variable. The pin lasts only for the call, so native code must not keep that
            // address.
            fixed (uint* __refParamPtr1 = &count)
            {
                return __Internal.GetCounts(__Instance, counts, __refParamPtr1);
            }
        }

        public void GetFuncBlockPadding(ref uint last, ref uint padding, ref uint next)
        {
            // Three nested pins give native code stable addresses for last, padding and next, and
            // all three values are written back through them.
            fixed (uint* __refParamPtr0 = &last)
            {
                fixed (uint* __refParamPtr1 = &padding)
                {
                    fixed (uint* __refParamPtr2 = &next)
                    {
                        __Internal.GetFuncBlockPadding(__Instance, __refParamPtr0, __refParamPtr1, __refParamPtr2);
                    }
                }
            }
        }

        public long GetLowerBounds(int** bounds, ref uint count)
        {
            // bounds is int**, so the values native code returns are signed, unlike the uint
            // values from GetCounts. count is pinned the same way.
            fixed (uint* __refParamPtr1 = &count)
            {
                return __Internal.GetLowerBounds(__Instance, bounds, __refParamPtr1);
            }
        }

        public byte GetMemberName(byte** name, ref uint len)
        {
            // name receives a byte pointer written by native code, not a managed string, and len
            // receives its length. The byte result comes straight from native code.
            fixed (uint* __refParamPtr1 = &len)
            {
                return __Internal.GetMemberName(__Instance, name, __refParamPtr1);
            }
        }

        public void GetMultiInstanceOffset(ref uint classic, ref uint retain, ref uint volatil)
        {
            // Writes the classic, retain and volatil offsets, the same trio that
            // InternalOffsetInfoMultiInstanceMember stores at offsets 12, 16 and 20.
            fixed (uint* __refParamPtr0 = &classic)
            {
                fixed (uint* __refParamPtr1 = &retain)
                {
                    fixed (uint* __refParamPtr2 = &volatil)
                    {
                        __Internal.GetMultiInstanceOffset(__Instance, __refParamPtr0, __refParamPtr1, __refParamPtr2);
                    }
                }
            }
        }

        public uint InstanceFlags
        {
            get
            {
                // Each getter of this kind makes one native call per read. Read it once into a
                // local when the value is used repeatedly.
                return __Internal.GetInstanceFlags(__Instance);
            }
        }

        public uint Lid
        {
            get
            {
                return __Internal.GetLid(__Instance);
            }
        }

        public uint MaxStringLength
        {
            get
            {
                return __Internal.GetMaxStringLength(__Instance);
            }
        }

        public uint MemberCRC2
        {
            get
            {
                return __Internal.GetMemberCRC2(__Instance);
            }
        }

        public void ReleaseCounts(IntPtr counts)
        {
            // The pointer passed in is forwarded unchanged together with this instance; no managed
            // bookkeeping is done.
            __Internal.ReleaseCounts(__Instance, counts);
        }

        public void ReleaseLowerBounds(IntPtr bounds)
        {
            __Internal.ReleaseLowerBounds(__Instance, bounds);
        }

        public void ReleaseMemberName(byte* name)
        {
            __Internal.ReleaseMemberName(__Instance, name);
        }

        public uint SoftDataType
        {
            get
            {
                return __Internal.GetSoftDataType(__Instance);
            }
        }

        public uint StructRID
        {
            get
            {
                return __Internal.GetStructRID(__Instance);
            }
        }

        public uint VtSmallType
        {
            get
            {
                return __Internal.GetVtSmallType(__Instance);
            }
        }

        public uint Accessability
        {
            get
            {
                return __Internal.GetAccessability(__Instance);
            }
        }

        public void GetPlainMemberOffset(ref uint offset, ref byte bitOffset)
        {
            // Both outputs are pinned for the call. They correspond to the Offset and BitOffset
            // fields of InternalOffsetInfoPlainMemberBool.
            fixed (uint* __refParamPtr0 = &offset)
            {
                fixed (byte* __refParamPtr1 = &bitOffset)
                {
                    __Internal.GetPlainMemberOffset(__Instance, __refParamPtr0, __refParamPtr1);
                }
            }
        }

        public void GetStructMemberOffset(ref uint classic, ref uint nena, ref byte bitClassic, ref byte bitNena)
        {
            // Four nested pins stay in place while native code writes all four outputs in a single
            // call.
            fixed (uint* __refParamPtr0 = &classic)
            {
                fixed (uint* __refParamPtr1 = &nena)
                {
                    fixed (byte* __refParamPtr2 = &bitClassic)
                    {
                        fixed (byte* __refParamPtr3 = &bitNena)
                        {
                            __Internal.GetStructMemberOffset(__Instance, __refParamPtr0, __refParamPtr1, __refParamPtr2, __refParamPtr3);
                        }
                    }
                }
            }
        }
    }
}
