using System;
using System.Runtime.InteropServices;
using System.Security;
using __CallingConvention = System.Runtime.InteropServices.CallingConvention;

namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        // <summary>
        // <para>Class class is a container for all informations about a class</para>
        // <para>defined in the profil file. The LID of the class and of all the</para>
        // <para>attributes of the class, but also association or composition</para>
        // <para>are store in here.</para>
        // <para>Although it is a one instance object, not every model element</para>
        // <para>do have a class since it can be only one amongst several element,</para>
        // <para>so, only the models, the attribute, the association, the stereotype</para>
        // <para>for example do have a class.</para>
        // </summary>
        //
        // <remarks>
        // <para>The initialization of this class should not be done by the User.</para>
        // <para>The class are initialized by reading the profil file and are</para>
        // <para>stored in the parser.</para>
        // <para>To avoid the creation of a class by the User, it is possible to</para>
        // <para>make their constructor public for internal use only (FriendApi).</para>
        // </remarks>
        //
        // <example>
        // <code>
        // &lt;OMSp-object XML version of model&gt;
        // &lt;attribute aid="0" value="Simple Doors Model" /&gt;
        // &lt;/OMSp-object&gt;
        // </code>
        //
        // <para>The result in the profil file would be like:</para>
        //
        // <code>
        // &lt;SimpleDoors_Model aid="7" rid="677651" value="Simple Doors Model" /&gt;
        // &lt;attribute aid="0" value="Simple Doors Model" /&gt;
        // &lt;/SimpleDoors_Model&gt;
        // </code>
        //
        // <para>-&gt; here the class of the Model has the keyword SimpleDoors_model.</para>
        // <para>This keyword is use to define the class of the model and all other</para>
        // <para>model elements associated throw association and composition defined</para>
        // <para>for this class. Information like rid of the class or the aid of the</para>
        // <para>attribute are stored. This allow in case of problem to identify the</para>
        // <para>appropriate class in the meta-model definition file. (OMSp.xml)</para>
        // </example>
        internal unsafe class Class : Object, IDisposable
        {
            /// <summary>
            /// The size of 24 is three 8-byte pointer fields at offsets 0, 8 and 16. It must match
            /// the native object layout, so adding, removing or reordering a field breaks every
            /// native call that receives this memory.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 24)]
            public struct __Internal
            {
                [FieldOffset(0)]
                internal global::System.IntPtr vfptr_Object;

                // <summary>
                // <para>The Object that is instantiate with its parameters according to the class</para>
                // </summary>
                //
                // <remarks>
                // <para>protection: private</para>
                // <para>This member is internal and should not be manipulated as it's used by the</para>
                // <para>encapsulation internally.</para>
                // </remarks>
                [FieldOffset(8)]
                internal global::System.IntPtr m_obj_ptr;

                // <summary>
                // <para>store the list of liid of the association notification</para>
                // </summary>
                //
                // <remarks>
                // <para>protection: protected</para>
                // </remarks>
                [FieldOffset(16)]
                internal global::System.IntPtr m_notification_list_ptr;

                /// <summary>
                /// The entry points are mangled native names. Renaming or changing the native
                /// signature breaks the lookup at the first call.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = __CallingConvention.Cdecl, EntryPoint="??0Class@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = __CallingConvention.Cdecl, EntryPoint="??0Class@OMSpWrapper@@QEAA@AEBV01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

                /// <summary>
                /// The destructor takes the native instance pointer and a delete flag. It is
                /// declared here but not called in this file.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = __CallingConvention.Cdecl, EntryPoint="??1Class@OMSpWrapper@@QEAA@XZ")]
                internal static extern void dtor(global::System.IntPtr __instance, int delete);

                // <summary>
                // <para>This is the modifier of the base class. It allows to change the</para>
                // <para>mother class of the class. This can be done for any cases.</para>
                // </summary>
                //
                // <remarks>
                // <para>The parameters are not check during the assignation to prevent</para>
                // <para>case type conversion, because there could be case where</para>
                // <para>the user may not know information about the class and want</para>
                // <para>to attribute it any random class.</para>
                // <para>- if no parameter is given, it will return an empty class</para>
                // </remarks>
                //
                // <param name="managed_base_class">New class which will be mother class of the class</param>
                //
                // <returns>
                // <para>Return the base class if success. Otherwise return NULL.</para>
                // </returns>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = __CallingConvention.Cdecl, EntryPoint="?GetBaseClass@Class@OMSpWrapper@@QEAAEPEAV12@@Z")]
                internal static extern byte GetBaseClass(global::System.IntPtr __instance, global::System.IntPtr managed_base_class);

                // <summary>
                // <para>Check one of the class from the hierarchy of this class</para>
                // </summary>
                //
                // <remarks>
                // <para>OMSp support inheritance and composition feature which allow to</para>
                // <para>creates classes from others. The user may want sometimes to check</para>
                // <para>if a class from that hierarchy exist in this class. This method is</para>
                // <para>for that. It will verify if the compare class exist and return it if</para>
                // <para>that is the case or return NULL.</para>
                // </remarks>
                //
                // <param name="classRID">External class which have to be compare</param>
                //
                // <returns>
                // <para>Return true if the class is in the hierarchy. Otherwise</para>
                // <para>return false.</para>
                // </returns>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = __CallingConvention.Cdecl, EntryPoint="?IsClass@Class@OMSpWrapper@@QEAA_NI@Z")]
                [return: MarshalAsAttribute(UnmanagedType.I1)]
                internal static extern bool IsClass(global::System.IntPtr __instance, uint classRID);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = __CallingConvention.Cdecl, EntryPoint="?GetVariableTypeFromAid@Class@OMSpWrapper@@QEAAEIPEAVVariableType@2@@Z")]
                internal static extern byte GetVariableTypeFromAid(global::System.IntPtr __instance, uint aid, global::System.IntPtr managedVariableType);

                // <summary>
                // <para>Search the mother classes of the class to know if a specific flag</para>
                // <para>is in one of them</para>
                // </summary>
                //
                // <remarks>
                // <para>Most of the functions will check the complete inheritance</para>
                // <para>relationships (or mother classes). This method allow to</para>
                // <para>check if a specific bit of the flag is true in one of them.</para>
                // </remarks>
                //
                // <param name="flag">Bit flag to check in the mothers classes</param>
                //
                // <returns>
                // <para>Return true if the flag is found in one of the class.</para>
                // <para>Otherwise return false.</para>
                // </returns>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = __CallingConvention.Cdecl, EntryPoint="?GetFlag@Class@OMSpWrapper@@QEAA_NI@Z")]
                [return: MarshalAsAttribute(UnmanagedType.I1)]
                internal static extern bool GetFlag(global::System.IntPtr __instance, uint flag);

                // <summary>
                // <para>Check if a child class have a composition to this class</para>
                // </summary>
                //
                // <remarks>
                // <para>First check if the child class exist and check if it's really a</para>
                // <para>child class. This method will go through all the class in the</para>
                // <para>hierarchy of the child class to find one of the aggregate class</para>
                // <para>who's manage by the main class.</para>
                // </remarks>
                //
                // <param name="classChild">Class to verify if it's part of the hierarchy</param>
                // <param name="managedComposition">Store the composition found if the method succeeds</param>
                //
                // <returns>
                // <para>Return true and store the composition found if there is</para>
                // <para>one. Otherwise return false</para>
                // </returns>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = __CallingConvention.Cdecl, EntryPoint="?GetCompositionTo@Class@OMSpWrapper@@QEAAEPEAV12@PEAVComposition@2@@Z")]
                internal static extern byte GetCompositionTo(global::System.IntPtr __instance, global::System.IntPtr classChild, global::System.IntPtr managedComposition);

                // <summary>
                // <para>Destroy an instance of the class based on liid and put the flags</para>
                // </summary>
                //
                // <remarks>
                // <para>This is used by the DestroyObject of Session and should not be</para>
                // <para>used by the other.</para>
                // </remarks>
                //
                // <param name="object">Object instance to destroy</param>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = __CallingConvention.Cdecl, EntryPoint="?DeleteObject@Class@OMSpWrapper@@QEAA_JPEAVObject@2@@Z")]
                internal static extern long DeleteObject(global::System.IntPtr __instance, global::System.IntPtr @object);

                // <summary>
                // <para>Search the mother classes of the class to know if a specific flag</para>
                // <para>is in one of them</para>
                // </summary>
                //
                // <remarks>
                // <para>Most of the functions will check the complete inheritance</para>
                // <para>relationships (or mother classes). This method allow to</para>
                // <para>check if a specific bit of the flag is true in one of them.</para>
                // </remarks>
                //
                // <param name="flagMask">Bit flag to check in the mothers classes</param>
                //
                // <returns>
                // <para>Return true if the flag is found in one of the class.</para>
                // <para>Otherwise return false.</para>
                // </returns>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = __CallingConvention.Cdecl, EntryPoint="?GetInstanceFlag@Class@OMSpWrapper@@QEAA_NI@Z")]
                [return: MarshalAsAttribute(UnmanagedType.I1)]
                internal static extern bool GetInstanceFlag(global::System.IntPtr __instance, uint flagMask);

                // <summary>
                // <para>Search for association which point into classes from</para>
                // <para>the hierarchy of this class</para>
                // </summary>
                //
                // <remarks>
                // <para>OMSp manage association and composition very specifically and</para>
                // <para>preferred to have a link between the class and the beginning</para>
                // <para>element of the association rather than keep it into each child</para>
                // <para>instance. It save lot of connection this way. The method will</para>
                // <para>check if the aid given correspond to an composition from this</para>
                // <para>class or one of its parent.</para>
                // </remarks>
                //
                // <param name="aid">Aid of the VariableType required</param>
                // <param name="managed_associationend">AssociationEnd found with the aid given</param>
                //
                // <returns>
                // <para>Return true if the aid correspond to an association from the</para>
                // <para>hierarchy and return it. Otherwise return false</para>
                // </returns>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = __CallingConvention.Cdecl, EntryPoint="?GetAssociationFromAid@Class@OMSpWrapper@@QEAAEIPEAVAssociationEnd@2@@Z")]
                internal static extern byte GetAssociationFromAid(global::System.IntPtr __instance, uint aid, global::System.IntPtr managed_associationend);

                // <summary>
                // <para>Search for composition which point into classes from</para>
                // <para>the hierarchy of this class</para>
                // </summary>
                //
                // <remarks>
                // <para>OMSp manage association and composition very specifically and</para>
                // <para>preferred to have a link between the class and the beginning</para>
                // <para>element of the association rather than keep it into each child</para>
                // <para>instance. It save lot of connection this way. The method will</para>
                // <para>check if the aid given correspond to an composition from this</para>
                // <para>class or one of its parent.</para>
                // </remarks>
                //
                // <param name="aid">Aid of the composition required</param>
                // <param name="managedComposition">Composition found with the aid given</param>
                //
                // <returns>
                // <para>Return true if the aid correspond to a composition from the</para>
                // <para>hierarchy and return it. Otherwise return false</para>
                // </returns>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = __CallingConvention.Cdecl, EntryPoint="?GetCompositionFromAid@Class@OMSpWrapper@@QEAAEIPEAVComposition@2@@Z")]
                internal static extern byte GetCompositionFromAid(global::System.IntPtr __instance, uint aid, global::System.IntPtr managedComposition);

                // <summary>
                // <para>Create an instance of an object managing a profil dialog</para>
                // </summary>
                //
                // <remarks>
                // <para>If no parent is specified, the object will not be added in the model,</para>
                // <para>but he is store in the session as a RootOfComposition. This mean that</para>
                // <para>this object is the root of another model.</para>
                // <para>It returns NULL if the liid or the rid do not correspond to a class.</para>
                // </remarks>
                //
                // <param name="object">Liid of the object to create</param>
                // <param name="parent">Parent liid give as reference to the object, could be null</param>
                // <param name="creationFlag">Flag read from the profil file to locate the class</param>
                //
                // <returns>
                // <para>Return the object in case of success. Otherwise return 0.</para>
                // </returns>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = __CallingConvention.Cdecl, EntryPoint="?CreateObject@Class@OMSpWrapper@@QEAA_JPEAVObject@2@0PEAUObjectCreationFlag@2@@Z")]
                internal static extern long CreateObject(global::System.IntPtr __instance, global::System.IntPtr @object, global::System.IntPtr parent, global::System.IntPtr creationFlag);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = __CallingConvention.Cdecl, EntryPoint="?SetInstanceFlag@Class@OMSpWrapper@@QEAA_JI_N@Z")]
                internal static extern long SetInstanceFlag(global::System.IntPtr __instance, uint flagMask, bool value);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = __CallingConvention.Cdecl, EntryPoint="?GetVariableTypeFromLIDPath@Class@OMSpWrapper@@QEAAEQEAIIPEAVObject@2@PEAVVariableType@2@@Z")]
                internal static extern byte GetVariableTypeFromLIDPath(global::System.IntPtr __instance, uint[] addressArray, uint length, global::System.IntPtr objectPtr, global::System.IntPtr value);

                // <summary>
                // <para>Check if a link component of an association have a link to this class</para>
                // </summary>
                //
                // <remarks>
                // <para>First check if the class linking component exist and check if it's really a</para>
                // <para>linking class. This method will go through all the class in the</para>
                // <para>hierarchy of the linking class to find one who's manage by the main class.</para>
                // </remarks>
                //
                // <param name="classLink">Class to verify if it's link to the assocition</param>
                // <param name="managed_associationend">Store the association found if the method succeeds</param>
                //
                // <returns>
                // <para>Return true and store the association found if there is</para>
                // <para>one. Otherwise return false</para>
                // </returns>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = __CallingConvention.Cdecl, EntryPoint="?GetAssociationTo@Class@OMSpWrapper@@QEAAEPEAV12@PEAVAssociationEnd@2@@Z")]
                internal static extern byte GetAssociationTo(global::System.IntPtr __instance, global::System.IntPtr classLink, global::System.IntPtr managed_associationend);
            }

            private static Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;
            private static Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;
            /// <summary>
            /// Both static arrays stay null until the first instance that needs managed virtual
            /// tables is built.
            /// </summary>
            private static void*[] __ManagedVTables;
            private static void*[] _Thunks;

            /// <summary>
            /// This wraps an existing native pointer without taking ownership and without adding it
            /// to the map.
            /// </summary>
            internal static new Class __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new Class(native.ToPointer(), skipVTables);
            }

            internal static Class __CreateInstance(Class.__Internal native, bool skipVTables = false)
            {
                return new Class(native, skipVTables);
            }

            private static void* __CopyValue(Class.__Internal native)
            {
                // The native copy constructor fills newly allocated unmanaged memory from the
                // by-value struct. The address of the parameter is only valid during this call, so
                // the copy must finish before the method returns.
                var ret = Marshal.AllocHGlobal(sizeof(Class.__Internal));
                Class.__Internal.cctor(ret, new global::System.IntPtr(&native));
                return ret.ToPointer();
            }

            private Class(Class.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                // The copy lives in memory allocated here, so this wrapper owns it. Registration
                // in the map lets the virtual-call hooks find this wrapper from the native
                // pointer.
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            protected Class(void* native, bool skipVTables = false)
                : base((void*) null, false)
            {
                // The adjustment is added to the instance pointer on every native call. Zero means
                // the native object starts at the start of the allocation.
                __PointerAdjustment = 0;
                if (native == null)
                    return;
                __Instance = new global::System.IntPtr(native);
                // The first pointer-sized field of the native object is its virtual table pointer.
                // It is saved here before anything can replace it.
                __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            }

            public Class()
                : this((void*) null, false)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(Class.__Internal));
                __ownsNativeInstance = true;
                // The wrapper is registered before the native constructor runs, so a lookup by
                // this pointer already finds it while construction is in progress.
                NativeToManagedMap[__Instance] = this;
                Class.__Internal.ctor(__Instance + __PointerAdjustment);
                // The flag is true only when the runtime type is exactly this class. In that case
                // the original table is saved but left in place, and native calls stay native.
                // Only subclasses get the managed thunks, so their overrides can be reached from
                // native code.
                SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.Class");
            }

            public Class(Class _0)
                : this((void*) null, false)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(Class.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                // Null is rejected because the native copy constructor takes a reference. The
                // exception is thrown after the memory has been allocated and registered in the
                // map.
                if (ReferenceEquals(_0, null))
                    throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
                var __arg0 = _0.__Instance;
                Class.__Internal.cctor(__Instance + __PointerAdjustment, __arg0);
                SetupVTables(GetType().FullName == "OMSp_managed_linux.OMSpWrapper.Class");
            }

            public byte GetBaseClass(Class managed_base_class)
            {
                // A null managed argument is passed on as a null native pointer. Results from the
                // lookup methods come back through the given wrapper's native memory, so a null
                // wrapper gives them nowhere to go.
                var __arg0 = ReferenceEquals(managed_base_class, null) ? global::System.IntPtr.Zero : managed_base_class.__Instance;
                return Class.__Internal.GetBaseClass(__Instance + __PointerAdjustment, __arg0);
            }

            public bool IsClass(uint classRID)
            {
                return Class.__Internal.IsClass(__Instance + __PointerAdjustment, classRID);
            }

            public byte GetVariableTypeFromAid(uint aid, VariableType managedVariableType)
            {
                var __arg1 = ReferenceEquals(managedVariableType, null) ? global::System.IntPtr.Zero : managedVariableType.__Instance;
                return Class.__Internal.GetVariableTypeFromAid(__Instance + __PointerAdjustment, aid, __arg1);
            }

            public bool GetFlag(uint flag)
            {
                return Class.__Internal.GetFlag(__Instance + __PointerAdjustment, flag);
            }

            public byte GetCompositionTo(Class classChild, Composition managedComposition)
            {
                var __arg0 = ReferenceEquals(classChild, null) ? global::System.IntPtr.Zero : classChild.__Instance;
                var __arg1 = ReferenceEquals(managedComposition, null) ? global::System.IntPtr.Zero : managedComposition.__Instance;
                return Class.__Internal.GetCompositionTo(__Instance + __PointerAdjustment, __arg0, __arg1);
            }

            public long DeleteObject(Object @object)
            {
                // A null object is passed as a null pointer. What the native call returns in that
                // case is decided by the native side.
                var __arg0 = ReferenceEquals(@object, null) ? global::System.IntPtr.Zero : @object.__Instance;
                return Class.__Internal.DeleteObject(__Instance + __PointerAdjustment, __arg0);
            }

            public bool GetInstanceFlag(uint flagMask)
            {
                return Class.__Internal.GetInstanceFlag(__Instance + __PointerAdjustment, flagMask);
            }

            public byte GetAssociationFromAid(uint aid, AssociationEnd managed_associationend)
            {
                var __arg1 = ReferenceEquals(managed_associationend, null) ? global::System.IntPtr.Zero : managed_associationend.__Instance;
                return Class.__Internal.GetAssociationFromAid(__Instance + __PointerAdjustment, aid, __arg1);
            }

            public byte GetCompositionFromAid(uint aid, Composition managedComposition)
            {
                var __arg1 = ReferenceEquals(managedComposition, null) ? global::System.IntPtr.Zero : managedComposition.__Instance;
                return Class.__Internal.GetCompositionFromAid(__Instance + __PointerAdjustment, aid, __arg1);
            }

            public long CreateObject(Object @object, Object parent, ObjectCreationFlag creationFlag)
            {
                var __arg0 = ReferenceEquals(@object, null) ? global::System.IntPtr.Zero : @object.__Instance;
                var __arg1 = ReferenceEquals(parent, null) ? global::System.IntPtr.Zero : parent.__Instance;
                var __flagValue = creationFlag.__Instance;
                // The native side receives the address of a local copy of the flag's instance
                // value. That address is only valid during this call, and any change the native
                // side makes lands in the local copy, not in creationFlag.
                var __arg2 = new global::System.IntPtr(&__flagValue);
                return Class.__Internal.CreateObject(__Instance + __PointerAdjustment, __arg0, __arg1, __arg2);
            }

            /// <summary>
            /// This override only forwards to the base implementation. It exists so that a native
            /// call through slot 8 of the managed table reaches a managed override.
            /// </summary>
            public override long SetObject1(global::System.IntPtr @object)
            {
                return base.SetObject1(@object);
            }

            public long SetInstanceFlag(uint flagMask, bool value)
            {
                return Class.__Internal.SetInstanceFlag(__Instance + __PointerAdjustment, flagMask, value);
            }

            public byte GetVariableTypeFromLIDPath(uint[] addressArray, uint length, Object objectPtr, VariableType value)
            {
                var __arg2 = ReferenceEquals(objectPtr, null) ? global::System.IntPtr.Zero : objectPtr.__Instance;
                var __arg3 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
                // The length is passed separately from the array, so it should not exceed
                // addressArray.Length. The array itself is marshalled as a pointer to its first
                // element.
                return Class.__Internal.GetVariableTypeFromLIDPath(__Instance + __PointerAdjustment, addressArray, length, __arg2, __arg3);
            }

            public byte GetAssociationTo(Class classLink, AssociationEnd managed_associationend)
            {
                var __arg0 = ReferenceEquals(classLink, null) ? global::System.IntPtr.Zero : classLink.__Instance;
                var __arg1 = ReferenceEquals(managed_associationend, null) ? global::System.IntPtr.Zero : managed_associationend.__Instance;
                return Class.__Internal.GetAssociationTo(__Instance + __PointerAdjustment, __arg0, __arg1);
            }

            private static long _SetObjectDelegateHook(global::System.IntPtr __instance, global::System.IntPtr obj_ptr)
            {
                // A native call for a pointer with no registered wrapper throws. This happens, for
                // example, after the entry has been removed from the map or for an object that was
                // never registered here.
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (Class)(object) NativeToManagedMap[__instance];
                // For an owned instance, SetupVTables returns at once whenever the original table
                // was already saved. This is always the case after a public constructor has run.
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables(false);
                Object __obj;
                // A null native pointer becomes a null managed argument. A known pointer reuses
                // its registered wrapper, so identity is kept. An unknown pointer gets a fresh
                // wrapper that does not own the native memory.
                if (obj_ptr == global::System.IntPtr.Zero)
                    __obj = null;
                else if (NativeToManagedMap.ContainsKey(obj_ptr))
                    __obj = NativeToManagedMap[obj_ptr];
                else
                    __obj = Object.__CreateInstance(obj_ptr, false);
                return __target.SetObject(__obj);
            }

            private static long _SetObject1DelegateHook(global::System.IntPtr __instance, global::System.IntPtr @object)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                // The cast assumes that the registered wrapper for this pointer is a Class or a
                // subclass. A different wrapper type throws InvalidCastException.
                var __target = (Class)(object) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables(false);
                return __target.SetObject1(@object);
            }

            private void SetupVTables(bool destructorOnly = false)
            {
                // Once the original table is saved, nothing more is done. The protected
                // constructor already saves it when it is given a non-null native pointer, so
                // wrappers around existing native objects never get the managed table. Only
                // instances built by the public constructors reach the replacement below.
                if (__OriginalVTables != null)
                    return;
                __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };

                if (destructorOnly)
                    return;

                // The thunks are built once per process and reused by all instances. Both hooks
                // find their managed target through NativeToManagedMap, so one pointer per slot is
                // enough.
                if (_Thunks == null)
                {
                    _Thunks = new void*[2];
                    // The delegates are kept in static fields so the garbage collector cannot
                    // collect them while native code still holds the function pointers made from
                    // them. Without these fields, a later native virtual call could jump into
                    // freed code.
                    _SetObjectDelegateInstance += _SetObjectDelegateHook;
                    _Thunks[0] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_long_IntPtr_IntPtr>(_SetObjectDelegateInstance).ToPointer();
                    _SetObject1DelegateInstance += _SetObject1DelegateHook;
                    _Thunks[1] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_long_IntPtr_IntPtr>(_SetObject1DelegateInstance).ToPointer();
                }

                // After this block, the first pointer-sized field of the native object points at
                // the managed table. From then on, native calls to the two virtual slots enter the
                // hooks below.
                if (__ManagedVTables == null)
                {
                    __ManagedVTables = new void*[1];
                    // The 16 bytes hold two 8-byte slots. The SetObject thunk goes at offset 0 and
                    // the SetObject1 thunk at offset 8, so the slot order must follow the native
                    // virtual function order. This one table is shared by every instance whose
                    // table gets replaced.
                    var vfptr0 = Marshal.AllocHGlobal(16);
                    __ManagedVTables[0] = vfptr0.ToPointer();
                    *(void**) (vfptr0 + 0) = _Thunks[0];
                    *(void**) (vfptr0 + 8) = _Thunks[1];
                }

                *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }
    }
}
