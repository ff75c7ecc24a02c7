/*
 * Wraps a native object through P/Invoke calls into wrapper_native. Instance calls pass __Instance
 * plus __PointerAdjustment as the this-pointer, and turn wrapper arguments into their __Instance
 * addresses, or IntPtr.Zero for null. A wrapper either owns its native object or only points at
 * one. It owns it when the object is built by the public constructor or copy-constructed from an
 * __Internal value; it only points at one when made by __CreateInstance(IntPtr). Only owners are
 * registered in NativeToManagedMap, and only owners run the native destructor and free memory in
 * Dispose. Construction saves the vtable pointer in __OriginalVTables so SetObject and SetObject1
 * can call native virtual functions directly. Streaming and notification delegates become function
 * pointers that stay callable only while the delegate is reachable.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Base of every native object wrapper. The native object starts with a vtable pointer whose
    /// slot 0 is SetObject(Object*) and slot 1 SetObject(void*).
    /// </summary>
    internal unsafe class Object : IDisposable
    {
        /// <summary>
        /// 24 bytes: the vtable pointer at 0, then the native object and its notification list.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            /// <summary>
            /// Read by the constructors right after a native object exists: the pointer found here
            /// is copied into __OriginalVTables[0], and SetObject reads its slots through that
            /// copy.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_Object;

            /// <summary>
            /// The managed side never reads or writes this field or m_notification_list_ptr; only
            /// the native calls use them.
            /// </summary>
            [FieldOffset(8)]
            internal global::System.IntPtr m_obj_ptr;

            [FieldOffset(16)]
            internal global::System.IntPtr m_notification_list_ptr;

            /// <summary>
            /// Native default constructor, run on the memory the public constructor allocated. It
            /// has to leave a valid vtable pointer at offset 0, because the constructor reads that
            /// word right after the call.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Object@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Native copy constructor. The first argument is the destination memory and the second
            /// is the address of the source object; __CopyValue uses it to build an owned copy.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Object@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            /// <summary>
            /// Native destructor. Dispose passes 0 for delete and then frees the memory itself with
            /// FreeHGlobal, matching the AllocHGlobal of the constructors.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1Object@OMSpWrapper@@UEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance, int delete);

            /// <summary>
            /// Static: it takes no this-pointer, only the destination and source object addresses,
            /// in that order.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?Shallowcopyobject@Object@OMSpWrapper@@SAXPEAV12@0@Z")]
            internal static extern void Shallowcopyobject(global::System.IntPtr dst, global::System.IntPtr src);

            /// <summary>
            /// rids goes over as a raw pointer and ridCount as a separate number; the managed
            /// wrapper checks neither before the call.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?AddIncompleteLink@Object@OMSpWrapper@@QEAA_JIIPEAX@Z")]
            internal static extern long AddIncompleteLink(global::System.IntPtr __instance, uint aidLink, uint ridCount, global::System.IntPtr rids);

            /// <summary>
            /// dstObject and ocb arrive as addresses. A zero ocb is what the managed AddLink sends
            /// when no OCB is given, and a zero dstObject when the destination is null.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?AddLink@Object@OMSpWrapper@@QEAA_JPEAV12@IPEAVOCB@2@@Z")]
            internal static extern long AddLink(global::System.IntPtr __instance, global::System.IntPtr dstObject, uint aidLink, global::System.IntPtr ocb);

            /// <summary>
            /// All four object arguments are plain addresses. Any of them may be zero, since each
            /// managed null becomes IntPtr.Zero before the call.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?AddObject@Object@OMSpWrapper@@QEAA_JPEAV12@PEAVObjectPlacement@2@PEAVComposition@2@PEAVOCB@2@@Z")]
            internal static extern long AddObject(global::System.IntPtr __instance, global::System.IntPtr obj, global::System.IntPtr placement, global::System.IntPtr comp, global::System.IntPtr ocb);

            /// <summary>
            /// The size is written through the pointer. The managed overload pins a ref uint for
            /// this, so the result lands in the caller's variable.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CalculateLoadMemorySize@Object@OMSpWrapper@@QEAA_JAEAIGG@Z")]
            internal static extern long CalculateLoadMemorySize(global::System.IntPtr __instance, uint* size, ushort format, ushort flags);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CanAddChildObject@Object@OMSpWrapper@@QEAA_JIPEAVComposition@2@@Z")]
            internal static extern long CanAddChildObject(global::System.IntPtr __instance, uint classRid, global::System.IntPtr comp);

            /// <summary>
            /// Returns a 64-bit unsigned word that the ConfiguredState property forwards unchanged.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetConfiguredState@Object@OMSpWrapper@@QEAA_KXZ")]
            internal static extern ulong GetConfiguredState(global::System.IntPtr __instance);

            /// <summary>
            /// This entry point and CreateChildObject1 share the native name but differ in the
            /// target: a guarded object here, a plain object there. The managed overload picked by
            /// the static type of obj decides which one is called.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CreateChildObject@Object@OMSpWrapper@@QEAA_JIPEAVGuardedObject@2@PEAVComposition@2@PEAVObjectPlacement@2@IPEAUObjectCreationFlag@2@@Z")]
            internal static extern long CreateChildObject(global::System.IntPtr __instance, uint ridClass, global::System.IntPtr obj, global::System.IntPtr comp, global::System.IntPtr placement, uint ridObject, global::System.IntPtr creationFlag);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CreateChildObject@Object@OMSpWrapper@@QEAA_JIPEAV12@PEAVComposition@2@PEAVObjectPlacement@2@IPEAUObjectCreationFlag@2@@Z")]
            internal static extern long CreateChildObject1(global::System.IntPtr __instance, uint ridClass, global::System.IntPtr obj, global::System.IntPtr comp, global::System.IntPtr placement, uint ridObject, global::System.IntPtr creationFlag);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?DeleteChildObject@Object@OMSpWrapper@@QEAA_JPEAV12@PEAVComposition@2@PEAVOCB@2@@Z")]
            internal static extern long DeleteChildObject(global::System.IntPtr __instance, global::System.IntPtr obj, global::System.IntPtr comp, global::System.IntPtr ocb);

            /// <summary>
            /// Static and instance-free: it takes a bare address, not a wrapper, and passes no
            /// this-pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?DeleteUnmanagedObject@Object@OMSpWrapper@@SAXPEAX@Z")]
            internal static extern void DeleteUnmanagedObject(global::System.IntPtr obj);

            /// <summary>
            /// trimmerList is marshalled as a pointer to its first element, or null for a null
            /// array. trimmerCount travels separately and is the only length the native side sees.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?Duplicate@Object@OMSpWrapper@@QEAA_JPEAV12@_NIQEAI1@Z")]
            internal static extern long Duplicate(global::System.IntPtr __instance, global::System.IntPtr target, bool deep, uint trimmerCount, uint[] trimmerList, bool exlTrimmerList);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFlagObjectDistributed@Object@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetFlagObjectDistributed(global::System.IntPtr __instance);

            /// <summary>
            /// The bool parameter has no MarshalAs, so it is marshalled as the default four-byte
            /// BOOL: 1 for true, 0 for false.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetFlagObjectDistributed@Object@OMSpWrapper@@QEAAX_N@Z")]
            internal static extern void SetFlagObjectDistributed(global::System.IntPtr __instance, bool value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFlagObjectDistributedRoot@Object@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetFlagObjectDistributedRoot(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetFlagObjectDistributedRoot@Object@OMSpWrapper@@QEAAX_N@Z")]
            internal static extern void SetFlagObjectDistributedRoot(global::System.IntPtr __instance, bool value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFlagObjectIsChildDeleted@Object@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetFlagObjectIsChildDeleted(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFlagObjectIsClientOnly@Object@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetFlagObjectIsClientOnly(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFlagObjectIsTryAcquireWriteLocked@Object@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetFlagObjectIsTryAcquireWriteLocked(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFlagObjectMarkedForDeletion@Object@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetFlagObjectMarkedForDeletion(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFlagObjectNativeFixed@Object@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetFlagObjectNativeFixed(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetFlagObjectNativeFixed@Object@OMSpWrapper@@QEAAX_N@Z")]
            internal static extern void SetFlagObjectNativeFixed(global::System.IntPtr __instance, bool value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFlagObjectNativePlugged@Object@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetFlagObjectNativePlugged(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetFlagObjectNativePlugged@Object@OMSpWrapper@@QEAAX_N@Z")]
            internal static extern void SetFlagObjectNativePlugged(global::System.IntPtr __instance, bool value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFlagObjectPersistent@Object@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetFlagObjectPersistent(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFlagObjectStatePassive@Object@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetFlagObjectStatePassive(global::System.IntPtr __instance);

            /// <summary>
            /// Returns the whole uint flag word in one call. SetFlags writes it back whole, while
            /// GetFlag and SetFlag take a flagMask argument instead.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFlags@Object@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetFlags(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetFlags@Object@OMSpWrapper@@QEAAXI@Z")]
            internal static extern void SetFlags(global::System.IntPtr __instance, uint value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetClassFromID@Object@OMSpWrapper@@QEAA_JIIPEAVClass@2@@Z")]
            internal static extern long GetClassFromID(global::System.IntPtr __instance, uint rid, uint namespaceID, global::System.IntPtr cls);

            /// <summary>
            /// Returns a single byte rather than the long most calls return.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetClassObject@Object@OMSpWrapper@@QEAAEPEAVClass@2@@Z")]
            internal static extern byte GetClassObject(global::System.IntPtr __instance, global::System.IntPtr cls);

            /// <summary>
            /// value points at a managed bool, which is one byte, and the native side writes it
            /// directly. Default BOOL conversion applies only to bool values, not to pointers, so
            /// the sizes agree.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFlag@Object@OMSpWrapper@@QEAA_JIAEA_N@Z")]
            internal static extern long GetFlag(global::System.IntPtr __instance, uint flagMask, bool* value);

            /// <summary>
            /// idx is one byte; the native side receives it unchanged.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFlagObjectInSeparateFile@Object@OMSpWrapper@@QEAA_NE@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetFlagObjectInSeparateFile(global::System.IntPtr __instance, byte idx);

            /// <summary>
            /// Returns a raw pointer and writes a count through size. The managed method hands both
            /// back unchanged, so reading and releasing that memory is left to the caller.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetIncompleteLinks@Object@OMSpWrapper@@QEAAPEAXAEAI@Z")]
            internal static extern global::System.IntPtr GetIncompleteLinks(global::System.IntPtr __instance, uint* size);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetLink@Object@OMSpWrapper@@QEAA_JIPEAVValue@2@@Z")]
            internal static extern long GetLink(global::System.IntPtr __instance, uint aid, global::System.IntPtr value);

            /// <summary>
            /// Both arrays go over as pointers to their first elements, and count is the only
            /// length the native side receives.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetMultiVariables@Object@OMSpWrapper@@QEAA_JIQEAIPEAPEAVValue@2@PEAVOCB@2@@Z")]
            internal static extern long GetMultiVariables(global::System.IntPtr __instance, uint count, uint[] aidList, global::System.IntPtr[] valueList, global::System.IntPtr ocb);

            /// <summary>
            /// name points at a caller-supplied byte* slot for the native side to set, and len
            /// receives a length. Only the byte result is returned directly.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetName@Object@OMSpWrapper@@QEAAEPEAPEAEAEAI@Z")]
            internal static extern byte GetName(global::System.IntPtr __instance, byte** name, uint* len);

            /// <summary>
            /// GetObjectFromID and GetObjectFromID1 to GetObjectFromID3 share one native name. They
            /// differ in whether a namespace ID is passed and whether the target is a guarded
            /// object or a plain object; the managed overloads map to them one to one.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetObjectFromID@Object@OMSpWrapper@@QEAA_JIPEAVGuardedObject@2@@Z")]
            internal static extern long GetObjectFromID(global::System.IntPtr __instance, uint rid, global::System.IntPtr obj);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetObjectFromID@Object@OMSpWrapper@@QEAA_JIPEAV12@@Z")]
            internal static extern long GetObjectFromID1(global::System.IntPtr __instance, uint rid, global::System.IntPtr obj);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetObjectFromID@Object@OMSpWrapper@@QEAA_JIIPEAVGuardedObject@2@@Z")]
            internal static extern long GetObjectFromID2(global::System.IntPtr __instance, uint rid, uint namespaceID, global::System.IntPtr obj);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetObjectFromID@Object@OMSpWrapper@@QEAA_JIIPEAV12@@Z")]
            internal static extern long GetObjectFromID3(global::System.IntPtr __instance, uint rid, uint namespaceID, global::System.IntPtr obj);

            /// <summary>
            /// GetParent with a plain object returns a byte, while GetParent1 with a guarded object
            /// returns a long.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetParent@Object@OMSpWrapper@@QEAAEPEAV12@@Z")]
            internal static extern byte GetParent(global::System.IntPtr __instance, global::System.IntPtr parent);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetParent@Object@OMSpWrapper@@QEAA_JPEAVGuardedObject@2@@Z")]
            internal static extern long GetParent1(global::System.IntPtr __instance, global::System.IntPtr parent);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetStructFromID@Object@OMSpWrapper@@QEAA_JIPEAVStruct@2@@Z")]
            internal static extern long GetStructFromID(global::System.IntPtr __instance, uint rid, global::System.IntPtr str);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetStructFromID@Object@OMSpWrapper@@QEAA_JIIPEAVStruct@2@@Z")]
            internal static extern long GetStructFromID1(global::System.IntPtr __instance, uint rid, uint namespaceID, global::System.IntPtr str);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSyncVariable@Object@OMSpWrapper@@QEAA_JIPEAVValue@2@@Z")]
            internal static extern long GetSyncVariable(global::System.IntPtr __instance, uint aid, global::System.IntPtr value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetVariable@Object@OMSpWrapper@@QEAA_JIPEAVValue@2@PEAVOCB@2@@Z")]
            internal static extern long GetVariable(global::System.IntPtr __instance, uint aid, global::System.IntPtr value, global::System.IntPtr ocb);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetVariableSubrange@Object@OMSpWrapper@@QEAA_JQEAIIPEAVValue@2@PEAVOCB@2@@Z")]
            internal static extern long GetVariableSubrange(global::System.IntPtr __instance, uint[] addressList, uint count, global::System.IntPtr value, global::System.IntPtr ocb);

            /// <summary>
            /// hasPlacement is sent alongside placement, so a zero placement and a false flag reach
            /// the native side as separate inputs.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ImportFromBlob@Object@OMSpWrapper@@QEAA_JPEAVBlob@2@PEAV12@PEAVObjectPlacement@2@_N@Z")]
            internal static extern long ImportFromBlob(global::System.IntPtr __instance, global::System.IntPtr blob, global::System.IntPtr obj, global::System.IntPtr placement, bool hasPlacement);

            /// <summary>
            /// fileName goes over as a pointer to the array's first byte, and fileLen is the only
            /// length the native side sees.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ImportFromFile@Object@OMSpWrapper@@QEAA_JQEAEIPEAV12@PEAVObjectPlacement@2@G@Z")]
            internal static extern long ImportFromFile(global::System.IntPtr __instance, byte[] fileName, uint fileLen, global::System.IntPtr obj, global::System.IntPtr placement, ushort flags);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsConfiguredComplete@Object@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsConfiguredComplete(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsConfiguredLocal@Object@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsConfiguredLocal(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsProxyObject@Object@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsProxyObject(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LoadFromBlob@Object@OMSpWrapper@@QEAA_JPEAVBlob@2@PEAV12@PEAVObjectPlacement@2@@Z")]
            internal static extern long LoadFromBlob(global::System.IntPtr __instance, global::System.IntPtr blob, global::System.IntPtr obj, global::System.IntPtr placement);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LoadFromFile@Object@OMSpWrapper@@QEAA_JQEAEIPEAV12@G@Z")]
            internal static extern long LoadFromFile(global::System.IntPtr __instance, byte[] fileName, uint fileLen, global::System.IntPtr obj, ushort flags);

            /// <summary>
            /// read is a function pointer made from a ReadDelegate; the native side may call it
            /// while this call runs. maxChunkLen is passed through unchanged.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LoadFromStream@Object@OMSpWrapper@@QEAA_JP6AHPEAEHH@ZPEAV12@GI@Z")]
            internal static extern long LoadFromStream(global::System.IntPtr __instance, global::System.IntPtr read, global::System.IntPtr obj, ushort flags, uint maxChunkLen);

            /// <summary>
            /// Lock operations return a long, and the managed wrappers pass it on unchanged.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingAcquireLockAgainstDeletion@Object@OMSpWrapper@@QEAA_JXZ")]
            internal static extern long LockingAcquireLockAgainstDeletion(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingAcquireLockForDeletion@Object@OMSpWrapper@@QEAA_JPEAVLockingStrategy@2@@Z")]
            internal static extern long LockingAcquireLockForDeletion(global::System.IntPtr __instance, global::System.IntPtr ls);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingAcquireReadLock@Object@OMSpWrapper@@QEAA_JPEAVLockingStrategy@2@@Z")]
            internal static extern long LockingAcquireReadLock(global::System.IntPtr __instance, global::System.IntPtr ls);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingAcquireTreeLockAgainstDeletion@Object@OMSpWrapper@@QEAA_JXZ")]
            internal static extern long LockingAcquireTreeLockAgainstDeletion(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingAcquireWriteLock@Object@OMSpWrapper@@QEAA_JPEAVLockingStrategy@2@@Z")]
            internal static extern long LockingAcquireWriteLock(global::System.IntPtr __instance, global::System.IntPtr ls);

            /// <summary>
            /// Counters come back as byte or ushort values copied at the moment of the call; they
            /// do not follow later lock changes.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetLockingCounterLocalLockAgainstDeletion@Object@OMSpWrapper@@QEAAEXZ")]
            internal static extern byte GetLockingCounterLocalLockAgainstDeletion(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetLockingCounterLockAgainstDeletion@Object@OMSpWrapper@@QEAAGXZ")]
            internal static extern ushort GetLockingCounterLockAgainstDeletion(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetLockingCounterLockForDeletion@Object@OMSpWrapper@@QEAAGXZ")]
            internal static extern ushort GetLockingCounterLockForDeletion(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetLockingCounterTreeLockAgainstDeletion@Object@OMSpWrapper@@QEAAEXZ")]
            internal static extern byte GetLockingCounterTreeLockAgainstDeletion(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetLockingCounterWriteLock@Object@OMSpWrapper@@QEAAGXZ")]
            internal static extern ushort GetLockingCounterWriteLock(global::System.IntPtr __instance);

            /// <summary>
            /// Unlike the acquire and release calls, the strategy queries return a one-byte bool,
            /// read through MarshalAs I1.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingGetActiveLockingStrategy@Object@OMSpWrapper@@QEAA_NPEAVLockingStrategy@2@@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool LockingGetActiveLockingStrategy(global::System.IntPtr __instance, global::System.IntPtr ls);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetLockingIsLockAgainstDeletion@Object@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetLockingIsLockAgainstDeletion(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetLockingIsLockedForDeletion@Object@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetLockingIsLockedForDeletion(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingIsLockingStrategyActive@Object@OMSpWrapper@@QEAA_NPEAVLockingStrategy@2@@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool LockingIsLockingStrategyActive(global::System.IntPtr __instance, global::System.IntPtr ls);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingIsLockingStrategyInQueue@Object@OMSpWrapper@@QEAA_NPEAVLockingStrategy@2@@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool LockingIsLockingStrategyInQueue(global::System.IntPtr __instance, global::System.IntPtr ls);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetLockingIsReadLocked@Object@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetLockingIsReadLocked(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetLockingIsTreeLockAgainstDelete@Object@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetLockingIsTreeLockAgainstDelete(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetLockingIsWriteLocked@Object@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetLockingIsWriteLocked(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingReleaseLockAgainstDeletion@Object@OMSpWrapper@@QEAA_JXZ")]
            internal static extern long LockingReleaseLockAgainstDeletion(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingReleaseLockForDeletion@Object@OMSpWrapper@@QEAA_JPEAVLockingStrategy@2@@Z")]
            internal static extern long LockingReleaseLockForDeletion(global::System.IntPtr __instance, global::System.IntPtr ls);

            /// <summary>
            /// Second entry point for releasing the deletion lock: it takes a uint rid instead of a
            /// LockingStrategy address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingReleaseLockForDeletion@Object@OMSpWrapper@@QEAA_JI@Z")]
            internal static extern long LockingReleaseLockForDeletion1(global::System.IntPtr __instance, uint rid);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingReleaseReadLock@Object@OMSpWrapper@@QEAA_JXZ")]
            internal static extern long LockingReleaseReadLock(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingReleaseReadLock@Object@OMSpWrapper@@QEAA_JPEAVLockingStrategy@2@@Z")]
            internal static extern long LockingReleaseReadLock1(global::System.IntPtr __instance, global::System.IntPtr ls);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingReleaseTreeLockAgainstDeletion@Object@OMSpWrapper@@QEAA_JXZ")]
            internal static extern long LockingReleaseTreeLockAgainstDeletion(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingReleaseWriteLock@Object@OMSpWrapper@@QEAA_JXZ")]
            internal static extern long LockingReleaseWriteLock(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingReleaseWriteLock@Object@OMSpWrapper@@QEAA_JPEAVLockingStrategy@2@@Z")]
            internal static extern long LockingReleaseWriteLock1(global::System.IntPtr __instance, global::System.IntPtr ls);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingRemoveLockingStrategy@Object@OMSpWrapper@@QEAA_JPEAVLockingStrategy@2@@Z")]
            internal static extern long LockingRemoveLockingStrategy(global::System.IntPtr __instance, global::System.IntPtr ls);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingTryAcquireLockForDeletion@Object@OMSpWrapper@@QEAA_JI@Z")]
            internal static extern long LockingTryAcquireLockForDeletion(global::System.IntPtr __instance, uint rid);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingTryAcquireReadLock@Object@OMSpWrapper@@QEAA_JXZ")]
            internal static extern long LockingTryAcquireReadLock(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?LockingTryAcquireWriteLock@Object@OMSpWrapper@@QEAA_JXZ")]
            internal static extern long LockingTryAcquireWriteLock(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetNamespaceID@Object@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetNamespaceID(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetObjectState@Object@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetObjectState(global::System.IntPtr __instance);

            /// <summary>
            /// Each Register and Unregister entry takes one cdecl function pointer made from a
            /// managed delegate. A registered pointer is only callable while its delegate is
            /// reachable.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?RegisterNotificationAfterAdd@Object@OMSpWrapper@@QEAA_JP6AXPEAX@Z@Z")]
            internal static extern long RegisterNotificationAfterAdd(global::System.IntPtr __instance, global::System.IntPtr cb);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?RegisterNotificationAfterAddChild@Object@OMSpWrapper@@QEAA_JP6AXPEAX@Z@Z")]
            internal static extern long RegisterNotificationAfterAddChild(global::System.IntPtr __instance, global::System.IntPtr cb);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?RegisterNotificationAfterAddLink@Object@OMSpWrapper@@QEAA_JP6AXPEAXPEAXPEAX@Z@Z")]
            internal static extern long RegisterNotificationAfterAddLink(global::System.IntPtr __instance, global::System.IntPtr cb);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?RegisterNotificationAfterWriteAttribute@Object@OMSpWrapper@@QEAA_JP6AXPEAXIPEAX@Z@Z")]
            internal static extern long RegisterNotificationAfterWriteAttribute(global::System.IntPtr __instance, global::System.IntPtr cb);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?RegisterNotificationAfterWriteAttributeSubranges@Object@OMSpWrapper@@QEAA_JP6AXPEAXIPEAIPEAX@Z@Z")]
            internal static extern long RegisterNotificationAfterWriteAttributeSubranges(global::System.IntPtr __instance, global::System.IntPtr cb);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?RegisterNotificationBeforeDelete@Object@OMSpWrapper@@QEAA_JP6AXPEAX@Z@Z")]
            internal static extern long RegisterNotificationBeforeDelete(global::System.IntPtr __instance, global::System.IntPtr cb);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?RegisterNotificationBeforeDeleteChild@Object@OMSpWrapper@@QEAA_JP6AXPEAX@Z@Z")]
            internal static extern long RegisterNotificationBeforeDeleteChild(global::System.IntPtr __instance, global::System.IntPtr cb);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?RegisterNotificationBeforeRemoveLink@Object@OMSpWrapper@@QEAA_JP6AXPEAXPEAXPEAX@Z@Z")]
            internal static extern long RegisterNotificationBeforeRemoveLink(global::System.IntPtr __instance, global::System.IntPtr cb);

            /// <summary>
            /// Static: it takes the byte pointer directly and no object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseString@Object@OMSpWrapper@@SAXPEAE@Z")]
            internal static extern void ReleaseString(byte* str);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?RemoveLink@Object@OMSpWrapper@@QEAA_JPEAV12@IPEAVOCB@2@@Z")]
            internal static extern long RemoveLink(global::System.IntPtr __instance, global::System.IntPtr dstObject, uint aidLink, global::System.IntPtr ocb);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetRID@Object@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetRID(global::System.IntPtr __instance);

            /// <summary>
            /// version is the address of an OMSVersion record, or zero when the managed argument is
            /// null.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SaveToBlob@Object@OMSpWrapper@@QEAA_JPEAVBlob@2@PEAVOMSVersion@2@@Z")]
            internal static extern long SaveToBlob(global::System.IntPtr __instance, global::System.IntPtr blob, global::System.IntPtr version);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SaveToFile@Object@OMSpWrapper@@QEAA_JQEAEIPEAVOMSVersion@2@G@Z")]
            internal static extern long SaveToFile(global::System.IntPtr __instance, byte[] fileName, uint fileLen, global::System.IntPtr version, ushort format);

            /// <summary>
            /// write is a function pointer made from a WriteDelegate. format, flags and maxChunkLen
            /// are passed through unchanged.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SaveToStream@Object@OMSpWrapper@@QEAA_JP6AXPEAEHH@ZGGPEAVOMSVersion@2@I@Z")]
            internal static extern long SaveToStream(global::System.IntPtr __instance, global::System.IntPtr write, ushort format, ushort flags, global::System.IntPtr version, uint maxChunkLen);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetFlag@Object@OMSpWrapper@@QEAA_JI_N@Z")]
            internal static extern long SetFlag(global::System.IntPtr __instance, uint flagMask, bool value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetFlagObjectInSeparateFile@Object@OMSpWrapper@@QEAAXE_N@Z")]
            internal static extern void SetFlagObjectInSeparateFile(global::System.IntPtr __instance, byte idx, bool value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetMultiVariables@Object@OMSpWrapper@@QEAA_JIQEAIPEAPEAVValue@2@PEAVOCB@2@@Z")]
            internal static extern long SetMultiVariables(global::System.IntPtr __instance, uint count, uint[] aidList, global::System.IntPtr[] valueList, global::System.IntPtr ocb);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetName@Object@OMSpWrapper@@QEAAXQEAEI@Z")]
            internal static extern void SetName(global::System.IntPtr __instance, byte[] name, uint len);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetPassiveParent@Object@OMSpWrapper@@QEAA_JPEAV12@@Z")]
            internal static extern long SetPassiveParent(global::System.IntPtr __instance, global::System.IntPtr parent);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetRID@Object@OMSpWrapper@@QEAA_JI@Z")]
            internal static extern long SetRID(global::System.IntPtr __instance, uint rid);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetSyncVariable@Object@OMSpWrapper@@QEAA_JIPEAVValue@2@@Z")]
            internal static extern long SetSyncVariable(global::System.IntPtr __instance, uint aid, global::System.IntPtr value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetVariable@Object@OMSpWrapper@@QEAA_JIPEAVValue@2@PEAVOCB@2@@Z")]
            internal static extern long SetVariable(global::System.IntPtr __instance, uint aid, global::System.IntPtr value, global::System.IntPtr ocb);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetVariableSubrange@Object@OMSpWrapper@@QEAA_JQEAIIPEAVValue@2@PEAVOCB@2@@Z")]
            internal static extern long SetVariableSubrange(global::System.IntPtr __instance, uint[] addressList, uint count, global::System.IntPtr value, global::System.IntPtr ocb);

            /// <summary>
            /// Unregistration passes a function pointer like registration does, so it has to be
            /// made from the same delegate instance that was registered.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?UnregisterNotificationAfterAdd@Object@OMSpWrapper@@QEAA_JP6AXPEAX@Z@Z")]
            internal static extern long UnregisterNotificationAfterAdd(global::System.IntPtr __instance, global::System.IntPtr cb);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?UnregisterNotificationAfterAddChild@Object@OMSpWrapper@@QEAA_JP6AXPEAX@Z@Z")]
            internal static extern long UnregisterNotificationAfterAddChild(global::System.IntPtr __instance, global::System.IntPtr cb);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?UnregisterNotificationAfterAddLink@Object@OMSpWrapper@@QEAA_JP6AXPEAXPEAXPEAX@Z@Z")]
            internal static extern long UnregisterNotificationAfterAddLink(global::System.IntPtr __instance, global::System.IntPtr cb);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?UnregisterNotificationAfterWriteAttribute@Object@OMSpWrapper@@QEAA_JP6AXPEAXIPEAX@Z@Z")]
            internal static extern long UnregisterNotificationAfterWriteAttribute(global::System.IntPtr __instance, global::System.IntPtr cb);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?UnregisterNotificationAfterWriteAttributeSubranges@Object@OMSpWrapper@@QEAA_JP6AXPEAXIPEAIPEAX@Z@Z")]
            internal static extern long UnregisterNotificationAfterWriteAttributeSubranges(global::System.IntPtr __instance, global::System.IntPtr cb);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?UnregisterNotificationBeforeDelete@Object@OMSpWrapper@@QEAA_JP6AXPEAX@Z@Z")]
            internal static extern long UnregisterNotificationBeforeDelete(global::System.IntPtr __instance, global::System.IntPtr cb);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?UnregisterNotificationBeforeDeleteChild@Object@OMSpWrapper@@QEAA_JP6AXPEAX@Z@Z")]
            internal static extern long UnregisterNotificationBeforeDeleteChild(global::System.IntPtr __instance, global::System.IntPtr cb);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?UnregisterNotificationBeforeRemoveLink@Object@OMSpWrapper@@QEAA_JP6AXPEAXPEAXPEAX@Z@Z")]
            internal static extern long UnregisterNotificationBeforeRemoveLink(global::System.IntPtr __instance, global::System.IntPtr cb);
        }

        /// <summary>
        /// Cdecl matches the native calling convention. obj arrives as a raw native address, and
        /// NativeToManagedMap holds a wrapper for it only if an owning wrapper registered that
        /// address.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void AfterAddCBHandler(IntPtr obj);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void AfterAddChildCBHandler(IntPtr obj);

        /// <summary>
        /// Link callbacks receive three raw addresses: source object, destination object, and
        /// assoc.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void AfterAddLinkCBHandler(IntPtr sourceObject, IntPtr destinationObject, IntPtr assoc);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void AfterWriteAttributeCBHandler(IntPtr obj, uint aid, IntPtr value);

        /// <summary>
        /// The only length given with the raw aidList pointer is count.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void AfterWriteAttributeSubrangesCBHandler(IntPtr obj, uint count, uint* aidList, IntPtr value);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void BeforeDeleteCBHandler(IntPtr obj);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void BeforeDeleteChildCBHandler(IntPtr obj);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void BeforeRemoveLinkCBHandler(IntPtr sourceObject, IntPtr destinationObject, IntPtr assoc);

        /// <summary>
        /// ReadDelegate returns an int to its native caller. Both stream delegates get a raw buffer
        /// pointer with offset and count, not a managed array.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate int ReadDelegate(byte* buffer, int offset, int count);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate void WriteDelegate(byte* buffer, int offset, int count);

        /// <summary>
        /// Address of the native object: zero before a subclass fills it and after Dispose. Members
        /// use it without a zero check.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Set to 0 by the constructor. Calls add it to __Instance, so a subclass that sets it
        /// moves the this-pointer of those native calls.
        /// </summary>
        protected int __PointerAdjustment;

        /// <summary>
        /// One entry: the vtable pointer captured at construction. It stays null when the wrapper
        /// was built from a null pointer and no subclass filled it; SetObject and SetObject1 would
        /// then throw NullReferenceException when indexing it.
        /// </summary>
        protected internal void*[] __OriginalVTables;

        /// <summary>
        /// True only for the public constructor and the private copy constructor. Dispose reads it
        /// to decide whether to destroy and free.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Maps native addresses to the owning wrappers that registered them. Entries are added
        /// only by the two owning constructors and removed by Dispose.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, Object> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, Object>();

        /// <summary>
        /// Wraps an existing native object without owning or registering it. Each call yields a new
        /// wrapper, even for an address already wrapped.
        /// </summary>
        internal static Object __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new Object(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Unlike the IntPtr overload, this one copy-constructs a new native object from the given
        /// value, so the returned wrapper owns and registers it.
        /// </summary>
        internal static Object __CreateInstance(Object.__Internal native, bool skipVTables = false)
        {
            return new Object(native, skipVTables);
        }

        /// <summary>
        /// Allocates 24 bytes and copy-constructs into them from the address of the parameter,
        /// which is a by-value copy on this method's stack. The source only has to live until cctor
        /// returns, and the caller takes ownership of the returned memory.
        /// </summary>
        private static void* __CopyValue(Object.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(Object.__Internal));
            // The cctor's IntPtr result is discarded, and ret, the destination, is what the method
            // returns.
            __Internal.cctor(ret, new global::System.IntPtr(&native));
            return ret.ToPointer();
        }

        /// <summary>
        /// The protected constructor runs on the copy first, setting __Instance and capturing the
        /// vtable. Only then does this constructor mark ownership and register, so Dispose later
        /// runs the native destructor and FreeHGlobal on the copy.
        /// </summary>
        private Object(Object.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object without owning it. A null pointer leaves the wrapper
        /// empty; subclasses pass null and fill __Instance themselves.
        /// </summary>
        protected Object(void* native, bool skipVTables = false)
        {
            // Set before the null check, so it is 0 on every path, including the public
            // constructor that passes null.
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Reads the first pointer-sized word of the object, its vtable pointer. The object
            // behind native must already be constructed at this point.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public Object()
            : this((void*) null)
        {
            // Unlike the zeroed records, this memory stays uninitialised until the native ctor
            // runs.
            __Instance = Marshal.AllocHGlobal(sizeof(Object.__Internal));
            __ownsNativeInstance = true;
            // Registered before the native constructor runs, so the address already maps to this
            // wrapper during construction.
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance + __PointerAdjustment);
            // Has to follow the ctor call: before it, the vtable word holds leftover bytes from
            // AllocHGlobal.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }

        /// <summary>
        /// Runs the native destructor and frees the memory when this wrapper owns the native
        /// object; a wrapper that does not own it is only unregistered.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            // A second Dispose returns here, because the first one zeroes __Instance.
            if (__Instance == IntPtr.Zero)
                return;
            Object __dummy;
            // Runs for non-owning wrappers too, so disposing one removes any entry an owning
            // wrapper registered under the same address.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                // Receives __Instance without __PointerAdjustment, while construction used
                // __Instance + __PointerAdjustment. The two only match while the adjustment is 0.
                __Internal.dtor(__Instance, 0);
                Marshal.FreeHGlobal(__Instance);
            }
            __ownsNativeInstance = false;
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Calls the native implementation from the original vtable (slot 0), not a managed thunk.
        /// </summary>
        public virtual long SetObject(Object @object)
        {
            // A null argument becomes IntPtr.Zero, not an exception.
            var __arg0 = ReferenceEquals(@object, null) ? global::System.IntPtr.Zero : @object.__Instance;
            // __OriginalVTables[0] is the vtable address V, and slot 0 is the function pointer
            // stored at V + 0. Reading from the saved V, rather than the word currently in the
            // object, uses the table seen at construction.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 0);
            // A new delegate is created on every call. It takes two IntPtr values, the
            // this-pointer and the argument, and returns the native long.
            var __slotDelegate = Marshal.GetDelegateForFunctionPointer<global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr>(new IntPtr(__slot));
            return __slotDelegate(__Instance + __PointerAdjustment, __arg0);
        }

        /// <summary>
        /// Slot 1 of the original vtable.
        /// </summary>
        public virtual long SetObject1(global::System.IntPtr @object)
        {
            // Offset 8 selects the second slot, because entries are 8-byte pointers: for a vtable
            // at V it reads V + 8.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8);
            var __slotDelegate = Marshal.GetDelegateForFunctionPointer<global::OMSp_managed_linux.Delegates.Func_long_IntPtr_IntPtr>(new IntPtr(__slot));
            // @object goes to the native side as given, with no wrapper lookup or zero check.
            return __slotDelegate(__Instance + __PointerAdjustment, @object);
        }

        public long AddIncompleteLink(uint aidLink, uint ridCount, IntPtr rids)
        {
            // rids is passed straight through, so the caller is responsible for it pointing at
            // ridCount valid entries for the whole call.
            return __Internal.AddIncompleteLink(__Instance + __PointerAdjustment, aidLink, ridCount, rids);
        }

        public long AddLink(Object dstObject, uint aidLink, OCB ocb)
        {
            // Each wrapper argument becomes its __Instance, or IntPtr.Zero for null; the native
            // side decides what zero means.
            var __arg0 = ReferenceEquals(dstObject, null) ? global::System.IntPtr.Zero : dstObject.__Instance;
            var __arg2 = ReferenceEquals(ocb, null) ? global::System.IntPtr.Zero : ocb.__Instance;
            return __Internal.AddLink(__Instance + __PointerAdjustment, __arg0, aidLink, __arg2);
        }

        public long AddObject(Object obj, ObjectPlacement placement, Composition comp, OCB ocb)
        {
            var __arg0 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
            var __arg1 = ReferenceEquals(placement, null) ? global::System.IntPtr.Zero : placement.__Instance;
            var __arg2 = ReferenceEquals(comp, null) ? global::System.IntPtr.Zero : comp.__Instance;
            var __arg3 = ReferenceEquals(ocb, null) ? global::System.IntPtr.Zero : ocb.__Instance;
            return __Internal.AddObject(__Instance + __PointerAdjustment, __arg0, __arg1, __arg2, __arg3);
        }

        public long CalculateLoadMemorySize(ref uint size, ushort format, ushort flags)
        {
            // Pins size so the native side can write through a stable address; the value it writes
            // is visible to the caller when the method returns.
            fixed (uint* __refParamPtr0 = &size)
            {
                return __Internal.CalculateLoadMemorySize(__Instance + __PointerAdjustment, __refParamPtr0, format, flags);
            }
        }

        public long CanAddChildObject(uint classRid, Composition comp)
        {
            var __arg1 = ReferenceEquals(comp, null) ? global::System.IntPtr.Zero : comp.__Instance;
            return __Internal.CanAddChildObject(__Instance + __PointerAdjustment, classRid, __arg1);
        }

        public ulong ConfiguredState
        {
            get
            {
                // No caching: each read makes a fresh native call.
                return __Internal.GetConfiguredState(__Instance + __PointerAdjustment);
            }
        }

        public long CreateChildObject(uint ridClass, GuardedObject obj, Composition comp, ObjectPlacement placement, uint ridObject, ObjectCreationFlag creationFlag)
        {
            var __arg1 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
            var __arg2 = ReferenceEquals(comp, null) ? global::System.IntPtr.Zero : comp.__Instance;
            var __arg3 = ReferenceEquals(placement, null) ? global::System.IntPtr.Zero : placement.__Instance;
            // __value5 is a stack copy of creationFlag.__Instance, and __arg5 points at it. The
            // pointer is valid only during this call, and anything the native side writes through
            // it is dropped when the method returns.
            var __value5 = creationFlag.__Instance;
            var __arg5 = new global::System.IntPtr(&__value5);
            return __Internal.CreateChildObject(__Instance + __PointerAdjustment, ridClass, __arg1, __arg2, __arg3, ridObject, __arg5);
        }

        /// <summary>
        /// Same as the GuardedObject overload but routed to CreateChildObject1. The static type of
        /// obj at the call site chooses between the two.
        /// </summary>
        public long CreateChildObject(uint ridClass, Object obj, Composition comp, ObjectPlacement placement, uint ridObject, ObjectCreationFlag creationFlag)
        {
            var __arg1 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
            var __arg2 = ReferenceEquals(comp, null) ? global::System.IntPtr.Zero : comp.__Instance;
            var __arg3 = ReferenceEquals(placement, null) ? global::System.IntPtr.Zero : placement.__Instance;
            var __value5 = creationFlag.__Instance;
            var __arg5 = new global::System.IntPtr(&__value5);
            return __Internal.CreateChildObject1(__Instance + __PointerAdjustment, ridClass, __arg1, __arg2, __arg3, ridObject, __arg5);
        }

        public long DeleteChildObject(Object obj, Composition comp, OCB ocb)
        {
            var __arg0 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
            var __arg1 = ReferenceEquals(comp, null) ? global::System.IntPtr.Zero : comp.__Instance;
            var __arg2 = ReferenceEquals(ocb, null) ? global::System.IntPtr.Zero : ocb.__Instance;
            return __Internal.DeleteChildObject(__Instance + __PointerAdjustment, __arg0, __arg1, __arg2);
        }

        public static void DeleteUnmanagedObject(IntPtr obj)
        {
            // Neither consults nor updates NativeToManagedMap, so any wrapper around the same
            // address keeps its entry and its __Instance.
            __Internal.DeleteUnmanagedObject(obj);
        }

        public long Duplicate(Object target, bool deep, uint trimmerCount, uint[] trimmerList, bool exlTrimmerList)
        {
            var __arg0 = ReferenceEquals(target, null) ? global::System.IntPtr.Zero : target.__Instance;
            // trimmerList may be null, but trimmerCount goes over unchecked and so must not exceed
            // trimmerList.Length.
            return __Internal.Duplicate(__Instance + __PointerAdjustment, __arg0, deep, trimmerCount, trimmerList, exlTrimmerList);
        }

        public bool FlagObjectDistributed
        {
            get
            {
                // Each flag property makes one native call per get or set, with no managed state
                // in between.
                return __Internal.GetFlagObjectDistributed(__Instance + __PointerAdjustment);
            }

            set
            {
                __Internal.SetFlagObjectDistributed(__Instance + __PointerAdjustment, value);
            }
        }

        public bool FlagObjectDistributedRoot
        {
            get
            {
                return __Internal.GetFlagObjectDistributedRoot(__Instance + __PointerAdjustment);
            }

            set
            {
                __Internal.SetFlagObjectDistributedRoot(__Instance + __PointerAdjustment, value);
            }
        }

        /// <summary>
        /// Read-only: this native flag has no setter entry point bound in __Internal.
        /// </summary>
        public bool FlagObjectIsChildDeleted
        {
            get
            {
                return __Internal.GetFlagObjectIsChildDeleted(__Instance + __PointerAdjustment);
            }
        }

        public bool FlagObjectIsClientOnly
        {
            get
            {
                return __Internal.GetFlagObjectIsClientOnly(__Instance + __PointerAdjustment);
            }
        }

        public bool FlagObjectIsTryAcquireWriteLocked
        {
            get
            {
                return __Internal.GetFlagObjectIsTryAcquireWriteLocked(__Instance + __PointerAdjustment);
            }
        }

        public bool FlagObjectMarkedForDeletion
        {
            get
            {
                return __Internal.GetFlagObjectMarkedForDeletion(__Instance + __PointerAdjustment);
            }
        }

        public bool FlagObjectNativeFixed
        {
            get
            {
                return __Internal.GetFlagObjectNativeFixed(__Instance + __PointerAdjustment);
            }

            set
            {
                __Internal.SetFlagObjectNativeFixed(__Instance + __PointerAdjustment, value);
            }
        }

        public bool FlagObjectNativePlugged
        {
            get
            {
                return __Internal.GetFlagObjectNativePlugged(__Instance + __PointerAdjustment);
            }

            set
            {
                __Internal.SetFlagObjectNativePlugged(__Instance + __PointerAdjustment, value);
            }
        }

        public bool FlagObjectPersistent
        {
            get
            {
                return __Internal.GetFlagObjectPersistent(__Instance + __PointerAdjustment);
            }
        }

        public bool FlagObjectStatePassive
        {
            get
            {
                return __Internal.GetFlagObjectStatePassive(__Instance + __PointerAdjustment);
            }
        }

        public uint Flags
        {
            get
            {
                return __Internal.GetFlags(__Instance + __PointerAdjustment);
            }

            set
            {
                // Replaces the whole flag word, including bits read by the single-flag properties
                // above.
                __Internal.SetFlags(__Instance + __PointerAdjustment, value);
            }
        }

        public long GetClassFromID(uint rid, uint namespaceID, Class cls)
        {
            var __arg2 = ReferenceEquals(cls, null) ? global::System.IntPtr.Zero : cls.__Instance;
            return __Internal.GetClassFromID(__Instance + __PointerAdjustment, rid, namespaceID, __arg2);
        }

        public byte GetClassObject(Class cls)
        {
            var __arg0 = ReferenceEquals(cls, null) ? global::System.IntPtr.Zero : cls.__Instance;
            return __Internal.GetClassObject(__Instance + __PointerAdjustment, __arg0);
        }

        public long GetFlag(uint flagMask, ref bool value)
        {
            // value is pinned and written in place by the native side; the returned long comes
            // separately from the call.
            fixed (bool* __refParamPtr1 = &value)
            {
                return __Internal.GetFlag(__Instance + __PointerAdjustment, flagMask, __refParamPtr1);
            }
        }

        public bool GetFlagObjectInSeparateFile(byte idx)
        {
            return __Internal.GetFlagObjectInSeparateFile(__Instance + __PointerAdjustment, idx);
        }

        public IntPtr GetIncompleteLinks(ref uint size)
        {
            // The returned pointer and the count written into size come straight from the native
            // side; this method neither copies nor frees that memory.
            fixed (uint* __refParamPtr0 = &size)
            {
                return __Internal.GetIncompleteLinks(__Instance + __PointerAdjustment, __refParamPtr0);
            }
        }

        public long GetLink(uint aid, Value value)
        {
            var __arg1 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
            return __Internal.GetLink(__Instance + __PointerAdjustment, aid, __arg1);
        }

        public long GetMultiVariables(uint count, uint[] aidList, Value[] valueList, OCB ocb)
        {
            // A null valueList stays null and is marshalled as a null pointer.
            global::System.IntPtr[] __arg2 = null;
            if (valueList != null)
            {
                __arg2 = new global::System.IntPtr[valueList.Length];
                // Translates the wrappers one by one: {v0, null, v2} becomes {v0.__Instance,
                // IntPtr.Zero, v2.__Instance}. Results therefore land in the native Value objects
                // themselves, not in this temporary array.
                for (int i = 0; i < valueList.Length; i++)
                    __arg2[i] = ReferenceEquals(valueList[i], null) ? global::System.IntPtr.Zero : valueList[i].__Instance;
            }
            var __arg3 = ReferenceEquals(ocb, null) ? global::System.IntPtr.Zero : ocb.__Instance;
            // count must not exceed the length of aidList or valueList, because it is the only
            // length sent.
            return __Internal.GetMultiVariables(__Instance + __PointerAdjustment, count, aidList, __arg2, __arg3);
        }

        public byte GetName(byte** name, ref uint len)
        {
            fixed (uint* __refParamPtr1 = &len)
            {
                // len is pinned for the call. name is a raw pointer the caller supplies and keeps
                // valid until the call returns.
                return __Internal.GetName(__Instance + __PointerAdjustment, name, __refParamPtr1);
            }
        }

        /// <summary>
        /// Overload map: (rid, GuardedObject) → GetObjectFromID, (rid, Object) → GetObjectFromID1,
        /// (rid, namespaceID, GuardedObject) → GetObjectFromID2, (rid, namespaceID, Object) →
        /// GetObjectFromID3. The choice follows the static argument types.
        /// </summary>
        public long GetObjectFromID(uint rid, GuardedObject obj)
        {
            var __arg1 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
            return __Internal.GetObjectFromID(__Instance + __PointerAdjustment, rid, __arg1);
        }

        public long GetObjectFromID(uint rid, Object obj)
        {
            var __arg1 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
            return __Internal.GetObjectFromID1(__Instance + __PointerAdjustment, rid, __arg1);
        }

        public long GetObjectFromID(uint rid, uint namespaceID, GuardedObject obj)
        {
            var __arg2 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
            return __Internal.GetObjectFromID2(__Instance + __PointerAdjustment, rid, namespaceID, __arg2);
        }

        public long GetObjectFromID(uint rid, uint namespaceID, Object obj)
        {
            var __arg2 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
            return __Internal.GetObjectFromID3(__Instance + __PointerAdjustment, rid, namespaceID, __arg2);
        }

        public byte GetParent(Object parent)
        {
            var __arg0 = ReferenceEquals(parent, null) ? global::System.IntPtr.Zero : parent.__Instance;
            // This overload returns the native byte; the GuardedObject overload below returns a
            // long.
            return __Internal.GetParent(__Instance + __PointerAdjustment, __arg0);
        }

        public long GetParent(GuardedObject parent)
        {
            var __arg0 = ReferenceEquals(parent, null) ? global::System.IntPtr.Zero : parent.__Instance;
            return __Internal.GetParent1(__Instance + __PointerAdjustment, __arg0);
        }

        public long GetStructFromID(uint rid, Struct str)
        {
            var __arg1 = ReferenceEquals(str, null) ? global::System.IntPtr.Zero : str.__Instance;
            return __Internal.GetStructFromID(__Instance + __PointerAdjustment, rid, __arg1);
        }

        public long GetStructFromID(uint rid, uint namespaceID, Struct str)
        {
            var __arg2 = ReferenceEquals(str, null) ? global::System.IntPtr.Zero : str.__Instance;
            return __Internal.GetStructFromID1(__Instance + __PointerAdjustment, rid, namespaceID, __arg2);
        }

        public long GetSyncVariable(uint aid, Value value)
        {
            var __arg1 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
            return __Internal.GetSyncVariable(__Instance + __PointerAdjustment, aid, __arg1);
        }

        public long GetVariable(uint aid, Value value, OCB ocb)
        {
            var __arg1 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
            var __arg2 = ReferenceEquals(ocb, null) ? global::System.IntPtr.Zero : ocb.__Instance;
            return __Internal.GetVariable(__Instance + __PointerAdjustment, aid, __arg1, __arg2);
        }

        public long GetVariableSubrange(uint[] addressList, uint count, Value value, OCB ocb)
        {
            var __arg2 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
            var __arg3 = ReferenceEquals(ocb, null) ? global::System.IntPtr.Zero : ocb.__Instance;
            // addressList goes over as a pointer, so count must not exceed addressList.Length.
            return __Internal.GetVariableSubrange(__Instance + __PointerAdjustment, addressList, count, __arg2, __arg3);
        }

        public long ImportFromBlob(Blob blob, Object obj, ObjectPlacement placement, bool hasPlacement)
        {
            var __arg0 = ReferenceEquals(blob, null) ? global::System.IntPtr.Zero : blob.__Instance;
            var __arg1 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
            var __arg2 = ReferenceEquals(placement, null) ? global::System.IntPtr.Zero : placement.__Instance;
            // Blob, target and placement each become an address or zero, and hasPlacement is
            // passed alongside.
            return __Internal.ImportFromBlob(__Instance + __PointerAdjustment, __arg0, __arg1, __arg2, hasPlacement);
        }

        public long ImportFromFile(byte[] fileName, uint fileLen, Object obj, ObjectPlacement placement, ushort flags)
        {
            var __arg2 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
            var __arg3 = ReferenceEquals(placement, null) ? global::System.IntPtr.Zero : placement.__Instance;
            // fileLen must not exceed fileName.Length, because the array goes over as a pointer to
            // its first byte with no length of its own.
            return __Internal.ImportFromFile(__Instance + __PointerAdjustment, fileName, fileLen, __arg2, __arg3, flags);
        }

        public bool IsConfiguredComplete
        {
            get
            {
                return __Internal.IsConfiguredComplete(__Instance + __PointerAdjustment);
            }
        }

        public bool IsConfiguredLocal
        {
            get
            {
                return __Internal.IsConfiguredLocal(__Instance + __PointerAdjustment);
            }
        }

        public bool IsProxyObject
        {
            get
            {
                return __Internal.IsProxyObject(__Instance + __PointerAdjustment);
            }
        }

        public long LoadFromBlob(Blob blob, Object obj, ObjectPlacement placement)
        {
            var __arg0 = ReferenceEquals(blob, null) ? global::System.IntPtr.Zero : blob.__Instance;
            var __arg1 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
            var __arg2 = ReferenceEquals(placement, null) ? global::System.IntPtr.Zero : placement.__Instance;
            return __Internal.LoadFromBlob(__Instance + __PointerAdjustment, __arg0, __arg1, __arg2);
        }

        public long LoadFromFile(byte[] fileName, uint fileLen, Object obj, ushort flags)
        {
            var __arg2 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
            // Like ImportFromFile, but with no placement argument; flags is passed through
            // unchanged.
            return __Internal.LoadFromFile(__Instance + __PointerAdjustment, fileName, fileLen, __arg2, flags);
        }

        public long LoadFromStream(ReadDelegate read, Object obj, ushort flags, uint maxChunkLen)
        {
            // The function pointer stays valid only while read is reachable, so the caller has to
            // keep a reference until this method returns. A null delegate becomes a zero pointer.
            var __arg0 = read == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(read);
            var __arg1 = ReferenceEquals(obj, null) ? global::System.IntPtr.Zero : obj.__Instance;
            return __Internal.LoadFromStream(__Instance + __PointerAdjustment, __arg0, __arg1, flags, maxChunkLen);
        }

        public long LockingAcquireLockAgainstDeletion()
        {
            // Returns the native long unchanged; this wrapper keeps no count of its own
            // acquisitions.
            return __Internal.LockingAcquireLockAgainstDeletion(__Instance + __PointerAdjustment);
        }

        public long LockingAcquireLockForDeletion(LockingStrategy ls)
        {
            var __arg0 = ReferenceEquals(ls, null) ? global::System.IntPtr.Zero : ls.__Instance;
            // ls may be null and then arrives as zero.
            return __Internal.LockingAcquireLockForDeletion(__Instance + __PointerAdjustment, __arg0);
        }

        public long LockingAcquireReadLock(LockingStrategy ls)
        {
            var __arg0 = ReferenceEquals(ls, null) ? global::System.IntPtr.Zero : ls.__Instance;
            return __Internal.LockingAcquireReadLock(__Instance + __PointerAdjustment, __arg0);
        }

        public long LockingAcquireTreeLockAgainstDeletion()
        {
            return __Internal.LockingAcquireTreeLockAgainstDeletion(__Instance + __PointerAdjustment);
        }

        public long LockingAcquireWriteLock(LockingStrategy ls)
        {
            var __arg0 = ReferenceEquals(ls, null) ? global::System.IntPtr.Zero : ls.__Instance;
            return __Internal.LockingAcquireWriteLock(__Instance + __PointerAdjustment, __arg0);
        }

        public byte LockingCounterLocalLockAgainstDeletion
        {
            get
            {
                // Byte-sized counter, so it can only report values 0 to 255.
                return __Internal.GetLockingCounterLocalLockAgainstDeletion(__Instance + __PointerAdjustment);
            }
        }

        public ushort LockingCounterLockAgainstDeletion
        {
            get
            {
                // Ushort-sized counter, so it can only report values 0 to 65535.
                return __Internal.GetLockingCounterLockAgainstDeletion(__Instance + __PointerAdjustment);
            }
        }

        public ushort LockingCounterLockForDeletion
        {
            get
            {
                return __Internal.GetLockingCounterLockForDeletion(__Instance + __PointerAdjustment);
            }
        }

        public byte LockingCounterTreeLockAgainstDeletion
        {
            get
            {
                return __Internal.GetLockingCounterTreeLockAgainstDeletion(__Instance + __PointerAdjustment);
            }
        }

        public ushort LockingCounterWriteLock
        {
            get
            {
                return __Internal.GetLockingCounterWriteLock(__Instance + __PointerAdjustment);
            }
        }

        public bool LockingGetActiveLockingStrategy(LockingStrategy ls)
        {
            var __arg0 = ReferenceEquals(ls, null) ? global::System.IntPtr.Zero : ls.__Instance;
            // Returns a bool marshalled as one byte; ls is sent as an address or zero.
            return __Internal.LockingGetActiveLockingStrategy(__Instance + __PointerAdjustment, __arg0);
        }

        public bool LockingIsLockAgainstDeletion
        {
            get
            {
                return __Internal.GetLockingIsLockAgainstDeletion(__Instance + __PointerAdjustment);
            }
        }

        public bool LockingIsLockedForDeletion
        {
            get
            {
                return __Internal.GetLockingIsLockedForDeletion(__Instance + __PointerAdjustment);
            }
        }

        public bool LockingIsLockingStrategyActive(LockingStrategy ls)
        {
            var __arg0 = ReferenceEquals(ls, null) ? global::System.IntPtr.Zero : ls.__Instance;
            return __Internal.LockingIsLockingStrategyActive(__Instance + __PointerAdjustment, __arg0);
        }

        public bool LockingIsLockingStrategyInQueue(LockingStrategy ls)
        {
            var __arg0 = ReferenceEquals(ls, null) ? global::System.IntPtr.Zero : ls.__Instance;
            return __Internal.LockingIsLockingStrategyInQueue(__Instance + __PointerAdjustment, __arg0);
        }

        public bool LockingIsReadLocked
        {
            get
            {
                return __Internal.GetLockingIsReadLocked(__Instance + __PointerAdjustment);
            }
        }

        public bool LockingIsTreeLockAgainstDelete
        {
            get
            {
                return __Internal.GetLockingIsTreeLockAgainstDelete(__Instance + __PointerAdjustment);
            }
        }

        public bool LockingIsWriteLocked
        {
            get
            {
                return __Internal.GetLockingIsWriteLocked(__Instance + __PointerAdjustment);
            }
        }

        public long LockingReleaseLockAgainstDeletion()
        {
            return __Internal.LockingReleaseLockAgainstDeletion(__Instance + __PointerAdjustment);
        }

        public long LockingReleaseLockForDeletion(LockingStrategy ls)
        {
            var __arg0 = ReferenceEquals(ls, null) ? global::System.IntPtr.Zero : ls.__Instance;
            return __Internal.LockingReleaseLockForDeletion(__Instance + __PointerAdjustment, __arg0);
        }

        public long LockingReleaseLockForDeletion(uint rid)
        {
            // Selected over the LockingStrategy overload when a uint is passed, and routed to
            // LockingReleaseLockForDeletion1.
            return __Internal.LockingReleaseLockForDeletion1(__Instance + __PointerAdjustment, rid);
        }

        public long LockingReleaseReadLock()
        {
            return __Internal.LockingReleaseReadLock(__Instance + __PointerAdjustment);
        }

        public long LockingReleaseReadLock(LockingStrategy ls)
        {
            var __arg0 = ReferenceEquals(ls, null) ? global::System.IntPtr.Zero : ls.__Instance;
            return __Internal.LockingReleaseReadLock1(__Instance + __PointerAdjustment, __arg0);
        }

        public long LockingReleaseTreeLockAgainstDeletion()
        {
            return __Internal.LockingReleaseTreeLockAgainstDeletion(__Instance + __PointerAdjustment);
        }

        public long LockingReleaseWriteLock()
        {
            return __Internal.LockingReleaseWriteLock(__Instance + __PointerAdjustment);
        }

        public long LockingReleaseWriteLock(LockingStrategy ls)
        {
            var __arg0 = ReferenceEquals(ls, null) ? global::System.IntPtr.Zero : ls.__Instance;
            return __Internal.LockingReleaseWriteLock1(__Instance + __PointerAdjustment, __arg0);
        }

        public long LockingRemoveLockingStrategy(LockingStrategy ls)
        {
            var __arg0 = ReferenceEquals(ls, null) ? global::System.IntPtr.Zero : ls.__Instance;
            return __Internal.LockingRemoveLockingStrategy(__Instance + __PointerAdjustment, __arg0);
        }

        public long LockingTryAcquireLockForDeletion(uint rid)
        {
            // Takes a uint rid like the release overload above, not a LockingStrategy.
            return __Internal.LockingTryAcquireLockForDeletion(__Instance + __PointerAdjustment, rid);
        }

        public long LockingTryAcquireReadLock()
        {
            return __Internal.LockingTryAcquireReadLock(__Instance + __PointerAdjustment);
        }

        public long LockingTryAcquireWriteLock()
        {
            return __Internal.LockingTryAcquireWriteLock(__Instance + __PointerAdjustment);
        }

        public uint NamespaceID
        {
            get
            {
                return __Internal.GetNamespaceID(__Instance + __PointerAdjustment);
            }
        }

        public uint ObjectState
        {
            get
            {
                return __Internal.GetObjectState(__Instance + __PointerAdjustment);
            }
        }

        public long RegisterNotificationAfterAdd(AfterAddCBHandler cb)
        {
            // The native side keeps this pointer after the call returns, so the delegate has to
            // stay referenced until the matching Unregister call. A collected delegate leaves the
            // native side a pointer that can no longer be called.
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.RegisterNotificationAfterAdd(__Instance + __PointerAdjustment, __arg0);
        }

        public long RegisterNotificationAfterAddChild(AfterAddChildCBHandler cb)
        {
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.RegisterNotificationAfterAddChild(__Instance + __PointerAdjustment, __arg0);
        }

        public long RegisterNotificationAfterAddLink(AfterAddLinkCBHandler cb)
        {
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.RegisterNotificationAfterAddLink(__Instance + __PointerAdjustment, __arg0);
        }

        public long RegisterNotificationAfterWriteAttribute(AfterWriteAttributeCBHandler cb)
        {
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.RegisterNotificationAfterWriteAttribute(__Instance + __PointerAdjustment, __arg0);
        }

        public long RegisterNotificationAfterWriteAttributeSubranges(AfterWriteAttributeSubrangesCBHandler cb)
        {
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.RegisterNotificationAfterWriteAttributeSubranges(__Instance + __PointerAdjustment, __arg0);
        }

        public long RegisterNotificationBeforeDelete(BeforeDeleteCBHandler cb)
        {
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.RegisterNotificationBeforeDelete(__Instance + __PointerAdjustment, __arg0);
        }

        public long RegisterNotificationBeforeDeleteChild(BeforeDeleteChildCBHandler cb)
        {
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.RegisterNotificationBeforeDeleteChild(__Instance + __PointerAdjustment, __arg0);
        }

        public long RegisterNotificationBeforeRemoveLink(BeforeRemoveLinkCBHandler cb)
        {
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.RegisterNotificationBeforeRemoveLink(__Instance + __PointerAdjustment, __arg0);
        }

        public static void ReleaseString(byte* str)
        {
            // Passes the pointer straight through without touching any wrapper.
            __Internal.ReleaseString(str);
        }

        public long RemoveLink(Object dstObject, uint aidLink, OCB ocb)
        {
            var __arg0 = ReferenceEquals(dstObject, null) ? global::System.IntPtr.Zero : dstObject.__Instance;
            var __arg2 = ReferenceEquals(ocb, null) ? global::System.IntPtr.Zero : ocb.__Instance;
            return __Internal.RemoveLink(__Instance + __PointerAdjustment, __arg0, aidLink, __arg2);
        }

        public uint RID
        {
            get
            {
                // Each read makes a native call; SetRID below changes it through a separate entry
                // point.
                return __Internal.GetRID(__Instance + __PointerAdjustment);
            }
        }

        public long SaveToBlob(Blob blob, OMSVersion version)
        {
            var __arg0 = ReferenceEquals(blob, null) ? global::System.IntPtr.Zero : blob.__Instance;
            // Passing a null version sends zero in place of an OMSVersion record address.
            var __arg1 = ReferenceEquals(version, null) ? global::System.IntPtr.Zero : version.__Instance;
            return __Internal.SaveToBlob(__Instance + __PointerAdjustment, __arg0, __arg1);
        }

        public long SaveToFile(byte[] fileName, uint fileLen, OMSVersion version, ushort format)
        {
            var __arg2 = ReferenceEquals(version, null) ? global::System.IntPtr.Zero : version.__Instance;
            return __Internal.SaveToFile(__Instance + __PointerAdjustment, fileName, fileLen, __arg2, format);
        }

        public long SaveToStream(WriteDelegate write, ushort format, ushort flags, OMSVersion version, uint maxChunkLen)
        {
            // Same lifetime rule as LoadFromStream: write must stay reachable until this method
            // returns.
            var __arg0 = write == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(write);
            var __arg3 = ReferenceEquals(version, null) ? global::System.IntPtr.Zero : version.__Instance;
            return __Internal.SaveToStream(__Instance + __PointerAdjustment, __arg0, format, flags, __arg3, maxChunkLen);
        }

        public long SetFlag(uint flagMask, bool value)
        {
            // Returns the native long; use GetFlag to read the bit back.
            return __Internal.SetFlag(__Instance + __PointerAdjustment, flagMask, value);
        }

        public void SetFlagObjectInSeparateFile(byte idx, bool value)
        {
            __Internal.SetFlagObjectInSeparateFile(__Instance + __PointerAdjustment, idx, value);
        }

        public long SetMultiVariables(uint count, uint[] aidList, Value[] valueList, OCB ocb)
        {
            global::System.IntPtr[] __arg2 = null;
            if (valueList != null)
            {
                __arg2 = new global::System.IntPtr[valueList.Length];
                for (int i = 0; i < valueList.Length; i++)
                    __arg2[i] = ReferenceEquals(valueList[i], null) ? global::System.IntPtr.Zero : valueList[i].__Instance;
            }
            var __arg3 = ReferenceEquals(ocb, null) ? global::System.IntPtr.Zero : ocb.__Instance;
            return __Internal.SetMultiVariables(__Instance + __PointerAdjustment, count, aidList, __arg2, __arg3);
        }

        public void SetName(byte[] name, uint len)
        {
            // name is sent as a pointer to its first byte, so len must not exceed name.Length.
            __Internal.SetName(__Instance + __PointerAdjustment, name, len);
        }

        public long SetPassiveParent(Object parent)
        {
            // A null parent becomes IntPtr.Zero.
            var __arg0 = ReferenceEquals(parent, null) ? global::System.IntPtr.Zero : parent.__Instance;
            return __Internal.SetPassiveParent(__Instance + __PointerAdjustment, __arg0);
        }

        public long SetRID(uint rid)
        {
            return __Internal.SetRID(__Instance + __PointerAdjustment, rid);
        }

        public long SetSyncVariable(uint aid, Value value)
        {
            var __arg1 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
            return __Internal.SetSyncVariable(__Instance + __PointerAdjustment, aid, __arg1);
        }

        public long SetVariable(uint aid, Value value, OCB ocb)
        {
            var __arg1 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
            var __arg2 = ReferenceEquals(ocb, null) ? global::System.IntPtr.Zero : ocb.__Instance;
            return __Internal.SetVariable(__Instance + __PointerAdjustment, aid, __arg1, __arg2);
        }

        public long SetVariableSubrange(uint[] addressList, uint count, Value value, OCB ocb)
        {
            var __arg2 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
            var __arg3 = ReferenceEquals(ocb, null) ? global::System.IntPtr.Zero : ocb.__Instance;
            return __Internal.SetVariableSubrange(__Instance + __PointerAdjustment, addressList, count, __arg2, __arg3);
        }

        public long UnregisterNotificationAfterAdd(AfterAddCBHandler cb)
        {
            // Must be given the same delegate instance that was registered: a new delegate for the
            // same method produces its own function pointer, which the native side would not
            // match.
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.UnregisterNotificationAfterAdd(__Instance + __PointerAdjustment, __arg0);
        }

        public long UnregisterNotificationAfterAddChild(AfterAddChildCBHandler cb)
        {
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.UnregisterNotificationAfterAddChild(__Instance + __PointerAdjustment, __arg0);
        }

        public long UnregisterNotificationAfterAddLink(AfterAddLinkCBHandler cb)
        {
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.UnregisterNotificationAfterAddLink(__Instance + __PointerAdjustment, __arg0);
        }

        public long UnregisterNotificationAfterWriteAttribute(AfterWriteAttributeCBHandler cb)
        {
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.UnregisterNotificationAfterWriteAttribute(__Instance + __PointerAdjustment, __arg0);
        }

        public long UnregisterNotificationAfterWriteAttributeSubranges(AfterWriteAttributeSubrangesCBHandler cb)
        {
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.UnregisterNotificationAfterWriteAttributeSubranges(__Instance + __PointerAdjustment, __arg0);
        }

        public long UnregisterNotificationBeforeDelete(BeforeDeleteCBHandler cb)
        {
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.UnregisterNotificationBeforeDelete(__Instance + __PointerAdjustment, __arg0);
        }

        public long UnregisterNotificationBeforeDeleteChild(BeforeDeleteChildCBHandler cb)
        {
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.UnregisterNotificationBeforeDeleteChild(__Instance + __PointerAdjustment, __arg0);
        }

        public long UnregisterNotificationBeforeRemoveLink(BeforeRemoveLinkCBHandler cb)
        {
            var __arg0 = cb == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cb);
            return __Internal.UnregisterNotificationBeforeRemoveLink(__Instance + __PointerAdjustment, __arg0);
        }
    }
}
