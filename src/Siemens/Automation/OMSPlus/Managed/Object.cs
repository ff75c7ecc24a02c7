using System;
using System.IO;
using System.Runtime.InteropServices;
using OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// Managed facade over a wrapper Object held in m_obj_ptr. Most members forward to the wrapper
    /// and turn its long result into an Error. Native notifications are bridged to managed delegate
    /// lists, and stream I/O to managed callbacks. The instance owns m_obj_ptr and releases it in
    /// Dispose or in the finalizer.
    /// </summary>
    [Serializable]
    public class Object : IDisposable
    {
        // Delegates and Events for Notifications

        private void MyAfterAddCBHandler(IntPtr obj)
        {
            // Bridges the native after-add notification to the managed handler list. A fresh
            // wrapper instance is allocated, and the callback's object pointer is passed to
            // Shallowcopyobject together with it. The managed Object is built on that wrapper
            // instance, not on the callback argument itself.
            OMSp_managed_linux.OMSpWrapper.Object ptr = new OMSp_managed_linux.OMSpWrapper.Object();
            OMSp_managed_linux.OMSpWrapper.Object.__Internal.Shallowcopyobject(ptr.__Instance, obj);
            Object ptrNew = new Object(ptr);
            // Each notification creates a new managed Object, and all handlers in the multicast
            // list receive that same instance. Nothing here disposes it after the handlers return,
            // so its release is left to a handler or to the finalizer.
            m_after_add_handler(ptrNew);
        }

        /// <summary>
        /// Same bridging as MyAfterAddCBHandler, for the notification about the "children"
        /// composition.
        /// </summary>
        private void MyAfterAddChildCBHandler(IntPtr obj)
        {
            OMSp_managed_linux.OMSpWrapper.Object __obj = new OMSp_managed_linux.OMSpWrapper.Object();
            OMSp_managed_linux.OMSpWrapper.Object.__Internal.Shallowcopyobject(__obj.__Instance, obj);
            Object ___obj = new Object(__obj);
            m_after_add_child_handler(___obj);
        }

        /// <summary>
        /// Bridges a link notification. Both endpoint objects are rebuilt as in
        /// MyAfterAddCBHandler, while the association end is copied as raw bytes.
        /// </summary>
        unsafe private void MyAfterAddLinkCBHandler(IntPtr sourceObject, IntPtr destinationObject, IntPtr assoc)
        {
            OMSp_managed_linux.OMSpWrapper.Object __sourceObject = new OMSp_managed_linux.OMSpWrapper.Object();
            OMSp_managed_linux.OMSpWrapper.Object.__Internal.Shallowcopyobject(__sourceObject.__Instance, sourceObject);
            Object __srcObj = new Object(__sourceObject);

            OMSp_managed_linux.OMSpWrapper.Object __destinationObject = new OMSp_managed_linux.OMSpWrapper.Object();
            OMSp_managed_linux.OMSpWrapper.Object.__Internal.Shallowcopyobject(__destinationObject.__Instance, destinationObject);
            Object __dstObj = new Object(__destinationObject);

            OMSp_managed_linux.OMSpWrapper.AssociationEnd __assoc = new OMSp_managed_linux.OMSpWrapper.AssociationEnd();
            // assoc is reinterpreted as the wrapper's AssociationEnd.__Internal layout. The byte
            // copy below is only meaningful while that struct matches the record the native side
            // passes.
            OMSp_managed_linux.OMSpWrapper.AssociationEnd.__Internal* __new_ptr = (OMSp_managed_linux.OMSpWrapper.AssociationEnd.__Internal*)assoc.ToPointer();
            // Copies exactly sizeof(__Internal) bytes into the fresh wrapper's instance. Because
            // the destination size given equals the byte count, MemoryCopy cannot report an
            // overflow. It relies on __Instance providing at least that many bytes.
            Buffer.MemoryCopy(__new_ptr, (__assoc.__Instance).ToPointer(), sizeof(OMSp_managed_linux.OMSpWrapper.AssociationEnd.__Internal), sizeof(OMSp_managed_linux.OMSpWrapper.AssociationEnd.__Internal));
            AssociationEnd _assoc = new AssociationEnd(__assoc);

            // Handlers receive source, destination and association end in the same order as the
            // native arguments.
            m_after_add_link_handler(__srcObj, __dstObj, _assoc);
        }

        /// <summary>
        /// Bridges the after-write notification. The attribute id is forwarded unchanged as a uint,
        /// while object and value are rebuilt on fresh wrapper instances.
        /// </summary>
        private void MyAfterWriteAttributeCBHandler(IntPtr obj, uint aid, IntPtr value)
        {
            OMSp_managed_linux.OMSpWrapper.Object __obj = new OMSp_managed_linux.OMSpWrapper.Object();
            OMSp_managed_linux.OMSpWrapper.Object.__Internal.Shallowcopyobject(__obj.__Instance, obj);
            Object ___obj = new Object(__obj);

            OMSp_managed_linux.OMSpWrapper.Value __val = new OMSp_managed_linux.OMSpWrapper.Value();
            // As with objects, the value at the callback pointer is passed to ShallowcopyValue
            // with a fresh Value wrapper instead of being wrapped directly.
            OMSp_managed_linux.OMSpWrapper.Value.__Internal.ShallowcopyValue(__val.__Instance, value);
            Value v = new Value(__val);

            m_after_write_attribute_handler(___obj, aid, v);
        }

        /// <summary>
        /// Bridges the subrange-write notification. aidList points to count consecutive uint ids
        /// supplied by the native caller and is only read during this call.
        /// </summary>
        unsafe private void MyAfterWriteAttributeSubrangesCBHandler(IntPtr obj, uint count, uint* aidList, IntPtr value)
        {
            OMSp_managed_linux.OMSpWrapper.Object __obj = new OMSp_managed_linux.OMSpWrapper.Object();
            OMSp_managed_linux.OMSpWrapper.Object.__Internal.Shallowcopyobject(__obj.__Instance, obj);
            Object ___obj = new Object(__obj);


            OMSp_managed_linux.OMSpWrapper.Value __val = new OMSp_managed_linux.OMSpWrapper.Value();
            OMSp_managed_linux.OMSpWrapper.Value.__Internal.ShallowcopyValue(__val.__Instance, value);
            Value v = new Value(__val);

            // The ids are copied into a managed array before the handler runs, so handlers may
            // keep aidL after the callback returns. A count of 0 gives an empty array, never null.
            // Example: count 2 with ids 7 and 9 gives aidL.aidList of length 2 holding Aid(7) and
            // Aid(9).
            AIDList aidL = new AIDList();
            aidL.aidList = new Aid[count];

            for (int i = 0; i < count; i++)
            {
                aidL.aidList[i] = new Aid(aidList[i]);
            }

            m_after_write_attribute_subranges_handler(___obj, aidL, v);
        }

        /// <summary>
        /// Same bridging as MyAfterAddCBHandler, for the before-delete notification.
        /// </summary>
        private void MyBeforeDeleteCBHandler(IntPtr obj)
        {
            OMSp_managed_linux.OMSpWrapper.Object __obj = new OMSp_managed_linux.OMSpWrapper.Object();
            OMSp_managed_linux.OMSpWrapper.Object.__Internal.Shallowcopyobject(__obj.__Instance, obj);
            Object ___obj = new Object(__obj);
            m_before_delete_handler(___obj);
        }

        /// <summary>
        /// Same bridging as MyAfterAddCBHandler, for the before-delete-child notification.
        /// </summary>
        private void MyBeforeDeleteChildCBHandler(IntPtr obj)
        {
            OMSp_managed_linux.OMSpWrapper.Object __obj = new OMSp_managed_linux.OMSpWrapper.Object();
            OMSp_managed_linux.OMSpWrapper.Object.__Internal.Shallowcopyobject(__obj.__Instance, obj);
            Object ___obj = new Object(__obj);
            m_before_delete_child_handler(___obj);
        }

        /// <summary>
        /// Same rebuilding as MyAfterAddLinkCBHandler, for the before-remove-link notification.
        /// </summary>
        unsafe private void MyBeforeRemoveLinkCBHandler(IntPtr sourceObject, IntPtr destinationObject, IntPtr assoc)
        {
            OMSp_managed_linux.OMSpWrapper.Object __sourceObject = new OMSp_managed_linux.OMSpWrapper.Object();
            OMSp_managed_linux.OMSpWrapper.Object.__Internal.Shallowcopyobject(__sourceObject.__Instance, sourceObject);
            Object __srcObj = new Object(__sourceObject);

            OMSp_managed_linux.OMSpWrapper.Object __destinationObject = new OMSp_managed_linux.OMSpWrapper.Object();
            OMSp_managed_linux.OMSpWrapper.Object.__Internal.Shallowcopyobject(__destinationObject.__Instance, destinationObject);
            Object __dstObj = new Object(__destinationObject);

            OMSp_managed_linux.OMSpWrapper.AssociationEnd __assoc = new OMSp_managed_linux.OMSpWrapper.AssociationEnd();
            OMSp_managed_linux.OMSpWrapper.AssociationEnd.__Internal* __new_ptr = (OMSp_managed_linux.OMSpWrapper.AssociationEnd.__Internal*)assoc.ToPointer();
            Buffer.MemoryCopy(__new_ptr, (__assoc.__Instance).ToPointer(), sizeof(OMSp_managed_linux.OMSpWrapper.AssociationEnd.__Internal), sizeof(OMSp_managed_linux.OMSpWrapper.AssociationEnd.__Internal));
            AssociationEnd _assoc = new AssociationEnd(__assoc);

            m_before_remove_link_handler(__srcObj, __dstObj, _assoc);
        }

        /// <summary>
        /// Each notification kind has a pair of fields. One is the public multicast delegate that
        /// callers register with. The other, with suffix 2, is the wrapper-typed bridge delegate
        /// that is actually registered natively. Only one native registration exists per kind,
        /// however many managed handlers are in the list.
        /// </summary>
        private AfterAddCBHandler m_after_add_handler = null;
        /// <summary>
        /// Holds the bridge delegate for as long as the native registration lasts, so it stays
        /// referenced from this Object. Unregistration passes this same instance back to the native
        /// side.
        /// </summary>
        private OMSp_managed_linux.OMSpWrapper.Object.AfterAddCBHandler m_after_add_handler2 = null;
        private AfterAddChildCBHandler m_after_add_child_handler = null;
        private OMSp_managed_linux.OMSpWrapper.Object.AfterAddChildCBHandler m_after_add_child_handler2 = null;
        private AfterAddLinkCBHandler m_after_add_link_handler = null;
        private OMSp_managed_linux.OMSpWrapper.Object.AfterAddLinkCBHandler m_after_add_link_handler2 = null;
        private AfterWriteAttributeCBHandler m_after_write_attribute_handler = null;
        private OMSp_managed_linux.OMSpWrapper.Object.AfterWriteAttributeCBHandler m_after_write_attribute_handler2 = null;
        private AfterWriteAttributeSubrangesCBHandler m_after_write_attribute_subranges_handler = null;
        private OMSp_managed_linux.OMSpWrapper.Object.AfterWriteAttributeSubrangesCBHandler m_after_write_attribute_subranges_handler2 = null;
        private BeforeDeleteCBHandler m_before_delete_handler = null;
        private OMSp_managed_linux.OMSpWrapper.Object.BeforeDeleteCBHandler m_before_delete_handler2 = null;
        private BeforeDeleteChildCBHandler m_before_delete_child_handler = null;
        private OMSp_managed_linux.OMSpWrapper.Object.BeforeDeleteChildCBHandler m_before_delete_child_handler2 = null;
        private BeforeRemoveLinkCBHandler m_before_remove_link_handler = null;
        private OMSp_managed_linux.OMSpWrapper.Object.BeforeRemoveLinkCBHandler m_before_remove_link_handler2 = null;

        /// <summary>
        /// Receives a managed Object that MyAfterAddCBHandler creates for each notification.
        /// </summary>
        public delegate void AfterAddCBHandler(Object obj);

        public delegate void AfterAddChildCBHandler(Object obj);

        /// <summary>
        /// The argument order is source, destination, association end.
        /// </summary>
        public delegate void AfterAddLinkCBHandler(Object sourceObject, Object destinationObject, AssociationEnd assoc);

        /// <summary>
        /// aid is the raw attribute id as delivered natively, not wrapped in an Aid.
        /// </summary>
        public delegate void AfterWriteAttributeCBHandler(Object obj, uint aid, Value value);

        /// <summary>
        /// aidList is a managed copy made before the call and holds the ids in native order.
        /// </summary>
        public delegate void AfterWriteAttributeSubrangesCBHandler(Object obj, AIDList aidList, Value value);

        public delegate void BeforeDeleteCBHandler(Object obj);

        public delegate void BeforeDeleteChildCBHandler(Object obj);

        public delegate void BeforeRemoveLinkCBHandler(Object sourceObject, Object destinationObject, AssociationEnd assoc);

        // Constructors
        public Object()
        {
            // Allocates a new, empty wrapper. Such Objects serve as targets that are filled later,
            // as in LoadFromFile and LoadFromStream.
            m_obj_ptr = new OMSp_managed_linux.OMSpWrapper.Object();
        }

        internal Object(OMSp_managed_linux.OMSpWrapper.Object o)
        {
            // Takes over o. Disposing this Object disposes o, so callers hand o over and do not
            // dispose it separately.
            m_obj_ptr = o;
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The null check, together with clearing the field afterwards, makes repeated Dispose
            // calls and a later finalizer run no-ops.
            if (m_obj_ptr != null)
            {
                // disposing is passed through, so the wrapper can tell an explicit Dispose from
                // finalization.
                m_obj_ptr.Dispose(disposing);
                m_obj_ptr = null;
            }
        }

        /// <summary>
        /// The wrapper every member forwards to. It is null after Dispose, and SetObject recreates
        /// it.
        /// </summary>
        internal OMSp_managed_linux.OMSpWrapper.Object m_obj_ptr;

        /// <summary>
        /// Reported as the location with every error raised locally through OmsSetOmsError.
        /// </summary>
        private const string SourceFilePath = "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_object.cs";

        ~Object()
        {
            // Finalizer path: releases the wrapper with disposing false when Dispose was never
            // called.
            Dispose(false);
        }

        // Events and Notifications
        /*! @brief Registers an External "ObjectCallback" to be executed
         * after an object has been added to a given composition.
         * \n
         * @param afterAdd   [\b in ] -  Pointer to External Call Function
         * \n
         * @return  Error     
         * @retval OMS_OK  - Registered Function will be executed when object is added to composition.
         * @retval OMS_ERR_POINTER  -  External Function pointer is NULL
         * \n
         * @note 
         *  - For additional information see the OMS 1200 Function Manual.
         *  - In order to access the given object associated with the callback use the method GetObjectFromID().
         * 
         */
        public Error RegisterNotificationAfterAdd(AfterAddCBHandler afterAdd)
        {
            // Handlers are chained in a managed multicast delegate, and only the first one
            // triggers a native registration. A second handler, or the same handler added again,
            // is just appended and is invoked once per occurrence. Example: registering A, B, A
            // gives one native registration and three invocations per notification.
            m_after_add_handler += afterAdd;

            // A single entry after the addition means the list was empty before, so nothing is
            // registered natively yet for this kind.
            if (m_after_add_handler.GetInvocationList().Length == 1)
            {
                // A new bridge delegate is created on each first registration. It replaces any
                // bridge left from an earlier register/unregister cycle.
                m_after_add_handler2 = new OMSp_managed_linux.OMSpWrapper.Object.AfterAddCBHandler(MyAfterAddCBHandler);
                return new Error(m_obj_ptr.RegisterNotificationAfterAdd(m_after_add_handler2));
            }

            // Later handlers get a default Error without any native call.
            return new Error();
        }


        /*! @brief Registers an External "ObjectCallback" to be executed
         * after an object has been added to the "children" composition.
         * \n
         * @param afterAddChild   [\b in ]  - Pointer to External Call Function
         * \n
         * @return  Error     
         * @retval OMS_OK  - Registered Function will be executed after when object is added to "children" composition.
         * @retval OMS_ERR_POINTER - External Function pointer is NULL.
         * \n
         * @note 
         *  - For additional information see the OMS 1200 Function Manual.
         *  - In order to access the given object associated with the callback use the method GetObjectFromID().
         * 
         */
        public Error RegisterNotificationAfterAddChild(AfterAddChildCBHandler afterAddChild)
        {
            // Same scheme as RegisterNotificationAfterAdd: native registration happens only when
            // the managed list goes from empty to one handler.
            m_after_add_child_handler += afterAddChild;
            if (m_after_add_child_handler.GetInvocationList().Length == 1)
            {
                m_after_add_child_handler2 = new OMSp_managed_linux.OMSpWrapper.Object.AfterAddChildCBHandler(MyAfterAddChildCBHandler);
                return new Error(m_obj_ptr.RegisterNotificationAfterAddChild(m_after_add_child_handler2));
            }

            return new Error();
        }

        /*! @brief Register an External "ObjectLinkCallback"
         * to be executed after an object has been added to a passive association.
         * \n
         * @param afterAddLink   [\b in ]  - Pointer to External Call Function
         * \n
         * @return  Error     
         * @retval OMS_OK  - Registered Function will be executed when object is added to the pssive association.
         * @retval OMS_ERR_POINTER - External Function pointer is NULL.
         * \n
         * @note 
         *  - For additional information see the OMS 1200 Function Manual.
         *  - In order to access the given object associated with the callback use the method GetObjectFromID().
         * 
         */
        public Error RegisterNotificationAfterAddLink(AfterAddLinkCBHandler afterAddLink)
        {
            // Same scheme as RegisterNotificationAfterAdd, for link notifications.
            m_after_add_link_handler += afterAddLink;

            if (m_after_add_link_handler.GetInvocationList().Length == 1)
            {
                m_after_add_link_handler2 = new OMSp_managed_linux.OMSpWrapper.Object.AfterAddLinkCBHandler(MyAfterAddLinkCBHandler);
                return new Error(m_obj_ptr.RegisterNotificationAfterAddLink(m_after_add_link_handler2));
            }

            return new Error();
        }

        /*! @brief Register an External "ObjectValueCallback" to be executed after a
         * write attribute operation has occured.
         * \n
         * @param afterWriteAttribute   [\b in ]  - Pointer to External Call Function
         * \n
         * @return  Error     
         * @retval OMS_OK  - Registered Function will be executed when object is added to the pssive association.
         * @retval OMS_ERR_POINTER - External Function pointer is NULL.
         * \n
         * @note 
         *  - For additional information see the OMS 1200 Function Manual.
         *  - In order to access the given object associated with the callback use the method GetObjectFromID().
         * 
         */
        public Error RegisterNotificationAfterWriteAttribute(AfterWriteAttributeCBHandler afterWriteAttribute)
        {
            // Same scheme as RegisterNotificationAfterAdd, for attribute-write notifications.
            m_after_write_attribute_handler += afterWriteAttribute;

            if (m_after_write_attribute_handler.GetInvocationList().Length == 1)
            {
                m_after_write_attribute_handler2 = new OMSp_managed_linux.OMSpWrapper.Object.AfterWriteAttributeCBHandler(MyAfterWriteAttributeCBHandler);
                return new Error(m_obj_ptr.RegisterNotificationAfterWriteAttribute(m_after_write_attribute_handler2));
            }

            return new Error();
        }

        /*! @brief Register an External "ObjectValueCallback" and a
         *  "Object::AIDList" instance to be executed after a write subrange attribute operation has occured.
         * \n
         * @param afterWriteAttributeSubrange   [\b in ]  - Pointer to External Call Function
         * \n
         * @return  Error     
         * @retval OMS_OK  - Registered Function will be executed after a write subrange attribute operation.
         * @retval OMS_ERR_POINTER - External Function pointer is NULL.
         * \n
         * @note 
         *  - For additional information see the OMS 1200 Function Manual.
         *  - In order to access the given object associated with the callback use the method GetObjectFromID().
         * 
         */
        public unsafe Error RegisterNotificationAfterWriteAttributeSubranges(AfterWriteAttributeSubrangesCBHandler afterWriteAttributeSubrange)
        {
            // Same scheme as RegisterNotificationAfterAdd, for subrange-write notifications.
            m_after_write_attribute_subranges_handler += afterWriteAttributeSubrange;

            if (m_after_write_attribute_subranges_handler.GetInvocationList().Length == 1)
            {
                m_after_write_attribute_subranges_handler2 = new OMSp_managed_linux.OMSpWrapper.Object.AfterWriteAttributeSubrangesCBHandler(MyAfterWriteAttributeSubrangesCBHandler);
                return new Error(m_obj_ptr.RegisterNotificationAfterWriteAttributeSubranges(m_after_write_attribute_subranges_handler2));
            }

            return new Error();
        }

        /*! @brief Register an External "ObjectCallback" to be executed
         * before an object is deleted.
         * \n
         * @param beforeDelete   [\b in ]  - Pointer to External Call Function
         * \n
         * @return  Error     
         * @retval OMS_OK  - Registered Function will be executed before an object is deleted
         * @retval OMS_ERR_POINTER - External Function pointer is NULL.
         * \n
         * @note 
         *  - For additional information see the OMS 1200 Function Manual.
         *  - In order to access the given object associated with the callback use the method GetObjectFromID().
         * 
         */
        public Error RegisterNotificationBeforeDelete(BeforeDeleteCBHandler beforeDelete)
        {
            // Same scheme as RegisterNotificationAfterAdd, for before-delete notifications.
            m_before_delete_handler += beforeDelete;
            if (m_before_delete_handler.GetInvocationList().Length == 1)
            {
                m_before_delete_handler2 = new OMSp_managed_linux.OMSpWrapper.Object.BeforeDeleteCBHandler(MyBeforeDeleteCBHandler);
                return new Error(m_obj_ptr.RegisterNotificationBeforeDelete(m_before_delete_handler2));
            }
            return new Error();
        }

        /*! @brief Register an External "ObjectCallback" to be executed
         * before an object is deleted from the "children" composition.
         * \n
         * @param beforeDeleteChild   [\b in ]  - Pointer to External Call Function
         * \n
         * @return  Error     
         * @retval OMS_OK  - Registered Function will be executed before an object is deleted from the children composition.
         * @retval OMS_ERR_POINTER - External Function pointer is NULL.
         * \n
         * @note 
         *  - For additional information see the OMS 1200 Function Manual.
         *  - In order to access the given object associated with the callback use the method GetObjectFromID().
         * 
         */
        public Error RegisterNotificationBeforeDeleteChild(BeforeDeleteChildCBHandler beforeDeleteChild)
        {
            // Same scheme as RegisterNotificationAfterAdd, for before-delete-child notifications.
            m_before_delete_child_handler += beforeDeleteChild;
            if (m_before_delete_child_handler.GetInvocationList().Length == 1)
            {
                m_before_delete_child_handler2 = new OMSp_managed_linux.OMSpWrapper.Object.BeforeDeleteChildCBHandler(MyBeforeDeleteChildCBHandler);
                return new Error(m_obj_ptr.RegisterNotificationBeforeDeleteChild(m_before_delete_child_handler2));
            }
            return new Error();
        }

        /*! @brief Register an External "ObjectLinkCallback" to be executed
         * before an object is removed from a passive association.
         * \n
         * @param beforeRemoveLink   [\b in ]  - Pointer to External Call Function
         * \n
         * @return  Error     
         * @retval OMS_OK  - Registered Function will be executed before an object is removed from a passive association.
         * @retval OMS_ERR_POINTER - External Function pointer is NULL.
         * \n
         * @note 
         *  - For additional information see the OMS 1200 Function Manual.
         *  - In order to access the given object associated with the callback use the method GetObjectFromID().
         * 
         */
        public Error RegisterNotificationBeforeRemoveLink(BeforeRemoveLinkCBHandler beforeRemoveLink)
        {
            // Same scheme as RegisterNotificationAfterAdd, for before-remove-link notifications.
            m_before_remove_link_handler += beforeRemoveLink;
            if (m_before_remove_link_handler.GetInvocationList().Length == 1)
            {
                m_before_remove_link_handler2 = new OMSp_managed_linux.OMSpWrapper.Object.BeforeRemoveLinkCBHandler(MyBeforeRemoveLinkCBHandler);
                return new Error(m_obj_ptr.RegisterNotificationBeforeRemoveLink(m_before_remove_link_handler2));
            }
            return new Error();
        }

        /*! @brief Unregister an External "ObjectCallback" to be executed
         * after an object has been added to a given composition.
         * \n
         * @param afterAdd   [\b in ] -  Pointer to External Call Function
         * \n
         * @return  Error     
         * @retval OMS_OK  - Registered Function will not be executed when object is added to composition.
         * @retval OMS_ERR_INVALID_ARGUMENT_VALUE  -  Registered Function is null.
         * 
         */
        public Error UnregisterNotificationAfterAdd(AfterAddCBHandler afterAdd)
        {
            // val keeps its initial 0 when other handlers remain and no native call is made. In
            // that case the returned Error is built from 0.
            long val = 0;

            // With nothing registered, InvalidArgumentValue is returned without touching the
            // native side.
            if (m_after_add_handler == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 466);
            }

            // This is checked before the removal. Exactly one entry means this call empties the
            // list, so the native registration is dropped first, using the bridge instance that
            // was registered.
            if (m_after_add_handler.GetInvocationList().Length == 1)
            {
                val = m_obj_ptr.UnregisterNotificationAfterAdd(m_after_add_handler2);
            }

            // Delegate removal takes out the last occurrence of afterAdd. With A registered twice,
            // one call leaves one A in place and the native registration active.
            m_after_add_handler -= afterAdd;

            return new Error(val);
        }


        /*! @brief Unregister an External "ObjectCallback" to be executed
         * after an object has been added to the "children" composition.
         * \n
         * @param afterAddChild   [\b in ]  - Pointer to External Call Function
         * \n
         * @return  Error     
         * @retval OMS_OK  - Registered Function will not be executed after when object is added to "children" composition.
         * @retval OMS_ERR_INVALID_ARGUMENT_VALUE - Registered Function is null.
         * 
         */
        public Error UnregisterNotificationAfterAddChild(AfterAddChildCBHandler afterAddChild)
        {
            // Same scheme as UnregisterNotificationAfterAdd: the native side is unregistered only
            // when the last managed handler goes.
            long val = 0;

            if (m_after_add_child_handler == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 485);
            }

            if (m_after_add_child_handler.GetInvocationList().Length == 1)
            {
                val = m_obj_ptr.UnregisterNotificationAfterAddChild(m_after_add_child_handler2);
            }

            m_after_add_child_handler -= afterAddChild;

            return new Error(val);
        }

        /*! @brief Unregister an External "ObjectLinkCallback" to be executed
         * after an object has been added to a passive association.
         * \n
         * @param afterAddLink   [\b in ]  - Pointer to External Call Function
         * \n
         * @return  Error     
         * @retval OMS_OK  - Registered Function will not be executed when object is added to the pssive association.
         * @retval OMS_ERR_INVALID_ARGUMENT_VALUE - Registered Function is null.
         * 
         */
        public Error UnregisterNotificationAfterAddLink(AfterAddLinkCBHandler afterAddLink)
        {
            // Same scheme as UnregisterNotificationAfterAdd, for link notifications.
            long val = 0;

            if (m_after_add_link_handler == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 502);
            }

            if (m_after_add_link_handler.GetInvocationList().Length == 1)
            {
                val = m_obj_ptr.UnregisterNotificationAfterAddLink(m_after_add_link_handler2);
            }

            m_after_add_link_handler -= afterAddLink;

            return new Error(val);
        }

        /*! @brief Unregister an External "ObjectValueCallback" to be executed after a
         * write attribute operation has occured.
         * \n
         * @param afterWriteAttribute   [\b in ]  - Pointer to External Call Function
         * \n
         * @return  Error     
         * @retval OMS_OK  - Registered Function will not be executed when object is added to the pssive association.
         * @retval OMS_ERR_INVALID_ARGUMENT_VALUE - Registered Function is null.
         * 
         */
        public Error UnregisterNotificationAfterWriteAttribute(AfterWriteAttributeCBHandler afterWriteAttribute)
        {
            // Same scheme as UnregisterNotificationAfterAdd, for attribute-write notifications.
            long val = 0;

            if (m_after_write_attribute_handler == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 519);
            }

            if (m_after_write_attribute_handler.GetInvocationList().Length == 1)
            {
                val = m_obj_ptr.UnregisterNotificationAfterWriteAttribute(m_after_write_attribute_handler2);
            }

            m_after_write_attribute_handler -= afterWriteAttribute;

            return new Error(val);
        }

        /*! @brief Unregister an External "ObjectValueCallback" and a
         *  "Object::AIDList" instance to be executed after a write subrange attribute operation has occured.
         * \n
         * @param afterWriteAttributeSubrange   [\b in ]  - Pointer to External Call Function
         * \n
         * @return  Error     
         * @retval OMS_OK  - Registered Function will not be executed after a write subrange attribute operation.
         * @retval OMS_ERR_INVALID_ARGUMENT_VALUE - Registered Function is null.
         * 
         */
        public Error UnregisterNotificationAfterWriteAttributeSubranges(AfterWriteAttributeSubrangesCBHandler afterWriteAttributeSubrange)
        {
            // Same scheme as UnregisterNotificationAfterAdd, for subrange-write notifications.
            long val = 0;

            if (m_after_write_attribute_subranges_handler == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 536);
            }

            if (m_after_write_attribute_subranges_handler.GetInvocationList().Length == 1)
            {
                val = m_obj_ptr.UnregisterNotificationAfterWriteAttributeSubranges(m_after_write_attribute_subranges_handler2);
            }

            m_after_write_attribute_subranges_handler -= afterWriteAttributeSubrange;

            return new Error(val);
        }

        /*! @brief Unregister an External "ObjectCallback" to be executed
         * before an object is deleted.
         * \n
         * @param beforeDelete   [\b in ]  - Pointer to External Call Function
         * \n
         * @return  Error     
         * @retval OMS_OK  - Registered Function will not be executed before an object is deleted
         * @retval OMS_ERR_INVALID_ARGUMENT_VALUE - Registered Function is null.
         * 
         */
        public Error UnregisterNotificationBeforeDelete(BeforeDeleteCBHandler beforeDelete)
        {
            // Same scheme as UnregisterNotificationAfterAdd, for before-delete notifications.
            long val = 0;

            if (m_before_delete_handler == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 553);
            }

            if (m_before_delete_handler.GetInvocationList().Length == 1)
            {
                val = m_obj_ptr.UnregisterNotificationBeforeDelete(m_before_delete_handler2);
            }

            m_before_delete_handler -= beforeDelete;

            return new Error(val);
        }

        /*! @brief Unregister an External "ObjectCallback" to be executed
         * before an object is deleted from the "children" composition.
         * \n
         * @param beforeDeleteChild   [\b in ]  - Pointer to External Call Function
         * \n
         * @return  Error     
         * @retval OMS_OK  - Registered Function will not be executed before an object is deleted from the children composition.
         * @retval OMS_ERR_INVALID_ARGUMENT_VALUE - Registered Function is null.
         * 
         */
        public Error UnregisterNotificationBeforeDeleteChild(BeforeDeleteChildCBHandler beforeDeleteChild)
        {
            // Same scheme as UnregisterNotificationAfterAdd, for before-delete-child
            // notifications.
            long val = 0;

            if (m_before_delete_child_handler == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 570);
            }

            if (m_before_delete_child_handler.GetInvocationList().Length == 1)
            {
                val = m_obj_ptr.UnregisterNotificationBeforeDeleteChild(m_before_delete_child_handler2);
            }

            m_before_delete_child_handler -= beforeDeleteChild;

            return new Error(val);
        }

        /*! @brief Unregister an External "ObjectLinkCallback" to be executed
         * before an object is removed from a passive association.
         * \n
         * @param beforeRemoveLink   [\b in ]  - Pointer to External Call Function
         * \n
         * @return  Error     
         * @retval OMS_OK  - Registered Function will not be executed before an object is removed from a passive association.
         * @retval OMS_ERR_INVALID_ARGUMENT_VALUE - Registered Function is null.
         * 
         */
        public Error UnregisterNotificationBeforeRemoveLink(BeforeRemoveLinkCBHandler beforeRemoveLink)
        {
            // Same scheme as UnregisterNotificationAfterAdd, for before-remove-link notifications.
            long val = 0;

            if (m_before_remove_link_handler == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 585);
            }

            if (m_before_remove_link_handler.GetInvocationList().Length == 1)
            {
                val = m_obj_ptr.UnregisterNotificationBeforeRemoveLink(m_before_remove_link_handler2);
            }

            m_before_remove_link_handler -= beforeRemoveLink;

            return new Error(val);
        }


        /*! @brief Sets and writes the passed value to the classified attribute at the passed address.
         *
         * \n
         * @param addressList   [\b in ]  - Address list for the attribute subrange.
         * @param value         [\b in ]  - Value to be written.
         * \n
         * 
         * @return  Error   \n
         * @retval   Error.TypeError  - The value to write has incorrect type or format.
         * @retval   Error.AttributeNotClassified  - Attribute not classified.
         * @retval   Error.CannotAcquireLockForAttribute  - Attribute currently locked by another accessor.
         * @retval   Error.HandlerNotFound  - Attribute currently locked by another accessor.
         * @retval   Error.NotAllowed  - Complete path covered by objects with predefined query only access? 
         * \n
         * @note 
         *    - For additional information, refer to the OMS 1200 Function Manual.
         *
         */
        public Error SetVariableSubrange(uint[] addressList, Value value)
        {
            // Both arguments are required. The address count passed natively is the array length,
            // so an empty array is sent with count 0.
            if (addressList == null || value == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 599);
            }
            // null as the last argument means no OCB.
            return new Error(m_obj_ptr.SetVariableSubrange(addressList, (uint)addressList.Length, value.UnmanagedObject, null));
        }

        /*! @brief Sets and writes the passed value to the classified attribute at the passed address.
         *
         * \n
         * @param addressList   [\b in ]  - Address list for the attribute subrange.
         * @param value         [\b in ]  - Value to be written.
         * @param ocb           [\b in ]  - Optional call back structure or NULL.
         * \n
         * 
         * @return  Error   \n
         * @retval   Error.TypeError  - The value to write has incorrect type or format.
         * @retval   Error.AttributeNotClassified  - Attribute not classified.
         * @retval   Error.CannotAcquireLockForAttribute  - Attribute currently locked by another accessor.
         * @retval   Error.HandlerNotFound  - Attribute currently locked by another accessor.
         * @retval   Error.NotAllowed  - Complete path covered by objects with predefined query only access? 
         * \n
         * @note 
         *    - For additional information, refer to the OMS 1200 Function Manual.
         *
         */
        public Error SetVariableSubrange(uint[] addressList, Value value, OCB ocb)
        {
            // This overload also requires ocb. Writing without one goes through the two-argument
            // overload.
            if (addressList == null || value == null || ocb == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 608);
            }
            return new Error(m_obj_ptr.SetVariableSubrange(addressList, (uint)addressList.Length, value.UnmanagedObject, ocb.UnmanagedObject));
        }

        /*! @brief Adds a passive association to the specified target object.
         *
         * 
         * @param dstObject   [\b in ]  - Pointer to the new target object.
         * 
         * @return  Error   
         * @retval OMS_OK - Objects was added successfully.
         * @retval OMS_ERR_NULL_POINTER - dstObject using invalid Pointer.
         * 
         * \n
         * @note 
         * When the method was called with optional Error.RestorePreviousModelVersion as an argument, the Link is not
         * persistent.
         */
        public Error AddLink(Object dstObject)
        {
            // Forwards Aid 0 as the association id. How 0 is interpreted is decided natively.
            return AddLink(dstObject, new Aid(0));
        }

        /*! @brief Adds a passive association to the specified target object.
         *
         * 
         * @param dstObject   [\b in ]  - Pointer to the new target object.
         * 
         * @param aidLink [\b in ]  - The attribute ID of the passive association
         * @return  Error   
         * @retval OMS_OK - Objects was added successfully.
         * 
         * @retval OMS_ERR_NULL_POINTER - dstObject using invalid Pointer.
         * 
         * \n
         * @note 
         * When the method was called with optional Error.RestorePreviousModelVersion as an argument, the Link is not
         * persistent.
         */
        public Error AddLink(Object dstObject, Aid aidLink)
        {
            if (dstObject == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 622);
            }
            // Sends null for the OCB.
            return new Error(m_obj_ptr.AddLink(dstObject.UnmanagedObject, aidLink.AID, null));
        }

        /*! @brief Adds a passive association to the specified target object.
         *
         * 
         * @param dstObject   [\b in ]  - Pointer to the new target object.
         * 
         * @param aidLink [\b in ]  - The attribute ID of the passive association
         * @param ocb [\b in ] - OCB call back object.
         * @return  Error   
         * @retval OMS_OK - Objects was added successfully.
         * @retval InvalidArgumentValue - ocb is null or ocb->unmanaged_obj is null.
         * \n
         * @note 
         * for information on Error see OMS 
         */
        public Error AddLink(Object dstObject, Aid aidLink, OCB ocb)
        {
            // Rejects a null ocb and an ocb without an unmanaged object, since the native call
            // receives ocb.UnmanagedObject directly.
            if (dstObject == null || ocb == null || ocb.UnmanagedObject == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 631);
            }
            return new Error(m_obj_ptr.AddLink(dstObject.UnmanagedObject, aidLink.AID, ocb.UnmanagedObject));
        }

        /*! @brief Determines if an object can be added to "children".
         * 
         * \n
         * @param classRID   [\b in ]  - The RID of the class of the object to add.
         * @param comp_ref [\b in  ] - Reference to composition to add object to.
         * 
         * \n
         * @note 
         * for information on Error see OMS 
         */
        public Error CanAddChildObject(Rid classRID, Composition comp_ref)
        {
            // A null comp_ref is forwarded as a null composition instead of being rejected.
            OMSp_managed_linux.OMSpWrapper.Composition __comp = null;
            if (comp_ref != null)
            {
                __comp = comp_ref.UnmanagedObject;
            }
            return new Error(m_obj_ptr.CanAddChildObject(classRID.RID, __comp));
        }

        /*! @brief Adds a specified object to a composition of the receiver.
         *
         * \n
         * @param obj   [\b in ]  - Pointer to the object to be added.
         * @param placement   [\b in ]  - The placement of the added object.
         * @param comp_ref [\b in  ] - Reference to composition to add object to.
         * 
         * 
         * @return  Error
         * @retval OMS_OK - Objects was added successfully.
         * 
         * \n
         * @note 
         * for information on Error see OMS
         */
        public Error AddObject(Object obj, ObjectPlacement placement, Composition comp_ref)
        {
            if (obj == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 650);
            }
            OMSp_managed_linux.OMSpWrapper.Composition __comp = null;
            if (comp_ref != null)
            {
                __comp = comp_ref.UnmanagedObject;
            }
            // ObjectPlacement is copied field by field into the wrapper form. The hint becomes its
            // int value, and a null RelativeObject stays null.
            OMSp_managed_linux.OMSpWrapper.ObjectPlacement pl = new OMSp_managed_linux.OMSpWrapper.ObjectPlacement();
            pl.NewPosition = (int)placement.NewPosition;
            pl.RelativeObject = placement.RelativeObject != null ? placement.RelativeObject.UnmanagedObject : null;
            return new Error(m_obj_ptr.AddObject(obj.UnmanagedObject, pl, __comp, null));
        }

        /*! @brief Adds a specified object to a composition of the receiver.
         *
         * \n
         * @param obj   [\b in ]  - Pointer to the object to be added.
         * @param placement   [\b in ]  - The Placement of the added object.
         * @param comp_ref [\b in ] - Reference to composition to add object to.
         * @param ocb [\b in ] - OCB call back object.
         * 
         * @return  Error
         * @retval OMS_OK - Objects was added successfully.
         * @retval OMS_ERR_INVALID_ARGUMENT_VALUE - obj is null or ocb is null.
         * \n
         * @note 
         * for information on Error see OMS 
         */
        public Error AddObject(Object obj, ObjectPlacement placement, Composition comp_ref, OCB ocb)
        {
            // Unlike the three-argument overload, ocb is required here. comp_ref may still be
            // null.
            if (obj == null || ocb == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 667);
            }
            OMSp_managed_linux.OMSpWrapper.Composition __comp = null;
            if (comp_ref != null)
            {
                __comp = comp_ref.UnmanagedObject;
            }

            OMSp_managed_linux.OMSpWrapper.ObjectPlacement pl = new OMSp_managed_linux.OMSpWrapper.ObjectPlacement();
            pl.NewPosition = (int)placement.NewPosition;
            pl.RelativeObject = placement.RelativeObject != null ? placement.RelativeObject.UnmanagedObject : null;
            return new Error(m_obj_ptr.AddObject(obj.UnmanagedObject, pl, __comp, ocb.UnmanagedObject));
        }

        /*! @brief Create a new instance of a class for a given class RID.
         * 
         * @param ridClass     [\b in ]  - The RID of the class of which an instance shall be created.
         * \n
         * @param obj      [\b out]  - The newly created object. If retValue == OMS_OK, holds a valid pointer to the object.
         * 
         * \n
         * @return  Error   
         * @retval HandlerNotFound -  All concrete classes must implement a
         * virtual constructor. One must be registered via the method OMSIface::RegisterHandlers.
         * \n
         * @note
         * for information on Error see OMS 
         */
        public Error CreateChildObject(Rid ridClass, ref Object obj)
        {
            // Null for composition, placement, ridObject and creationFlag selects the defaults set
            // in CreateChildObjectInternal.
            return CreateChildObjectInternal(ridClass, ref obj, null, null, null, null);
        }


        /*! @brief Create a new instance of a class for a given class RID.
         * 
         * 
         * @param ridClass   [\b in ]  - The RID of the class of which an instance shall be created.
         * @param obj   [\b out]  - The newly created object. If retValue == OMS_OK, holds a valid pointer to the object.
         * @param composition   [\b in ]  - The composition where the new Object has to be inserted.
         * @param placement   [\b in ]  - Specifies where to insert the new object within the composition.
         * @param ridObject   [\b in ]  - New object may receive a predefined Rid instead of a generated one.
         * 
         * \n
         * @return  Error   
         * @retval HandlerNotFound -  All concrete classes must implement a
         * virtual constructor. One must be registered via the method OMSIface::RegisterHandlers.
         * \n
         * @note 
         *  - Compared to the method above, the newly created object is directly inserted in the relevant composition all at once. This allows more effective implementation of child creation.
         * \n
         * for information on Error see OMS 
         */
        public Error CreateChildObject(Rid ridClass, ref Object obj, Composition composition, ObjectPlacement placement, Rid ridObject)
        {
            // A null composition is forwarded as null, and no creation flags are sent.
            return CreateChildObjectInternal(ridClass, ref obj, composition, placement, ridObject, null);
        }


        /*! @brief Create a new instance of a class for a given class RID.
         * 
         * \n
         * @param ridClass   [\b in ]  - The RID of the class of which an instance shall be created.
         * @param obj   [\b out]  - The newly created object. If retValue == OMS_OK, holds a valid pointer to the object.
         * @param composition   [\b in ]  - The composition where the new Object has to be inserted.
         * @param placement   [\b in ]  - Specifies where to insert the new object within the composition.
         * @param ridObject   [\b in ]  - New object may receive a predefined OMSRID instead of a generated one.
         * @param creationFlag   [\b in ]  - Set specific creation options like for example reserved ressources via a bit mask. 
         * 
         * 
         * \n
         * @return  Error   
         * @retval HandlerNotFound -  All concrete classes must implement a
         * virtual constructor. One must be registered via the method OMSIface::RegisterHandlers.
         * \n
         * @note 
         *  - Compared to the method above, the newly created object is directly inserted in the relevant composition all at once. This allows more effective implementation of child creation.
         * \n
         * for information on Error see OMS 
         */
        public Error CreateChildObject(Rid ridClass, ref Object obj, Composition composition, ObjectPlacement placement, Rid ridObject, ObjectCreationFlag creationFlag)
        {
            return CreateChildObjectInternal(ridClass, ref obj, composition, placement, ridObject, creationFlag);
        }

        /*! @brief Create a new instance of a class for a given class RID.
         * 
         * \n
         * @param ridClass   [\b in ]  - The RID of the class of which an instance shall be created.
         * @param obj   [\b out]  - The newly created object. If retValue == OMS_OK, holds a valid pointer to the object.
         * 
         * \n
         * @return  Error   
         * @retval HandlerNotFound -  All concrete classes must implement a
         * virtual constructor. One must be registered via the method OMSIface::RegisterHandlers.
         * \n
         * @note 
         *  - for information on Error see OMS
         */
        public Error CreateChildObject(Rid ridClass, ref GuardedObject obj)
        {
            // Same defaults as the Object overload, returning a GuardedObject.
            return CreateChildObjectInternal(ridClass, ref obj, null, null, null, null);
        }


        /*! @brief Create a new instance of a class for a given class RID.
         * 
         * 
         * @param ridClass   [\b in ]  - The RID of the class of which an instance shall be created.
         * @param obj   [\b out]  - The newly created object. If retValue == OMS_OK, holds a valid pointer to the object.
         * @param composition   [\b in ]  - The composition where the new Object has to be inserted.
         * @param placement   [\b in ]  - Specifies where to insert the new object within the composition.
         * @param ridObject   [\b in ]  - New object may receive a predefined Rid instead of a generated one.
         * 
         * \n
         * @return  Error   
         * @retval HandlerNotFound -  All concrete classes must implement a
         * virtual constructor. One must be registered via the method OMSIface::RegisterHandlers.
         * \n
         * @note 
         *  - Compared to the method above, the newly created object is directly inserted in the relevant composition all at once. This allows more effective implementation of child creation.
         * \n
         * for information on Error see OMS 
         */
        public Error CreateChildObject(Rid ridClass, ref GuardedObject obj, Composition composition, ObjectPlacement placement, Rid ridObject)
        {
            return CreateChildObjectInternal(ridClass, ref obj, composition, placement, ridObject, null);
        }


        /*! @brief Create a new instance of a class for a given class RID.
         * 
         * \n
         * @param ridClass   [\b in ]  - The RID of the class of which an instance shall be created.
         * @param obj   [\b out]  - The newly created object. If retValue == OMS_OK, holds a valid pointer to the object.
         * @param composition   [\b in ]  - The composition where the new Object has to be inserted.
         * @param placement   [\b in ]  - Specifies where to insert the new object within the composition.
         * @param ridObject   [\b in ]  - New object may receive a predefined OMSRID instead of a generated one.
         * @param creationFlag   [\b in ]  - Set specific creation options like for example reserved ressources via a bit mask. 
         * 
         * 
         * \n
         * @return  Error   
         * @retval HandlerNotFound -  All concrete classes must implement a
         * virtual constructor. One must be registered via the method OMSIface::RegisterHandlers.
         * \n
         * @note 
         *  - Compared to the method above, the newly created object is directly inserted in the relevant composition all at once. This allows more effective implementation of child creation.
         * \n
         * for information on Error see OMS 
         */
        public Error CreateChildObject(Rid ridClass, ref GuardedObject obj, Composition composition, ObjectPlacement placement, Rid ridObject, ObjectCreationFlag creationFlag)
        {
            return CreateChildObjectInternal(ridClass, ref obj, composition, placement, ridObject, creationFlag);
        }

        /// <summary>
        /// Shared by the Object-returning CreateChildObject overloads. obj is replaced only on
        /// success. On failure the caller's reference stays as it was, and the wrapper created here
        /// is disposed.
        /// </summary>
        private Error CreateChildObjectInternal(Rid ridClass, ref Object obj, Composition composition, ObjectPlacement? placement, Rid? ridObject, ObjectCreationFlag? creationFlag)
        {
            OMSp_managed_linux.OMSpWrapper.Composition __comp = null;
            if (composition != null)
            {
                __comp = composition.UnmanagedObject;
            }
            OMSp_managed_linux.OMSpWrapper.Object _obj = new OMSp_managed_linux.OMSpWrapper.Object();
            OMSp_managed_linux.OMSpWrapper.ObjectPlacement _placement = new OMSp_managed_linux.OMSpWrapper.ObjectPlacement();
            OMSp_managed_linux.OMSpWrapper.ObjectCreationFlag _creationFlag = new OMSp_managed_linux.OMSpWrapper.ObjectCreationFlag();
            // Object RID sent when ridObject is null.
            uint _ridObject = 210u;

            // Placement sent when none is given. ImportFromFileInternal uses a different default
            // value.
            _placement.NewPosition = 1;
            _placement.RelativeObject = null;

            if (placement != null)
            {
                _placement.NewPosition = (int)placement.Value.NewPosition;
                _placement.RelativeObject = placement.Value.RelativeObject != null ? placement.Value.RelativeObject.UnmanagedObject : null;
            }

            if (creationFlag != null)
            {
                // Each public Create* field maps one to one onto the wrapper field without the
                // prefix. Without a creationFlag, the default-constructed struct is sent.
                _creationFlag.DontMakePersistent = creationFlag.Value.CreateDontMakePersistent;
                _creationFlag.NativePlugged = creationFlag.Value.CreateNativePlugged;
                _creationFlag.Reserved = creationFlag.Value.CreateReserved;
                _creationFlag.UserFlags = creationFlag.Value.CreateUserFlags;
            }

            if (ridObject != null)
            {
                _ridObject = ridObject.Value.RID;
            }

            long result = m_obj_ptr.CreateChildObject(ridClass.RID, _obj, __comp, _placement, _ridObject, _creationFlag);
            Error err = new Error(result);
            if (err.Succeeded)
            {
                obj = new Object(_obj);
            }
            else
            {
                _obj.Dispose();
            }
            return err;
        }

        /// <summary>
        /// Same steps as the Object variant above, with GuardedObject wrappers for target and
        /// result.
        /// </summary>
        private Error CreateChildObjectInternal(Rid ridClass, ref GuardedObject obj, Composition composition, ObjectPlacement? placement, Rid? ridObject, ObjectCreationFlag? creationFlag)
        {
            OMSp_managed_linux.OMSpWrapper.Composition __comp = null;
            if (composition != null)
            {
                __comp = composition.UnmanagedObject;
            }
            OMSp_managed_linux.OMSpWrapper.GuardedObject _obj = new OMSp_managed_linux.OMSpWrapper.GuardedObject();
            OMSp_managed_linux.OMSpWrapper.ObjectPlacement _placement = new OMSp_managed_linux.OMSpWrapper.ObjectPlacement();
            OMSp_managed_linux.OMSpWrapper.ObjectCreationFlag _creationFlag = new OMSp_managed_linux.OMSpWrapper.ObjectCreationFlag();
            uint _ridObject = 210u;

            _placement.NewPosition = 1;
            _placement.RelativeObject = null;

            if (placement != null)
            {
                _placement.NewPosition = (int)placement.Value.NewPosition;
                _placement.RelativeObject = placement.Value.RelativeObject != null ? placement.Value.RelativeObject.UnmanagedObject : null;
            }

            if (creationFlag != null)
            {
                _creationFlag.DontMakePersistent = creationFlag.Value.CreateDontMakePersistent;
                _creationFlag.NativePlugged = creationFlag.Value.CreateNativePlugged;
                _creationFlag.Reserved = creationFlag.Value.CreateReserved;
                _creationFlag.UserFlags = creationFlag.Value.CreateUserFlags;
            }

            if (ridObject != null)
            {
                _ridObject = ridObject.Value.RID;
            }

            long result = m_obj_ptr.CreateChildObject(ridClass.RID, _obj, __comp, _placement, _ridObject, _creationFlag);
            Error err = new Error(result);
            if (err.Succeeded)
            {
                obj = new GuardedObject(_obj);
            }
            else
            {
                _obj.Dispose();
            }
            return err;
        }

        /*! @brief Reads the attribute value specified by the attribute identifier attribID from
         *  the receiver and writes it to the passed value.
         *
         * 
         * @param aid      [\b in ]  - Attribute Id
         * @param value    [\b out]  - Value to be read.
         * \n
         * 
         * @return  Error   \n
         * @retval AttributeNotClassified- Attribute not classified.
         * @retval ObjectStateReal - The method is not available for objects in real state.
         * @retval ObjectStateToDelete- The method is not available for objects marked as to be deleted. 
         * @retval AccessNotAllowed- Only acessor EXTERNAL_CALL_ACCESSOR is allowed. 
         * @retval CannotAcquireLockForAttribute -  Attribute currently locked by another accessor. 
         * @retval HandlerNotFound - Error!!!
         * \n
         * @note 
         * for information on Error see OMS 
         * 
         */
        public Error GetVariable(Aid aid, Value value)
        {
            // value has to be allocated by the caller, because the native read writes into value's
            // unmanaged object.
            if (value == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 796);
            }
            return new Error(m_obj_ptr.GetVariable(aid.AID, value.UnmanagedObject, null));
        }

        /*! @brief Reads the attribute value specified by the attribute identifier attribID from
         *  the receiver and writes it to the passed value.
         *
         * 
         * @param aid      [\b in ]  - Attribute Id.
         * @param value    [\b out]  - Value to be read.
         * @param ocb      [\b in ]  - OCB call back object. 
         * \n
         * 
         * @return  Error   \n
         * @retval InvalidArgumentValue - ocb is null. 
         * @retval AttributeNotClassified- Attribute not classified. 
         * @retval ObjectStateReal - The method is not available for objects in real state. 
         * @retval ObjectStateToDelete-The method is not available for objects marked as to be deleted.
         * @retval AccessNotAllowed -Only acessor EXTERNAL_CALL_ACCESSOR is allowed. 
         * @retval CannotAcquireLockForAttribute - Attribute currently locked by another accessor. 
         * @retval HandlerNotFound- Error!!!
         * \n
         * @note 
         * for information on Error see OMS 
         * 
         */
        public Error GetVariable(Aid aid, ref Value value, OCB ocb)
        {
            // value is replaced by a new Value before the call. Any Value the caller passed in is
            // dropped rather than filled, and the replacement is returned even when the read
            // fails.
            if (ocb == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 805);
            }
            value = new Value();
            return new Error(m_obj_ptr.GetVariable(aid.AID, value.UnmanagedObject, ocb.UnmanagedObject));
        }

        /*! @brief Get the value of an attribute.
         * 
         * The method getSyncVariable synchronizes the attribute value of the attribute identified by
         * aid with the value resident in the underlying automation system.
         * The caller blocks until the attribute has been read from the automation system and
         * the updated value is stored in the OMS+ database.
         * Then the OMS+ attribute value is returned.
         * \n This method works only on proxy objects otherwise the method getVariable is called!
         * 
         * @param aid [\b in] - The attribute ID of the attribute whose value should be read.
         * @param value [\b out]  - A placeholder for the attribute value.
         * 
         * \n
         * 
         * @return  Error  
         * @retval OMS_OK                 - OMS_OK.
         * @retval OMS_ERR_NULL_POINTER   - Invalid Pointer.
         * @retval OMS_ERR_NOT_AVAILABLE  - Underlying enviroment not available for GetSyncVariable() access.
         * @retval OMS_ERR_TYPE           - Data type not supported. The underlying OMSVariable is created with a 
         * differenet OMSVARIANT type.
         * @return OMS_ERR_ATTRIBUTE_NOT_CLASSIFIED - Attribute not classified
         * @return OMS_ERR_CANNOT_ACQUIRE_LOCK_FOR_ATTRIBUTE - Attribute currently locked by another accessor.
         * \n
         * @note 
         * For information on Error see OMS
         */
        public Error GetSyncVariable(Aid aid, Value value)
        {
            // Same precondition as GetVariable: the caller supplies the Value to be written into.
            if (value == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 816);
            }
            return new Error(m_obj_ptr.GetSyncVariable(aid.AID, value.UnmanagedObject));
        }

        /*! @brief Checks whether the receiver must stay persistent throughout the system lifetime.
         *
         * \n
         * @return  bool true - Object is persistent; false - otherwise
         */
        public bool FlagObjectPersistent
        {
            get
            {
                return m_obj_ptr.FlagObjectPersistent;
            }
        }

        /*! @brief Retrieves the object with a specified Rid from the data structures organizing all Objects in the system.
         *
         * @param rid   [\b in ]  - A valid Rid.
         * @param object_ref   [\b out]  - The Object with the passed Rid is returned.
         * \n
         * 
         * @return  Error     
         * @retval OMS_OK - Object exists and is returned in the out parameter.
         * @retval OMS_ERR_CANNOT_GET_OBJECT - Object with specified Rid doesn't exist.
         * @retval OMS_ERR_OBJECT_NOT_INITIALIZED  - Object still not initialized
         * @retval OMS_ERR_OBJECT_TO_BE_DELETED -  The method is not available for objects marked as to be deleted.
         * \n
         * @note 
         */
        public Error GetObjectFromID(uint rid, ref Object obj)
        {
            // On failure the temporary wrapper is disposed and obj keeps whatever the caller
            // passed, so the returned Error, not obj, tells whether a lookup happened.
            OMSp_managed_linux.OMSpWrapper.Object impl = new OMSp_managed_linux.OMSpWrapper.Object();
            long result = m_obj_ptr.GetObjectFromID(rid, impl);
            Error err = new Error(result);
            if (err.Failed)
            {
                impl.Dispose(true);
            }
            else
            {
                obj = new Object(impl);
            }
            return err;
        }

        /*! @brief Retrieves the object with a specified Rid from the data structures organizing all Objects in the system.
         *
         * @param rid   [\b in ]  - A valid Rid.
         * @param object_ref   [\b out]  - The Object with the passed Rid is returned.
         * \n
         * 
         * @return  Error     
         * @retval OMS_OK - Object exists and is returned in the out parameter.
         * @retval OMS_ERR_CANNOT_GET_OBJECT - Object with specified Rid doesn't exist.
         * @retval OMS_ERR_OBJECT_NOT_INITIALIZED  - Object still not initialized
         * @retval OMS_ERR_OBJECT_TO_BE_DELETED -  The method is not available for objects marked as to be deleted.
         * \n
         * @note 
         */
        public Error GetObjectFromID(uint rid, ref GuardedObject obj)
        {
            // Same handling as the Object overload, with a GuardedObject wrapper.
            OMSp_managed_linux.OMSpWrapper.GuardedObject impl = new OMSp_managed_linux.OMSpWrapper.GuardedObject();
            long result = m_obj_ptr.GetObjectFromID(rid, impl);
            Error err = new Error(result);
            if (err.Failed)
            {
                impl.Dispose(true);
            }
            else
            {
                obj = new GuardedObject(impl);
            }
            return err;
        }

        /*! @brief Retrieves the object with a specified Rid from the data structures organizing all Objects in the system.
         *
         * @param rid   [\b in ]  - A valid ObjectRID.
         * @param namespaceID   [\b in ]  - ID of the namespace of the requested object.
         * @param object_ref   [\b out]  - The Object with the passed Rid is returned.
         * \n
         * 
         * @return  Error     
         * @retval OMS_OK - Object exists and is returned in the out parameter.
         * @retval OMS_ERR_CANNOT_GET_OBJECT - Object with specified Rid doesn't exist.
         * @retval OMS_ERR_OBJECT_NOT_INITIALIZED  - Object still not initialized
         * @retval OMS_ERR_OBJECT_TO_BE_DELETED -  The method is not available for objects marked as to be deleted.
         * \n
         * @note 
         */
        public Error GetObjectFromID(uint rid, uint namespaceID, ref Object obj_ref)
        {
            // Same handling as GetObjectFromID without a namespace. obj_ref is left unchanged on
            // failure.
            OMSp_managed_linux.OMSpWrapper.Object impl = new OMSp_managed_linux.OMSpWrapper.Object();
            long result = m_obj_ptr.GetObjectFromID(rid, namespaceID, impl);
            Error err = new Error(result);
            if (err.Failed)
            {
                impl.Dispose(true);
            }
            else
            {
                obj_ref = new Object(impl);
            }
            return err;
        }

        /*! @brief Retrieves the object with a specified Rid from the data structures organizing all Objects in the system.
         *
         * @param rid   [\b in ]  - A valid ObjectRID.
         * @param namespaceID   [\b in ]  - ID of the namespace of the requested object.
         * @param object_ref   [\b out]  - The Object with the passed Rid is returned.
         * \n
         * 
         * @return  Error     
         * @retval OMS_OK - Object exists and is returned in the out parameter.
         * @retval OMS_ERR_CANNOT_GET_OBJECT - Object with specified Rid doesn't exist.
         * @retval OMS_ERR_OBJECT_NOT_INITIALIZED  - Object still not initialized
         * @retval OMS_ERR_OBJECT_TO_BE_DELETED -  The method is not available for objects marked as to be deleted.
         * \n
         * @note 
         */
        public Error GetObjectFromID(uint rid, uint namespaceID, ref GuardedObject obj_ref)
        {
            // Same handling with a GuardedObject wrapper and an explicit namespace.
            OMSp_managed_linux.OMSpWrapper.GuardedObject impl = new OMSp_managed_linux.OMSpWrapper.GuardedObject();
            long result = m_obj_ptr.GetObjectFromID(rid, namespaceID, impl);
            Error err = new Error(result);
            if (err.Failed)
            {
                impl.Dispose(true);
            }
            else
            {
                obj_ref = new GuardedObject(impl);
            }
            return err;
        }

        /*! @brief Reads the a classified  attribute value specified by the attribute identifier attribID and a
         * given attribute subrange addressList from the receiver and writes it to the passed value.
         *
         * 
         * @param addressList [\b in ]  - Address list defining the attribute subrange .
         * @param value    [\b out]  - Value to be read.
         * \n
         * 
         * @return  Error     
         * @retval AttributeNotClassified - Attribute not classified.
         * @retval ObjectStateReal - The method is not available for objects in real state.
         * @retval ObjectStateToDelete- The method is not available for objects marked as to be deleted. 
         * @retval AccessNotAllowed- Only acessor EXTERNAL_CALL_ACCESSOR is allowed. 
         * @retval CannotAcquireLockForAttribute -  Attribute currently locked by another accessor. 
         * @retval HandlerNotFound - Error!!!
         * \n
         * @note 
         */
        public Error GetVariableSubrange(uint[] addressList, Value value)
        {
            // Both are required. The address count is the array length, so an empty array is sent
            // with count 0.
            if (value == null || addressList == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 884);
            }
            return new Error(m_obj_ptr.GetVariableSubrange(addressList, (uint)addressList.Length, value.UnmanagedObject, null));
        }

        /*! @brief Reads the a classified  attribute value specified by the attribute identifier attribID and a
         * given attribute subrange addressList from the receiver and writes it to the passed value.
         *
         * 
         * @param addressList [\b in ]  - Address list defining the attribute subrange .
         * @param value    [\b out]  - Value to be read.
         * @param ocb      [\b in ]  - CallBack object.
         * \n
         * 
         * @return  Error     
         * @retval InvalidArgumentValue - ocb is null.
         * @retval AttributeNotClassified - Attribute not classified.
         * @retval ObjectStateReal - The method is not available for objects in real state.
         * @retval ObjectStateToDelete- The method is not available for objects marked as to be deleted. 
         * @retval AccessNotAllowed- Only acessor EXTERNAL_CALL_ACCESSOR is allowed. 
         * @retval CannotAcquireLockForAttribute -  Attribute currently locked by another accessor. 
         * @retval HandlerNotFound - Error!!!
         * \n
         * @note 
         */
        public Error GetVariableSubrange(uint[] addressList, ref Value value, OCB ocb)
        {
            // As in GetVariable with an OCB, value is replaced by a new Value even when the read
            // fails.
            if (addressList == null || ocb == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 893);
            }
            value = new Value();
            return new Error(m_obj_ptr.GetVariableSubrange(addressList, (uint)addressList.Length, value.UnmanagedObject, ocb.UnmanagedObject));
        }

        /*! @brief Sets the flag bits specified by the flagMask of the object.
         *
         * 
         * @param flagMask - BYTE in which bits of flag are used
         *          OBJECT_FLAG_IS_PERSISTENT,
         *          OBJECT_FLAG_IS_CHILD_DELETED,
         *          OBJECT_FLAG_LOCKING_IS_LOCK_FOR_DELETION,
         *          OBJECT_FLAG_LOCKING_IS_LOCK_AGAINST_DELETION,
         *          OBJECT_FLAG_LOCKING_IS_WRITE_LOCKED
         * @param value - bits will be set if true, cleared otherwise
         * @return  Error
         */
        public Error SetFlag(uint flagMask, bool value)
        {
            return new Error(m_obj_ptr.SetFlag(flagMask, value));
        }

        /*! @brief Deletes a child, which has been added as a child object to the receiver.
         * 
         * The object is deleted from all composition or passive associations it is a member of.
         * If the object has a "children" composition with Objects as members, the method will delete all the
         * child objects as well.
         * 
         * @param obj [\b in ] The object that has to be deleted.
         * @return  Error   
         * @retval InvalidArgumentValue - obj is null.
         * @retval NotAllowed - Complete path covered by objects with predefined query only access!!!
         * \n
         * 
         */
        public Error DeleteChildObject(Object obj)
        {
            // Delegates with a null composition.
            return DeleteChildObject(obj, null);
        }

        /*! @brief Deletes a child, which has been added as a child object to the receiver.
         * 
         * The object is deleted from all composition or passive associations it is a member of.
         * If the object has a "children" composition with Objects as members, the method will delete all the
         * child objects as well.
         * 
         * @param obj [\b in ]The object that has to be deleted.
         * @param comp [\b in ] The optional Composition argument of the the complete removal process.
         * @return  Error   
         * @retval InvalidArgumentValue - obj is null.
         * @retval NotAllowed - Complete path covered by objects with predefined query only access!!!
         * \n
         * 
         */
        public Error DeleteChildObject(Object obj, Composition comp)
        {
            if (obj == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 915);
            }
            // A null comp is forwarded as null instead of being rejected.
            OMSp_managed_linux.OMSpWrapper.Composition __composition = (comp != null) ? comp.UnmanagedObject : null;
            return new Error(m_obj_ptr.DeleteChildObject(obj.UnmanagedObject, __composition, null));
        }

        /*! @brief Deletes a child, which has been added as a child object to the receiver.
         * 
         * The object is deleted from all composition or passive associations it is a member of.
         * If the object has a "children" composition with Objects as members, the method will delete all the
         * child objects as well.
         * 
         * @param obj [\b in ]The object that has to be deleted.
         * @param comp [\b in ] The optional Composition argument of the the complete removal process.
         * @param ocb [\b in ] OCB callback.
         * @return  Error   
         * @retval InvalidArgumentValue - obj is null.
         * @retval NotAllowed - Complete path covered by objects with predefined query only access!!!
         * \n
         * 
         */
        public Error DeleteChildObject(Object obj, Composition comp, OCB ocb)
        {
            // This overload requires ocb. comp may still be null.
            if (obj == null || ocb == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 925);
            }
            OMSp_managed_linux.OMSpWrapper.Composition __composition = (comp != null) ? comp.UnmanagedObject : null;
            return new Error(m_obj_ptr.DeleteChildObject(obj.UnmanagedObject, __composition, ocb.UnmanagedObject));
        }

        /*! @brief Sets and writes the passed value to the classified attribute at the passed address.
         *
         * \n
         * @param aid   [\b in ]  - Attribute Id.
         * @param value [\b in ]  - Value to be written.
         * \n
         * 
         * @return  Error   \n
         * @retval InvalidArgumentValue - value is null.
         * @retval AttributeNotClassified  - Attribute not classified.
         * @retval CannotAcquireLockForAttribute  - Attribute currently locked by another accessor.
         * @retval HandlerNotFound  - Attribute currently locked by another accessor.
         * @retval TypeError  - The value to write has incorrect type or format.
         * @retval IncompatibleValue  - The value to write has an incompatible range or expression constraint.
         * @retval ReadOnlyCausedByLink  - Attribute is write protected by an active link.
         * @retval ReadOnlyCausedByState  - Attribute is write protected by the current state of the attribute.
         * @retval AccessNotAllowed  - Access to protected attribute not allowed.
         * \n
         * @note 
         *    - For additional information, refer to the OMS 1200 Function Manual.
         *
         */
        public Error SetVariable(Aid aid, Value value)
        {
            // value is required. The write sends null for the OCB.
            if (value == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 935);
            }
            return new Error(m_obj_ptr.SetVariable(aid.AID, value.UnmanagedObject, null));
        }

        /*! @brief Set the value of an attribute.
         * 
         * The method setVariable sets the attribute, specified by the attribute ID at address "address"
         * of the receiver to the given value.
         * \n @n @b WARNING @n
         * It saves just the value of the passed OMSValue in OMSValue value of the OMSVariable.
         * It is not possible to set parts of an abstracted OMSValue!
         * 
         * @param aid   [\b in ]  - Attribute Id.
         * @param value [\b in]  - Value to be written.
         * @param ocb [\b in ]  - OCB call back object.
         * \n
         * 
         * @return  Error  \n
         * @retval InvalidArgumentValue - value is null or ocb is null.
         * @retval AttributeNotClassified  - Attribute not classified.
         * @retval CannotAcquireLockForAttribute  - Attribute currently locked by another accessor.
         * @retval HandlerNotFound  - Attribute currently locked by another accessor.
         * @retval TypeError  - The value to write has incorrect type or format.
         * @retval IncompatibleValue  - The value to write has an incompatible range or expression constraint.
         * @retval ReadOnlyCausedByLink  - Attribute is write protected by an active link.
         * @retval ReadOnlyCausedByState  - Attribute is write protected by the current state of the attribute.
         * @retval AccessNotAllowed  - Access to protected attribute not allowed.
         * \n
         * @note 
         * For information on Error see OMS 
         */
        public Error SetVariable(Aid aid, Value value, OCB ocb)
        {
            // Both value and ocb are required here.
            if (value == null || ocb == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 944);
            }

            return new Error(m_obj_ptr.SetVariable(aid.AID, value.UnmanagedObject, ocb.UnmanagedObject));
        }

        /*! @brief Sets the synchronization attribute.
         * 
         *The method sets the attribute identified by aid.
         *The value of the attribute is stored in the OMS+ database and also written to the associated external attribute value, which is part of the underlying automation system.
         *The caller blocks until the data has been written to the automation system.
         *
         * @param aid The attribute ID of the attribute whose value should be read.
         * @param value A placeholder for the attribute value. 
         * 
         * @return  Error  
         * \n
         * @retval OMS_OK                 - OMS_OK.
         * @retval OMS_ERR_NULL_POINTER   - Invalid Pointer.
         * @retval SnycVarNotAvailable  - Underlying enviroment not available for GetSyncVariable() access.
         * @retval TypeError            - Data type not supported. The underlying OMSVariable is created with a 
         * differenet OMSVARIANT type.
         * @retval AttributeNotClassified - Attribute not classified
         * @retval CannotAcquireLockForAttribute - Attribute currently locked by another accessor.
         * @retval HandlerNotFound - Attribute currently locked by another accessor.
         * @retval IncompatibleValue.
         * @retval ReadOnlyCausedByLink.
         * @retval ReadOnlyCausedByState. 
         * \n
         * @note 
         * For information on Error see OMS
         *
         *
         */
        public Error SetSyncVariable(Aid aid, Value value)
        {
            // value is required, as in SetVariable.
            if (value == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 953);
            }
            return new Error(m_obj_ptr.SetSyncVariable(aid.AID, value.UnmanagedObject));
        }

        /*! @brief Returns a value with the passed attribute identifier.
         *
         * 
         * \n
         * @param aid [\b in ] - The attribute The attribute ID of the passive association.
         * @param [\b out value]   - The value of the attribute (here a link).
         * \n
         * 
         * @return  Error   
         * @retval OMS_OK  - value is null.
         * @retval OMS_ERR_NULL_POINTER - value is null
         * @retval OMS_ERR_ATTRIBUTE_NOT_CLASSIFIED - Attribute not classified.
         * 
         * @retval OMS_ERR_CANNOT_ACQUIRE_LOCK_FOR_ATTRIBUTE  - Attribute currently locked by another accessor.
         * @retval OMS_HANDLER_NOT_FOUND - Attribute currently locked by another accessor.
         * \n
         * @note 
         * For information on Error see OMS 
         */
        public Error GetLink(Aid aid, Value value)
        {
            // value is required, because the native call writes the link into it.
            if (value == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 961);
            }
            return new Error(m_obj_ptr.GetLink(aid.AID, value.UnmanagedObject));
        }


        /*! @brief Retrieves a Class Object from the specified Rid.
         *
         * 
         * @param rid  [\b in ] - Rid in concern.
         * @param classReference [\b out]  - A reference to the class which has an instance identified by the Rid.
         * \n
         * 
         * @return  Error   
         * @retval OMS_OK - Class Object exists and is returned in the out parameter.
         * @retval OMS_ERR_CANNOT_GET_OBJECT - Object with specified Rid is not a class object.
         * @retval OMS_ERR_OBJECT_NOT_INITIALIZED  - Object still not initialized
         * @retval OMS_ERR_OBJECT_TO_BE_DELETED -  The method is not available for objects marked as to be deleted.
         * \n
         * @note 
         * For information on Error see OMS 
         */
        public Error GetClassFromID(uint rid, ref Class classReference)
        {
            // Looks up the class in namespace 0.
            return GetClassFromID(rid, 0, ref classReference);
        }

        /*! @brief Retrieves a Class Object from the specified Rid.
         *
         * 
         * @param rid  [\b in ] - Rid in concern.
         * @param classReference [\b out]  - A reference to the class which has an instance identified by the Rid.
         * \n
         * 
         * @return  Error   
         * @retval OMS_OK - Class Object exists and is returned in the out parameter.
         * @retval OMS_ERR_CANNOT_GET_OBJECT - Object with specified Rid is not a class object.
         * @retval OMS_ERR_OBJECT_NOT_INITIALIZED  - Object still not initialized
         * @retval OMS_ERR_OBJECT_TO_BE_DELETED -  The method is not available for objects marked as to be deleted.
         * \n
         * @note 
         * For information on Error see OMS 
         */
        public Error GetClassFromID(uint rid, uint namespaceID, ref Class classReference)
        {
            OMSp_managed_linux.OMSpWrapper.Class impl = new OMSp_managed_linux.OMSpWrapper.Class();
            long result = m_obj_ptr.GetClassFromID(rid, namespaceID, impl);
            // classReference is cleared before the result is checked, so on failure the caller
            // gets null. GetObjectFromID instead leaves its ref argument untouched.
            classReference = null;
            Error err = new Error(result);
            if (err.Failed)
            {
                classReference = null;
                impl.Dispose();
            }
            else
            {
                classReference = new Class(impl);
            }
            return err;
        }

        /*! @brief Retrieves the current state of the flags defined
         * by the bit mask flagMask of the receiver.
         * For a list with all predefined flags see the structure OMS::ObjectFlag.
         * @param flagMask [\b in ] - BYTE in which bits of flag are used. Exactly one bit must be set.     
         * @param value [\b out]  - The value of the flag
         * 
         * \n
         * @return  Error   
         * \n
         * @note 
         * for information on Error see OMS 
         */

        public Error GetFlag(uint flagMask, ref bool value)
        {
            return new Error(m_obj_ptr.GetFlag(flagMask, ref value));
        }



        /*! @brief Copies a prepared set of data from the passed object into the receiver.
         *
         * \n
         * @param obj   [\b in]  - The object from which the data has to be copied in the receiver.
         * \n
         * 
         * @return  Error - OMS_OK or OMS_ERR_INVALID_ARGUMENT_VALUE.
         * 
         * \n
         */

        virtual public Error SetObject(Object obj)
        {
            // The source has to carry a wrapper. An Object that is disposed or not yet set is
            // rejected.
            if (obj == null || obj.UnmanagedObject == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 997);
            }
            // A disposed receiver gets a fresh wrapper here, so SetObject also works on an
            // instance whose Dispose has already run.
            if (m_obj_ptr == null)
            {
                m_obj_ptr = new OMSp_managed_linux.OMSpWrapper.Object();
            }
            return new Error(m_obj_ptr.SetObject(obj.UnmanagedObject));
        }

        /*! @brief Returns the pointer to the unmanaged OMSp C++ representation.
         *
         * \n
         * @return  the unmanaged object
         */
        internal virtual OMSp_managed_linux.OMSpWrapper.Object UnmanagedObject
        {
            get { return m_obj_ptr; }
        }


        /*! @brief Loads the OMS+ file fileName into the object pointed by obj and overwrites the existing data in the receiving object..
         *
         * \n
         * @param fileName   [\b in ]  - The name of the file to load including its path.
         * @param obj   [\b out]  - An instance an object to store the loaded data in.
         * @param readFlags   [\b in ]  - Defines the file format and file coding (default is OMS_SIF_RF_DEFAULT).
         * \n
         * 
         * @return  Error  
         * \n
         * @retval OMS_OK   
         * @retval OMS_ERR_NULL_POINTER  -  m_obj_ptr is null or "obj" is not initialized correctly.
         * @retval OMS_ERR_OBJECT_ALREADY_INITIALIZED - m_obj_ptr has data in it. Destroy this object explicitly.
         * @retval OMS_ERR_FILE_OPEN  - Unable to open the file for save.
         * @retval OMS_ERR_FILE_CONTENT - Function storage.loadFromFile() tried to load a file format not supported by oms_storage package.
         * @retval OMS_ERR_NOT_IMPLEMENTED  - Intend to read an encrypted or signed OMS+ file.
         * @retval OMS_ERR_OUT_OF_MEMORY  - Object::loadFromFile() still has not enough virtual memory to load the file. This is an alert to the developer to enlarge the target system.
         * @retval OMS_ERR_INITIALIZATION     -  At minimum one of the class objects, derived from the object being de-externalized, has no specified handlers.
         * @retval OMS_ERR_FILE_READ  - Unable to read from the file.
         * @retval OMS_ERR_FILE_CLOSE  - Unbale to close the file.
         * @retval OMS_ERR_FILE_CONTENT  - The content of the file is broken.
         * @retval OMS_ERR_NOT_IMPLEMENTED  - Unsupported version.
         * 
         * \n
         * @note 
         */
        public Error LoadFromFile(string fileName, out Object obj, [Optional, DefaultParameterValue(StorageReadFlags.Default)] StorageReadFlags readFlags)
        {
            // obj is null on every early return and on failure.
            obj = null;
            if (m_obj_ptr == null)
            {
                return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, SourceFilePath, 1030);
            }
            if (fileName == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1033);
            }
            // The load target is a new, empty Object that belongs to the caller on success. On
            // failure it is disposed below.
            obj = new Object();
            byte[] byte_array = Value.StringToUTF8(fileName);
            // The byte count excludes the last byte of the array returned by StringToUTF8, so a
            // 6-byte array is passed with length 5. Every string handed over natively in this
            // class follows the same Length - 1 convention. readFlags travels as its ushort value.
            long result = m_obj_ptr.LoadFromFile(byte_array, (uint)(byte_array.Length - 1), obj.m_obj_ptr, (ushort)readFlags);
            Error err = new Error(result);
            if (err.Failed)
            {
                obj.Dispose();
                obj = null;
            }
            return err;
        }

        /*! @brief Removes a passive association to the specified target object.
         *
         * 
         * @param dstObject   [\b in ]  - Pointer the target object.
         *
         * 
         * @return  Error   
         * @retval OMS_ERR_NULL_POINTER - dstObject using invalid Pointer.
         * 
         * \n
         * @note 
         */
        public Error RemoveLink(Object dstObject)
        {
            // Forwards Aid 0 as the association id, as AddLink does.
            return RemoveLink(dstObject, new Aid(0));
        }

        /*! @brief Removes a passive association to the specified target object.
         *
         * 
         * @param dstObject   [\b in ]  - Pointer the target object.
         * 
         * @param aidLink [\b in ]  - The attribute ID of the passive association
         *
         * 
         * @return  Error   
         * @retval OMS_ERR_NULL_POINTER - dstObject using invalid Pointer.
         * 
         * \n
         * @note 
         */
        public Error RemoveLink(Object dstObject, Aid aidLink)
        {
            if (dstObject == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1056);
            }
            return new Error(m_obj_ptr.RemoveLink(dstObject.UnmanagedObject, aidLink.AID, null));
        }

        /*! @brief Removes a passive association to the specified target object.
         *
         * 
         * @param dstObject   [\b in ]  - Pointer the target object.
         * @param aidLink [\b in ]  - The attribute ID of the passive association
         * @param ocb [\b in ]  - OCB callback object.
         * 
         * @return  Error   
         * @retval OMS_OK - Objects was removed successfully.
         * 
         * @retval OMS_ERR_NULL_POINTER - dstObject using invalid Pointer or ocb is null.
         * 
         * \n
         * @note 
         */
        public Error RemoveLink(Object dstObject, Aid aidLink, OCB ocb)
        {
            // Same ocb checks as the AddLink overload with an OCB.
            if (dstObject == null || ocb == null || ocb.UnmanagedObject == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1065);
            }
            return new Error(m_obj_ptr.RemoveLink(dstObject.UnmanagedObject, aidLink.AID, ocb.UnmanagedObject));
        }

        /*! @brief Saves the object in an OMS+ file.
         * 
         * Saves the receiver to the OMS+ file with the file name given
         * by the parameter "fileName". The format version and coding of the OMS+
         * file will be as defined by the parameter "format". There are some default
         * parameters: The def_version is the current version.  The default for file format is SIF_F_UNFORMAT_SIGN.
         *
         * @param fileName [\b in]  - The name of the file to save including its path.
         * @param format [\b in]  - Defines the file format and file coding.
         * @param flags [\b in]  - Reserved (Relict from the Old OMS).
         * @param version [\b in]  - Defines the format version to use for the user data.
         *
         * @return  Error   
         */
        public Error SaveToFile(string fileName, [Optional, DefaultParameterValue(StorageFormat.Unformat)] StorageFormat format, [Optional, DefaultParameterValue(StorageWriteFlags.NoCompression)] StorageWriteFlags flags, [Optional]OMSVersion version)
        {
            if (fileName == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1078);
            }
            // Without a version, a default-constructed OMSVersion is sent rather than null.
            // SaveToBlob sends null instead.
            OMSp_managed_linux.OMSpWrapper.OMSVersion _version = new OMSp_managed_linux.OMSpWrapper.OMSVersion();
            if (version != null)
            {
                version.CopyOut(ref _version);
            }
            // Format and flags share one ushort through a bitwise OR, so their enum values have to
            // occupy distinct bits to stay separable. SaveToStream and CalculateLoadMemorySize
            // pass them as separate arguments instead.
            ushort _flags = (ushort)((ushort)format | (ushort)flags);
            byte[] byte_array = Value.StringToUTF8(fileName);
            // Same Length - 1 convention for the file name as in LoadFromFile.
            long result = m_obj_ptr.SaveToFile(byte_array, (uint)(byte_array.Length - 1), _version, _flags);
            if (version != null)
            {
                version.FreeMemory(_version);
            }
            return new Error(result);
        }

        /*! @brief Imports the complete data set from an OMS+ file fileName into the receiver. 
         *
         * \n
         * @param fileName [\b in] - The name of the file to save including its path.
         * @param obj [\b out] - Will point to the object containing the data from the loaded file.
         * @param placement [\b in] - Specifies the placement where receiver is insert. If set to NULL,
         * @param flags [\b in] - Defines the file format and file coding (default: SIF_F_UNFORMAT_SIGN), interpretes composition as child relation
         * 
         * \n
         * @return  Error   \n
         * @retval Error.InvalidArgumentValue - fileName is null.
         * @retval Error.NullPointer - Object not initialized correctly.       
         * @retval Error.FileOpenReading - Unable to open file for loading.
         * @retval Error.FileRead - Unable to read the input file.
         * @retval Error.FileClose - Unable to close the read file.
         * @retval Error.FileContent - Format version of the file is unknown.
         * @retval Error.NotImplemented - The file is encrypted, signed or has an unknown format.
         * @retval Error.FileContent -  The content of the file is broken.
         * \n
         *    - For additional information, refer to the OMS 1200 Function Manual.
         *
         * @note 
         * <span style=\"font-family:monospace;font-weight:bold\">Composition placements</span>
         * \n
         * |Flag                   | Description                             |
         * |------------------     | ------------------                      |
         * |SIF_F_PLACE_IN_COMP    | Default. Import the members of the source object in the passive composition named "ocb->aid". |
         * |SIF_F_APPEND_TO_END    | Force the members being appended at the end of the target composition. |
         * |SIF_F_PLACE_IN_CHILDRENCOMP    | Import the members of the source object in the "children" composition.|
         * \n
         * <span style=\"font-weight:bold\">Objects placements</span>
         * |Flag                       | Description |
         * |------------------         | ------------|
         * |PlacementAddDontCare       | Ok |
         * |PlacementAddToFront        | Ok |
         * |PlacementAddToEnd          | Ok |
         * |PlacementAddInFrontOf      | "relativeObject" is unchanged; "newObject" is placed in front of "relativeObject". |
         * |PlacementAddBehind         | "relativeObject" is unchanged; "newObject" is placed behind "relativeObject". |
         * |PlacementChangeToFront     | Change placement of the object to front immediately. |
         * |PlacementChangeToEnd       | Change placement of the object to end immediately. |
         * |PlacementChangeInFrontOf   | Change placement of "newObject" to in front of "relativeObject". |
         * |PlacementChangeBehind      | Change placement of "newObject" to behind "relativeObject". |
         */
        public Error ImportFromFile(string fileName, out Object obj, [Optional] ObjectPlacement? placement, [Optional, DefaultParameterValue(StorageReadFlags.Default)] StorageReadFlags flags)
        {
            // obj is null unless the import succeeds.
            obj = null;

            // Allocated here as the target the native import fills. It is wrapped on success and
            // disposed on failure.
            OMSp_managed_linux.OMSpWrapper.Object __obj = new OMSp_managed_linux.OMSpWrapper.Object();

            Error err = ImportFromFileInternal(fileName, placement, flags, ref __obj);
            if (err.Succeeded)
            {
                obj = new Object(__obj);
            }
            else
            {
                __obj.Dispose();
            }

            return err;
        }


        /*! @brief Imports the complete data set from an OMS+ file fileName into the receiver. 
         *
         * \n
         * @param fileName [\b in] - The name of the file to save including its path.
         * @param placement [\b in] - Specifies the placement where receiver is insert. If set to NULL,
         * @param flags [\b in] - Defines the file format and file coding. Interpretes composition as child relation
         * \n
         * 
         * @return  Error   \n
         * @retval Error.InvalidArgumentValue - fileName is null.
         * @retval Error.NullPointer - Object not initialized correctly.       
         * @retval Error.FileOpenReading - Unable to open file for loading.
         * @retval Error.FileRead - Unable to read the input file.
         * @retval Error.FileClose - Unable to close the read file.
         * @retval Error.FileContent - Format version of the file is unknown.
         * @retval Error.NotImplemented - The file is encrypted, signed or has an unknown format.
         * @retval Error.FileContent -  The content of the file is broken.
         * \n
         *    - For additional information, refer to the OMS 1200 Function Manual.
         *
         * @note 
         */
        public Error ImportFromFile(string fileName, [Optional] ObjectPlacement? placement, [Optional, DefaultParameterValue(StorageReadFlags.Default)] StorageReadFlags flags)
        {
            // This overload passes a null target, so no object is handed back and the only result
            // is the Error.
            OMSp_managed_linux.OMSpWrapper.Object __obj = null;
            return ImportFromFileInternal(fileName, placement, flags, ref __obj);
        }

        /// <summary>
        /// Shared by both ImportFromFile overloads. wobject may be null.
        /// </summary>
        private Error ImportFromFileInternal(string filename, ObjectPlacement? placement, StorageReadFlags flags, ref OMSp_managed_linux.OMSpWrapper.Object wobject)
        {
            if (m_obj_ptr == null)
            {
                return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, SourceFilePath, 1128);
            }
            if (filename == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1131);
            }
            ushort flag = (ushort)flags;
            OMSp_managed_linux.OMSpWrapper.ObjectPlacement _placement = new OMSp_managed_linux.OMSpWrapper.ObjectPlacement();
            // Placement sent when none is given. It differs from the default in
            // CreateChildObjectInternal.
            _placement.NewPosition = 4;
            _placement.RelativeObject = null;

            if (placement != null)
            {
                _placement.NewPosition = (int)placement.Value.NewPosition;
                _placement.RelativeObject = placement.Value.RelativeObject != null ? placement.Value.RelativeObject.UnmanagedObject : null;
            }
            byte[] byte_array = Value.StringToUTF8(filename);
            // Same Length - 1 convention as LoadFromFile. flags travels as ushort.
            return new Error(m_obj_ptr.ImportFromFile(byte_array, (uint)(byte_array.Length - 1), wobject, _placement, flag));
        }

        /*! @brief Returns the Rid of the receiver; checks that nobdy writes to the returned Rid.
         *
         * \n
         * @return  Rid - The RID of the receiver; 0 if object is not initialized.
         */
        public Rid RID
        {
            get
            {
                // Reads as 0 after Dispose instead of forwarding.
                if (m_obj_ptr == null)
                {
                    return new Rid(0);
                }
                return new Rid(m_obj_ptr.RID);
            }
        }

        /*! @brief Name stored in the receiver.
         *
         * \n
         * @return  string - Name of receiver or null if no name could be retrieved.
         */
        virtual public unsafe string Name
        {
            get
            {
                byte* name = null;
                uint len = 0;
                string m_name = null;
                // GetName returns non-zero when it has produced a string in name and len. Only
                // then is the buffer converted and released.
                if (m_obj_ptr.GetName(&name, ref len) != 0)
                {
                    m_name = Value.UTF8ToString(name, len);
                    // The release has to follow the conversion, because m_name is a managed copy
                    // made from this buffer.
                    OMSp_managed_linux.OMSpWrapper.Object.ReleaseString(name);
                }
                // null when GetName returned 0.
                return m_name;
            }
            set
            {
                byte[] byte_array = Value.StringToUTF8(value);
                // Same Length - 1 convention as for file names.
                m_obj_ptr.SetName(byte_array, (uint)(byte_array.Length - 1));
            }
        }

        /*! @brief Current object state of this OMSObject.
         * 
         * An "object state" in the context is different to an "ObjectState" of the OMS_Node.
         * While an "ObjectState" for example of an task describes the current execution state 
         * of a task. ObjectStates of OMSObjects a related to the internal 
         * configuration and runtime management of objects organized in the OMS-Datastore.m_objecState is 
         * stored  in the receiver; 
         * \n
         * @return  object_state_type -  The object state of the receiver; OBJSTATE_UNKNOWN
         * if object is uninitialized.
         */
        public ObjectStateType ObjectState
        {
            get { return (ObjectStateType)m_obj_ptr.ObjectState; }
        }

        /*! @brief Class of which the receiver is an instance of.
         *
         * \n
         * @return  Class - Class of receiver, null if object is not initialized.
         */
        public Class ClassObject
        {
            get
            {
                if (m_obj_ptr == null)
                {
                    return null;
                }
                // Each access creates a new Class wrapper, so two reads give two distinct
                // instances.
                OMSp_managed_linux.OMSpWrapper.Class ptr = new OMSp_managed_linux.OMSpWrapper.Class();
                // Non-zero means a class was returned into ptr. Otherwise the wrapper is disposed
                // and null is returned.
                if (m_obj_ptr.GetClassObject(ptr) != 0)
                {
                    return new Class(ptr);
                }
                else
                {
                    ptr.Dispose();
                    return null;
                }
            }
        }

        /*! @brief Object's parent; which is either a class or another OMSObject. 
         *
         * \n
         * @return  Object - Parent of receiver; null if object is not initialized.
         */
        public Object Parent
        {
            get
            {
                if (m_obj_ptr == null)
                {
                    return null;
                }
                // Each access creates a new Object wrapper. Object does not override equality
                // here, so two reads of Parent are never reference-equal, and RID is the value to
                // compare.
                OMSp_managed_linux.OMSpWrapper.Object impl = new OMSp_managed_linux.OMSpWrapper.Object();
                if (m_obj_ptr.GetParent(impl) != 0)
                {
                    return new Object(impl);
                }
                else
                {
                    impl.Dispose();
                    impl = null;
                    return null;
                }
            }
        }

        /*! @brief Checks whether the receiver's values must stay fixed throughout the system lifetime.
         * 
         * The FlagObjectNativeFixed flag represents the write protection for all the object attributes during the system runtime.
         * The access protection should not be restored after system reset.
         * Therefore the flag FlagObjectNativeFixed is defined at this place and not in MetadataAttributes.
         * 
         *
         * \n
         * @return  Bool - True - The object is fixed and write protected; False - The object is not fixed and can be modified.
         */
        public bool FlagObjectNativeFixed
        {
            get
            {
                return m_obj_ptr.FlagObjectNativeFixed;
            }
            set
            {
                m_obj_ptr.FlagObjectNativeFixed = value;
            }
        }

        /*! @brief Checks whether the receiver's foreign connectivity must be kept alive during the system lifetime.
         *
         * \n
         * @return  Bool - True - The native connection of the object will kept alive; False - The native connection of the object will be closed by object destructor.
         */
        public bool FlagObjectNativePlugged
        {
            get
            {
                return m_obj_ptr.FlagObjectNativePlugged;
            }
            set
            {
                m_obj_ptr.FlagObjectNativePlugged = value;
            }
        }

        /*! @brief Checks whether the receiver is in process of deletion.
         *
         * \n
         * @return  Bool - True - Receiver is to be deleted; False - otherwise; 
         */
        public bool FlagObjectMarkedForDeletion
        {
            get
            {
                return m_obj_ptr.FlagObjectMarkedForDeletion;
            }
        }

        /*! @brief Checks in which name the current objects exists or if its a native object.
         *
         * \n
         * @return  uint -  0 - The object is a native object; n - ID of namespace, the object exists in
         */
        public uint NamespaceID
        {
            get
            {
                return m_obj_ptr.NamespaceID;
            }
        }

        /*! @brief Checks whether the receiver is deleted logically (exists only in the passive state).
         *
         * \n
         * @return  Bool - True - The receiver stays in the passive state; False - The receiver was deleted physically.
         */
        public bool FlagObjectStatePassive
        {
            get
            {
                return m_obj_ptr.FlagObjectStatePassive;
            }
        }

        /*! @brief Client-Only mode flag.
         *
         * \n
         * @return  Bool -  True Reflects the internal OMS_FLAG.
         */
        public bool FlagObjectIsClientOnly
        {
            get
            {
                // A disposed Object reports false here and in the child-deleted and Locking* flags
                // below, instead of forwarding.
                if (m_obj_ptr == null)
                {
                    return false;
                }
                return m_obj_ptr.FlagObjectIsClientOnly;
            }
        }

        /*! @brief Reflects if a child has been marked for deleted.
         *
         * \n
         * @return  Bool -  True Reflects the internal OMS_FLAG.
         */
        public bool FlagObjectIsChildDeleted
        {
            get
            {
                if (m_obj_ptr == null)
                {
                    return false;
                }
                return m_obj_ptr.FlagObjectIsChildDeleted;
            }
        }

        /*! @brief Set in the process of a structure transfer.
         *
         * Is set if an object is currently processed to be transferred with DuplicateObject.
         * Used especially when objects are created and an existing object should be substituted.
         * \n
         * @return  Bool  - True reflects the internal OMS_FLAG.
         */
        public bool FlagObjectIsTryAcquireWriteLocked
        {
            get
            {
                if (m_obj_ptr == null)
                {
                    return false;
                }
                return m_obj_ptr.FlagObjectIsTryAcquireWriteLocked;
            }
        }

        /*! @brief  Locked for Deletion.
         *
         * Object is locked for deletion.Thread, if set by one thread, is waiting for unsetting when the property/management lock is acquired on that object by one thread.
         * using ObjectLockAgainstDeletion and OCBLockAgainstDeletion.
         * Some mechanism like LockingReleaseLockForDeletion
         * \n
         * @return  Bool  - True reflects the internal OMS_FLAG.
         */
        public bool LockingIsLockedForDeletion
        {
            get
            {
                if (m_obj_ptr == null)
                {
                    return false;
                }
                return m_obj_ptr.LockingIsLockedForDeletion;
            }
        }

        /*! @brief "Reserved" lock.
         */
        public bool LockingIsLockAgainstDeletion
        {
            get
            {
                if (m_obj_ptr == null)
                {
                    return false;
                }
                return m_obj_ptr.LockingIsLockAgainstDeletion;
            }
        }

        /*! @brief Reflects whether the object is write locked .
         */
        public bool LockingIsWriteLocked
        {
            get
            {
                if (m_obj_ptr == null)
                {
                    return false;
                }
                return m_obj_ptr.LockingIsWriteLocked;
            }
        }

        /*! @brief The bitmask "flags" consists of several status/control flags.
         *
         * \n
         * @return  uint  - 0 if the object is not initialized.
         */
        public uint Flags
        {
            set
            {
                // Writes to a disposed Object are ignored silently.
                if (m_obj_ptr != null)
                {
                    m_obj_ptr.Flags = value;
                }
            }
            get
            {
                // Reads as 0 after Dispose.
                if (m_obj_ptr == null)
                {
                    return 0;
                }
                else
                {
                    return m_obj_ptr.Flags;
                }
            }
        }

        /*! @brief Duplicates the receiver and all it's children by calling.
         *
         * \n
         * @param duplicateObject   [\b in]  -  Pointer to receive the duplicated Object.
         * @param deep   [\b in]  - deep is true then all children of receiver are duplicated; 
         *                           else only the basic attributes are duplicated and the
         *                           target Object is in the same state as an Object.createInstance() 
         * 
         * \n
         * @return  Error     
         * @retval OMS_OK  -  Object is duplicated.
         * @retval OMS_ERR_NULL_POINTER  - Receiver is not initialized or duplicatedObject ia a null pointer.
         * @retval OMS_ERR_NULL_POINTER  - Some child inside the receiver is an uninitialized object.
         * @retval OMS_ERR_INVALID_OBJECT_STATE  -  receiver is an instance of an abstract Class or is
         *                                  supposed to be deleted physically.
         * @retval OMS_ERR_CANNOT_GET_OBJECT  - Receiver or one of its children could not be duplicated.
         * \n
         * @note 
         * for information on Error see OMS 
         */
        public Error Duplicate(ref Object duplicatedObject, bool deep)
        {
            return Duplicate(ref duplicatedObject, deep, null, false);
        }

        /*! @brief Specifies a list of objects whose children should be trimmed.
         * 
         *  When Object.Duplicate() is called, only the default children of the object's class are duplicated.
         * Optional children are not automatically included.
         * This optional trimmer list allows Object.Duplicate() to specify extra ("optional") objects to be duplicated.
         * Duplicating child objects in this way is referred to as "trimming". The resulting trimmed object has a value of true for the
         * DUP_TRIMMED_FLAG flag. 
         * 
         * @param duplicatedObject   [\b in]  -  Pointer to receive the duplicated Object.
         * @param deep   [\b in]  - deep is true then all children of receiver are duplicated; 
         *                         else only the basic attributes are duplicated and the
         *                         target Object is in the same state as an Object.createInstance() 
         * @param trimmerList [\b in] - array of Aids, which contains child objects that should be duplicated too.
         * @param exlTrimmerList [\b in] - When flag is false the method does not duplicate the optional children
         *                                 it duplicates all this children.
         *                                 When flag is true it does not duplicate any optional children in the trimmerlist.
         *                                 
         * \n
         * @return  Error  - OMS_OK  -  Object is duplicated.
         * @retval OMS_ERR_NULL_POINTER  - Receiver is not initialized or duplicatedObject ia a null pointer.
         * @retval OMS_ERR_NULL_POINTER  - Some child inside the receiver is an uninitialized object.
         * @retval OMS_ERR_INVALID_OBJECT_STATE  -  receiver is an instance of an abstract Class or is
         *                                  supposed to be deleted physically.
         * @retval OMS_ERR_CANNOT_GET_OBJECT  - Receiver or one of its children could not be duplicated. \n
         * \n
         * @note 
         * for information on Error see OMS 
         */
        public Error Duplicate(ref Object duplicatedObject, bool deep, uint[] trimmerList, bool exlTrimmerList)
        {
            // The receiver is checked before the target wrapper is allocated, so nothing is
            // created for a disposed Object.
            if (m_obj_ptr == null)
            {
                return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, SourceFilePath, 1354);
            }
            OMSp_managed_linux.OMSpWrapper.Object impl = new OMSp_managed_linux.OMSpWrapper.Object();
            // A null trimmerList is sent as count 0 with a null array. Otherwise the count is the
            // array length, so a list of 3 ids sends 3.
            long result = m_obj_ptr.Duplicate(impl, deep, (trimmerList == null) ? 0 : ((uint)trimmerList.Length), trimmerList, exlTrimmerList);
            Error err = new Error(result);
            // duplicatedObject changes only on success. On failure the caller's reference is kept.
            if (err.Succeeded)
            {
                duplicatedObject = new Object(impl);
            }
            else
            {
                impl.Dispose();
            }
            return new Error(result);
        }

        /*! @brief Sets a user defined Rid for the receiver object.
         * 
         * Use this method with care. It is strongly recommended to not
         * use this feature if not absolutely necessary that the Rid has to
         * have a predefined value.
         * Please be aware to guarantee Rid uniqueness by yourself.
         * \n
         * @param rid   [\b in]  -  option rid for the object.
         * 
         * \n
         * @return  Error     
         * @retval OMS_OK  -  ID is set. 
         * @retval OMS_ERR_DUPLICATE_RID  - Object already has Rid other than OMS_RID_UNDEFINED.
         * @retval OMS_ERR_RESERVED_RID   -  RID is reserved for OMS internal use.
         * \n
         * @note 
         * for information on Error see OMS 
         */
        public Error SetRID(Rid rid)
        {
            return new Error(m_obj_ptr.SetRID(rid.RID));
        }

        /*! @brief Retrieves all the links pointing to objects that do not currently exist.
         * 
         * Any ObjectLinks returned will correspond to those IDREF links that were NOT resolved
         * when the user called LoadFromFile. This is because the target objects were not loaded in the same file as the source objects.
         * This function is especially useful when user wants to resolve these links. Resolution can be done by loading these external
         * files into the system and then calling AddIncompleteLinks and passing this list of ObjectLinks. usage.
         * \n
         * @return  IncompleteLink[]  - all the links pointing to objects that do not currently exist; null if there are none or in case of error.
         */
        public unsafe IncompleteLink[] GetIncompleteLinks()
        {
            uint size = 0;
            IntPtr unmanagedList = m_obj_ptr.GetIncompleteLinks(ref size);

            // A zero count and a null pointer both give null, so a caller cannot tell an empty
            // result from a failed call. On this path DeleteIncompleteLinks is not called.
            if (size == 0 || unmanagedList == IntPtr.Zero)
            { //fail or empty list
                return null;
            }

            IncompleteLink[] managedExternalLinks = new IncompleteLink[size];
            // Pointer walk over the native result. The native call fills size with the number of
            // entries and returns the start of a contiguous block of that many
            // IncompleteLink.__Internal records. Each record carries its own RIDList pointer and
            // RIDListCount. __new_ptr advances one record per outer iteration, so entry i is read
            // at the base address plus i records. For size 3 the loop reads records 0, 1 and 2 and
            // stops.
            OMSp_managed_linux.OMSpWrapper.IncompleteLink.__Internal* __new_ptr = (OMSp_managed_linux.OMSpWrapper.IncompleteLink.__Internal*)unmanagedList.ToPointer();

            for (uint i = 0; i < size; i++)
            {
                managedExternalLinks[i] = new IncompleteLink();
                managedExternalLinks[i].AIDLink = new Aid(__new_ptr->AIDLink);
                // There is one managed RidNS per native entry. An RIDListCount of 0 gives an empty
                // array, never null.
                managedExternalLinks[i].RIDList = new RidNS[__new_ptr->RIDListCount];

                // Each entry has its own RID list. RidPtr starts at that entry's RIDList and
                // advances one RidNS record per inner iteration.
                OMSp_managed_linux.OMSpWrapper.RidNS.__Internal* RidPtr = (OMSp_managed_linux.OMSpWrapper.RidNS.__Internal*)__new_ptr->RIDList.ToPointer();

                for (uint j = 0; j < __new_ptr->RIDListCount; j++)
                {
                    // RidNS elements are written field by field, in place in the array. This only
                    // works because RidNS is a value type. With a reference type, each element
                    // would still be null at this point.
                    managedExternalLinks[i].RIDList[j].RID = (RidPtr)->RID;
                    managedExternalLinks[i].RIDList[j].NamespaceID = (RidPtr)->NamespaceID;
                    RidPtr++;
                }
                __new_ptr++;
            }

            // Releases the native list that was walked above. It has to stay after both loops,
            // because __new_ptr and RidPtr point into it. The returned managed array holds only
            // copied values and no pointers into that list.
            OMSp_managed_linux.OMSpWrapper.IncompleteLink.DeleteIncompleteLinks(unmanagedList);

            return managedExternalLinks;
        }

        /*! @brief Adds the given links to the local subtree resolving them by passed objects.
         * 
         * Any link that has a target object in the local subtree removes these objects from the
         * returned list. This function is especially used when trying to resolve links of type IDREF and EulerObject
         * which link the local object external to it by passing a group of external links. 
         *
         * @param external_links   [\b in]  -  an array of external package to be resolved.
         * 
         * \n
         * @return  Error 
         * @retval Error.InvalidArgumentValue  - if 'external_links' is null.      
         * @retval  Error.INCOMPLETE_LINKS_NOT_RESOLVED  — if the link cannot be resolved or the
         * object containing the link has no handler.
         * \n
         * @note 
         * null items are omitted.
         */
        public unsafe Error AddIncompleteLinks(IncompleteLink[] external_links)
        {
            if (external_links == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1407);
            }

            int i, j;
            int links_size = external_links.Length;
            // An empty array is accepted. It returns a default Error without any native call.
            if (links_size == 0)
            {
                return new Error();
            }

            for (i = 0; i < links_size; i++)
            {
                IncompleteLink external_link = external_links[i];
                // Null entries, entries with a null RIDList and entries with an empty RIDList are
                // skipped silently instead of being rejected. Only entries with at least one RID
                // reach the native side.
                if (external_link != null && external_link.RIDList != null)
                {
                    //external link is OK, add it
                    int rid_count = external_link.RIDList.Length;
                    if (rid_count != 0)
                    {
                        // The managed RID/namespace pairs are copied into the native record
                        // layout, so they can be handed over as one contiguous block together with
                        // their count.
                        OMSp_managed_linux.OMSpWrapper.RidNS.__Internal[] rids = new OMSp_managed_linux.OMSpWrapper.RidNS.__Internal[rid_count];
                        for (j = 0; j < rid_count; j++)
                        {
                            rids[j].RID = external_link.RIDList[j].RID;
                            rids[j].NamespaceID = external_link.RIDList[j].NamespaceID;
                        }
                        // Pinning keeps the GC from moving rids while the native call reads it.
                        // The address is only guaranteed to stay fixed inside this block.
                        fixed (OMSp_managed_linux.OMSpWrapper.RidNS.__Internal* rids_local = rids)
                        {
                            long returnValue = m_obj_ptr.AddIncompleteLink(external_link.AIDLink.AID, (uint)rid_count, (IntPtr)(void*)rids_local);
                            Error err = new Error(returnValue);
                            // Processing stops at the first failing link and returns its error.
                            // Links added by earlier iterations are not undone. Example: with five
                            // links where the third fails, the first two stay added and the last
                            // two are never sent.
                            if (err.Failed)
                            {
                                return err;
                            }
                        }
                    }
                }
            }

            return new Error();
        }


        /*! @brief Writes the receiver including its contens into a new store.
         * 
         * 
         * @param driveName   [\b in]  -  drive number.
         * @param format   [\b in]  - flag to indentify if read and write encrypting the data.
         * @param flags   [\b in]  - flage.
         * 
         * \n
         * @return  Error     
         */
        public Error WriteStore(string driveName, StorageFormat format, StorageWriteFlags flags)
        {
            // Uses a fresh Storage for each call and hands this Object over as the source.
            Storage stor_ptr = new Storage();
            return stor_ptr.WriteStore(driveName, this, format, flags);
        }

        /*! @brief Reads a store and writes the value into the receiver.
         *
         * \n
         * @param driveName   [\b in]  -  drive number.
         * 
         * \n
         * @return  Error     
         */
        public Error ReadStore(string driveName)
        {
            // Always reads with StorageReadFlags.Default.
            Storage stor_ptr = new Storage();
            return stor_ptr.ReadStore(driveName, this, StorageReadFlags.Default);
        }

        /*! @brief Reads a store using a specific version and writes the value into the receiver.
         *
         * \n
         * @param driveName   [\b in]  -  drive number.
         * @param version   [\b in]  - storage Version.
         * 
         * \n
         * @return  Error     
         */
        public Error ReadStoreVersion(string driveName, OMSVersion version)
        {
            // The version is passed to Storage unchanged, including null.
            Storage stor_ptr = new Storage();
            return stor_ptr.ReadStoreVersion(driveName, this, version);
        }

        /*! @brief Retrieves the Struct object with the specified Rid.
         * 
         * @param rid   [\b in]  -  Rid of the seached struct object.
         * @param structReference   [\b out]  - A reference to the struct with the valid Rid.
         * 
         * \n
         * @return Error  
         * @retval OMS_OK  -  Struct is successfully returned.
         * @retval OMS_ERR_CANNOT_GET_OBJECT  - Struct object with the passed Rid has not been found.
         * @retval OMS_ERR_OBJECT_NOT_INITIALIZED  -  Struct still not initialized.
         * @retval OMS_ERR_OBJECT_TO_BE_DELETED  - Struct is pending to be deleted.
         * \n
         * @note 
         */
        public Error GetStructFromID(uint rid, ref Struct structReference)
        {

            // Cleared up front as in GetClassFromID, so a failed lookup yields null.
            structReference = null;

            OMSp_managed_linux.OMSpWrapper.Struct impl = new OMSp_managed_linux.OMSpWrapper.Struct();
            long result = m_obj_ptr.GetStructFromID(rid, impl);
            Error err = new Error(result);
            if (err.Failed)
            {
                impl.Dispose();
            }
            else
            {
                structReference = new Struct(impl);
            }
            return err;
        }

        /*! @brief Retrieves the Struct object with the specified Rid.
         * 
         * @param rid   [\b in]  -  Rid of the seached struct object.
         * @param namespaceID   [\b in]  - ID of the namespace in which the struct is placed.
         * @param structReference   [\b out]  - A reference to the struct with the valid Rid.
         * 
         * \n
         * @return Error 
         * @retval OMS_OK  -  Struct is successfully returned.
         * @retval OMS_ERR_CANNOT_GET_OBJECT  - Struct object with the passed Rid has not been found.
         * @retval OMS_ERR_OBJECT_NOT_INITIALIZED  -  Struct still not initialized.
         * @retval OMS_ERR_OBJECT_TO_BE_DELETED  - Struct is pending to be deleted.
         * \n
         * @note 
         */
        public Error GetStructFromID(uint rid, uint namespaceID, ref Struct structReference)
        {
            // Same handling as the overload without a namespace.
            structReference = null;

            OMSp_managed_linux.OMSpWrapper.Struct impl = new OMSp_managed_linux.OMSpWrapper.Struct();
            long result = m_obj_ptr.GetStructFromID(rid, namespaceID, impl);
            Error err = new Error(result);
            if (err.Failed)
            {
                impl.Dispose();
            }
            else
            {
                structReference = new Struct(impl);
            }
            return err;
        }

        /*! @brief Switches on the lock preventing the deletion of the receiver.
         *
         * \n
         * @return  Error     
         */
        public Error LockingAcquireLockAgainstDeletion()
        {
            return new Error(m_obj_ptr.LockingAcquireLockAgainstDeletion());
        }

        /*! @brief Switches off the Lock Against Deletion of the receiver.
         *
         * \n
         * @return  Error  
         */
        public Error LockingReleaseLockAgainstDeletion()
        {
            return new Error(m_obj_ptr.LockingReleaseLockAgainstDeletion());
        }

        /*! @brief Calculates the memory, in a byte, the receiver will consum
         * if it is completly duplicated including all its parts.
         *
         * \n
         * @param size   [\b out]  -  size Indicating the memory including all children objects.
         * @param format   [\b in]  -  format type.
         * @param flags   [\b in]  -  write flags.
         * \n
         * @return  Error    
         */
        public Error CalculateLoadMemorySize(out uint size, StorageFormat format, StorageWriteFlags flags)
        {
            // size is initialized so that the out parameter is defined on failure. The native call
            // then writes into it by ref.
            size = 0;
            return new Error(m_obj_ptr.CalculateLoadMemorySize(ref size, (ushort)format, (ushort)flags));
        }

        /// <summary>
        /// Native-to-managed write bridge used by SaveToStream. It copies count bytes starting at
        /// buffer + offset into a new array and passes that array with offset 0, so the managed
        /// writer never sees the native offset. Example: offset 16 and count 100 copy native bytes
        /// 16 to 115 into array[0..99].
        /// </summary>
        unsafe public void MyWriteDelegate(byte* buffer, int offset, int count)
        {
            byte* start_ptr = buffer + offset;
            byte[] array = new byte[count];
            // A count of 0 copies nothing and still calls the writer, with an empty array.
            System.Runtime.InteropServices.Marshal.Copy(new IntPtr(start_ptr), array, 0, count);
            m_write_delegate(array, 0, count);
        }

        /// <summary>
        /// Native-to-managed read bridge used by LoadFromStream. The managed reader fills a new
        /// array of count bytes starting at index 0. Only the readCount bytes it reports are copied
        /// to buffer + offset, and that count goes back to the native side. Example: count 4096
        /// with 1000 bytes read copies 1000 bytes and returns 1000.
        /// </summary>
        unsafe public int MyReadDelegate(byte* buffer, int offset, int count)
        {
            byte[] managed_buf = new byte[count];
            // A reader returning 0, as Stream.Read does at end of stream, copies nothing and
            // reports 0. readCount has to stay within 0..count, because Marshal.Copy throws for a
            // negative length or one beyond managed_buf.
            int readCount = m_read_delegate(managed_buf, 0, count);
            byte* start_ptr = buffer + offset;
            System.Runtime.InteropServices.Marshal.Copy(managed_buf, 0, new IntPtr(start_ptr), readCount);
            return readCount;
        }

        public delegate int ReadDelegate(byte[] buffer, int offset, int count);
        public delegate void WriteDelegate(byte[] buffer, int offset, int count);

        /// <summary>
        /// The caller's read and write callbacks are kept per instance, because the bridge methods
        /// take the callback from these fields and not from a parameter. A later SaveToStream or
        /// LoadFromStream on the same Object replaces the stored callback.
        /// </summary>
        WriteDelegate m_write_delegate;
        ReadDelegate m_read_delegate;

        /*! @brief Saves the receiver to a stream as OMSSIF.
         * 
         * 
         * @param writeStream   [\b in]  -  Reference to the Write-Stream implementation.
         * @param format   [\b in]  -  Defines the file format and coding of the OMS+ .MAP file.
         * @param flags   [\b in]  -  Reserved.
         * @param version   [\b in]  -  Defines the current version of the .MAP files which should be saved.
         * @param maxChunkLen   [\b in]  - Not used any more (Old, used to reserve virtual memory).
         * \n
         * @return  Error     
         * @retval OMS_OK  -  Successfully saved the structure .
         * @retval OMS_ERR_FILE_OPEN_WRITING  - Can not open Stream.
         * @retval OMS_ERR_IO_WRITE  - Cannot write any data because an error occured in Stream.
         * \n
         * @note 
         * for information on ErrorCode see Omsenums.h
         */
        public Error SaveToStream(Stream writeStream, [Optional, DefaultParameterValue(StorageFormat.Unformat)] StorageFormat format, [Optional, DefaultParameterValue(StorageWriteFlags.NoCompression)] StorageWriteFlags flags, [Optional, DefaultParameterValue(null)] OMSVersion version, [Optional, DefaultParameterValue(0u)] uint maxChunkLen)
        {
            // Stream.Write becomes the write callback. The stream is only written through
            // MyWriteDelegate, never flushed or closed here.
            WriteDelegate writeDeleg = new WriteDelegate(writeStream.Write);
            return SaveToStream(writeDeleg, format, flags, version, maxChunkLen);
        }

        /*! @brief Saves the receiver to a stream as OMSSIF.
         * 
         * 
         * @param writeDeleg   [\b in]  -  a C# delegate for writing into the stream.
         * @param format   [\b in]  -  Defines the file format and coding of the OMS+ .MAP file.
         * @param flags   [\b in]  -  Reserved.
         * @param version   [\b in]  -  Defines the current version of the .MAP files which should be saved.
         * @param maxChunkLen   [\b in]  - Not used any more (Old, used to reserve virtual memory).
         * \n
         * @return  Error     
         * @retval OMS_OK  -  Successfully saved the structure .
         * @retval OMS_ERR_INVALID_ARGUMENT_VALUE  - Null values for deleg.
         * @retval OMS_ERR_IO_WRITE  - Cannot write any data because an error occured in Stream.
         * \n
         * @note 
         * for information on ErrorCode see Omsenums.h
         */
        unsafe public Error SaveToStream(WriteDelegate writeDeleg, [Optional, DefaultParameterValue(StorageFormat.Unformat)] StorageFormat format, [Optional, DefaultParameterValue(StorageWriteFlags.NoCompression)] StorageWriteFlags flags, [Optional, DefaultParameterValue(null)] OMSVersion version, [Optional, DefaultParameterValue(0u)] uint maxChunkLen)
        {

            if (writeDeleg == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1554);
            }

            // Has to be set before the native call, since MyWriteDelegate invokes m_write_delegate
            // when the native side writes.
            m_write_delegate = writeDeleg;
            // This bridge over MyWriteDelegate is what the native side calls. The caller's
            // delegate is only reached through the field set above.
            OMSp_managed_linux.OMSpWrapper.Object.WriteDelegate wDeleg = new OMSp_managed_linux.OMSpWrapper.Object.WriteDelegate(MyWriteDelegate);
            OMSp_managed_linux.OMSpWrapper.OMSVersion _version = new OMSp_managed_linux.OMSpWrapper.OMSVersion();
            // Without a version, a default-constructed OMSVersion is sent instead of null.
            if (version != null)
            {
                version.CopyOut(ref _version);
            }
            // maxChunkLen is passed through unchanged. Format and flags travel as separate ushort
            // values, unlike SaveToFile.
            long result = m_obj_ptr.SaveToStream(wDeleg, (ushort)format, (ushort)flags, _version, maxChunkLen);
            // Keeps wDeleg referenced until the native save has returned, so the GC cannot collect
            // the bridge during the call.
            GC.KeepAlive(wDeleg);
            if (version != null)
            {
                version.FreeMemory(_version);
            }
            return new Error(result);
        }

        /*! @brief Loads from an OMS+ stream into the object pointed by objLoad.
         * 
         * 
         * @param readStream   [\b in]  -  Reference to the C# Read-Stream implementation.
         * @param objLoad   [\b out]  -  a reference to an OMSl object(the True representation of the OMSs object).
         * @param flags   [\b in]  -  Defines the stream content (default StorageReadFlags.Default).
         * @param maxChunkLen   [\b in]  - Not used any more (Old, used to reserve virtual memory).
         * \n
         * @return  Error   
         * @retval OMS_OK  - returns the loaded object, all children objects have been loaded recursively.
         * @retval OMS_ERR_CANNOT_GET_OBJECT  - Stream format does not match the required one.
         * @retval OMS_ERR_NOT_IMPLEMENTED — Loader of a specific format not configured.
         * \n
         * @note 
         * for information on ErrorCode see Omsenums.h
         */
        public Error LoadFromStream(Stream readStream, out Object objLoad, [Optional, DefaultParameterValue(StorageReadFlags.Default)] StorageReadFlags flags, [Optional, DefaultParameterValue(0u)] uint maxChunkLen)
        {
            objLoad = null;
            // Stream.Read becomes the read callback. The stream is only read here, never closed or
            // repositioned.
            ReadDelegate readDeleg = new ReadDelegate(readStream.Read);
            return LoadFromStream(readDeleg, out objLoad, flags, maxChunkLen);
        }

        /*! @brief Loads from an OMS+ stream into the object pointed by objLoad.
         * 
         * 
         * @param readDeleg   [\b in]  -  a C# delegate for reading into the stream.
         * @param objLoad   [\b out]  -  a reference to an OMSl object(the True representation of the OMSs object).
         * @param flags   [\b in]  -  Defines the stream content (default OMS_SIF_OT_READ_OPENED).
         * @param maxChunkLen   [\b in]  - Not used any more (Old, used to reserve virtual memory).
         * \n
         * @return  Error  
         *                        - succeeded: the content of the object has been loaded from the Stream
         *                        - failed: "objLoad" contains no valid object.
         * \n
         * @note 
         * for information on ErrorCode see Omsenums.h
         */
        unsafe public Error LoadFromStream(ReadDelegate readDeleg, out Object objLoad, [Optional, DefaultParameterValue(StorageReadFlags.Default)] StorageReadFlags flags, [Optional, DefaultParameterValue(0u)] uint maxChunkLen)
        {
            // objLoad is null on every early return.
            objLoad = null;

            if (m_obj_ptr == null)
            {
                return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, SourceFilePath, 1593);
            }

            if (readDeleg == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1596);
            }

            // Same ordering as in SaveToStream: MyReadDelegate reads the field, so it is stored
            // before the native load starts.
            m_read_delegate = readDeleg;
            OMSp_managed_linux.OMSpWrapper.Object.ReadDelegate rDeleg = new OMSp_managed_linux.OMSpWrapper.Object.ReadDelegate(MyReadDelegate);
            // A new, empty Object is the load target. It is disposed and nulled below if the load
            // fails, so objLoad is non-null only on success.
            objLoad = new Object();

            long result = m_obj_ptr.LoadFromStream(rDeleg, objLoad.m_obj_ptr, (ushort)flags, maxChunkLen);

            Error err = new Error(result);

            if (err.Failed)
            {
                objLoad.Dispose();
                objLoad = null;
            }


            //By calling GC.KeepAlive, the Garbage Collector will not release the garbage
            //collectable delegate. This is done, because the unmanaged code calls a 
            //backward handler defined in the garbage collected managed class
            GC.KeepAlive(rDeleg);
            return err;
        }

        /*! @brief Returns the parent of the receiver as guarded object.
         *
         * \n
         * @param objectGuarded   [\b out]  - The object the will be associated with the parent.
         * 
         * \n
         * @return  Error   \n
         * @retval OMS_OK - Task completed.
         * @retval OMS_ERR_CANNOT_GET_OBJECT - Parent Object not available.
         * @retval OMS_ERR_OBJECT_NOT_INITIALIZED - Object not initialized polpelry
         * @retval OMS_ERR_OBJECT_TO_BE_DELETED - Object flaged for deletion polpelry.
         */
        public Error GetParent(ref GuardedObject objectGuarded)
        {
            // Unlike the Parent property, failure is reported through the Error, and objectGuarded
            // keeps its previous value.
            OMSp_managed_linux.OMSpWrapper.GuardedObject impl = new OMSp_managed_linux.OMSpWrapper.GuardedObject();
            long result = m_obj_ptr.GetParent(impl);
            Error err = new Error(result);
            if (err.Succeeded)
            {
                objectGuarded = new GuardedObject(impl);
            }
            else
            {
                impl.Dispose();
            }
            return err;
        }

        /*! @brief Acquire the lock preventing the deletion of the object.
         *
         * 
         * @param ridLockForDeletionObj   [\b in]  -  The Rid of the object till where the lock shall
         *        be propagated for all composition children.
         * \n
         * @return  Error where Error.OK means the lock has been acquired.
         * \n
         * @note 
         */
        public Error LockingTryAcquireLockForDeletion(Rid ridLockForDeletionObj)
        {
            return new Error(m_obj_ptr.LockingTryAcquireLockForDeletion(ridLockForDeletionObj.RID));
        }

        /*! @brief Returns a Counter which indicates how often the object is Locked.
         *
         * \n
         * @return  ushort     
         */
        public ushort LockingCounterLockForDeletion
        {
            get
            {
                return m_obj_ptr.LockingCounterLockForDeletion;
            }

        }

        /*! @brief Release the lock preventing the deletion of the object.
         * 
         * 
         * @param ridLockForDeletionObject   [\b in]  -  The Rid of the object till where the lock shall
         *        be propagated for all composition children.
         * \n
         * @return  Error     
         */
        public Error LockingReleaseLockForDeletion(Rid ridLockForDeletionObject)
        {
            return new Error(m_obj_ptr.LockingReleaseLockForDeletion(ridLockForDeletionObject.RID));
        }

        /*! @brief Acquire the lock for write access of the object.
         *
         * \n
         * @return  Error     
         */

        public Error LockingTryAcquireWriteLock()
        {
            return new Error(m_obj_ptr.LockingTryAcquireWriteLock());
        }

        /*! @brief Returns a Counter which indicates how often the object is write Locked.
         * 
         * \n
         * @return  ushort     
         */
        public ushort LockingCounterWriteLock
        {
            get
            {
                return m_obj_ptr.LockingCounterWriteLock;
            }

        }

        /*! @brief Release the lock for write access of the object, the last call releases the lock.
         * 
         * \n
         * @return  Error     
         */
        public Error LockingReleaseWriteLock()
        {
            return new Error(m_obj_ptr.LockingReleaseWriteLock());
        }

        /*! @brief Acquire the lock for read access of the object.
         * 
         * \n
         * @return  Error     
         */
        public Error LockingTryAcquireReadLock()
        {
            return new Error(m_obj_ptr.LockingTryAcquireReadLock());
        }

        /*! @brief Returns TRUE if the object is read locked.
         *
         * \n
         * @return  bool     
         */
        public bool LockingIsReadLocked
        {
            get
            {
                return m_obj_ptr.LockingIsReadLocked;
            }
        }

        /*! @brief Release the lock for read access of the object, the last call releases the lock.
         *
         * \n
         * @return  Error     
         */
        public Error LockingReleaseReadLock()
        {
            return new Error(m_obj_ptr.LockingReleaseReadLock());
        }

        /*! @brief Switches on the lock preventing the deletion of the receiver and all all children (prerecursive)
         * 
         * The methods replaces the un-conditional wait to switch on
         * "Local Lock Against Deletion"
         * Switches on the "Local Lock Against Deletion", and any action that Locks the object/children
         * (write/read/delete/atom) is abandoned for this subtree.
         * \n
         * @return  Error     
         */
        public Error LockingAcquireTreeLockAgainstDeletion()
        {
            return new Error(m_obj_ptr.LockingAcquireTreeLockAgainstDeletion());
        }

        /*! @brief Switches off the "Local Lock Against Deletion" of the receiver and all all children.
         * 
         * \n
         * @return  Error     
         */
        public Error LockingReleaseTreeLockAgainstDeletion()
        {
            return new Error(m_obj_ptr.LockingReleaseTreeLockAgainstDeletion());
        }

        /*! @brief Returns TRUE if a object is "Tree-Locked" for deletion, i.e.=the switch is set.
         * 
         * Special case: If the return value is TRUE, then the object has been Tree-Locked
         * by another thread.<br>
         * This is an immediate check - no wait.<br>
         * 
         * \n
         * @return  bool     
         * @retval True - The object or one of the child objects has acquired the "Local Lock Against Deletion".
         * @retval False - Otherwise.
         */
        public bool LockingIsTreeLockAgainstDelete
        {
            get
            {
                return m_obj_ptr.LockingIsTreeLockAgainstDelete;
            }

        }

        /*! @brief Returns a Counter which indicates how often the object believes it is "Tree-Locked" for deletion.
         * 
         * During a Tree-Lock the use of CountTreeLockAgainstDeletion should be very small
         *(this start the Tree-Lock and all this methods following CountTreeLockAgainstDeletion are
         * really fast) or not even possible couse of the abandon of Lock(write/read/delete/atom).
         * \n
         * @return  byte     
         */
        public byte LockingCounterTreeLockAgainstDeletion
        {
            get
            {
                return m_obj_ptr.LockingCounterTreeLockAgainstDeletion;
            }
        }

        /*! @brief Returns a Counter which indicates how often the object believes is compleatly "Lock Against Deletion".
         * 
         * \n
         * @return  ushort     
         */
        public ushort LockingCounterLockAgainstDeletion
        {
            get
            {
                return m_obj_ptr.LockingCounterLockAgainstDeletion;
            }

        }

        /*! @brief Returns a Counter which indicates how often the object is locally "Lock Against Deletion".
         *
         * \n
         * @return  byte     
         */
        public byte LockingCounterLocalLockAgainstDeletion
        {
            get
            {
                return m_obj_ptr.LockingCounterLocalLockAgainstDeletion;
            }

        }

        /*! @brief Returns TRUE if a object is a proxy.
         *
         * \n
         * @return  bool     
         */
        public bool IsProxyObject
        {
            get
            {
                return m_obj_ptr.IsProxyObject;
            }
        }

        /*! @brief Gets or sets the FlagObjectDistributed flag.
         */
        public bool FlagObjectDistributed
        {
            get
            {
                return m_obj_ptr.FlagObjectDistributed;
            }
            set
            {
                m_obj_ptr.FlagObjectDistributed = value;
            }
        }

        /*! @brief Gets or sets the root flag of this distributed component.
         */
        public bool FlagObjectDistributedRoot
        {
            get
            {
                return m_obj_ptr.FlagObjectDistributedRoot;
            }
            set
            {
                m_obj_ptr.FlagObjectDistributedRoot = value;
            }
        }

        /*! @brief Allows to request the FlagObjectInSeparateFile of this entity.
         *
         * 
         * \n
         * @param idx    [\b in]  - index to Flag_ObjectInSeparateFile.
         * 
         * \n
         * @return  bool  - true 
         * - FlagObjectInSeparateFile 
         * 
         * 
         */
        public bool get_FlagObjectInSeparateFile(byte idx)
        {
            return m_obj_ptr.GetFlagObjectInSeparateFile(idx);
        }

        /*! @brief Allows to set the FlagObjectInSeparateFile of this entity.
         *
         * 
         * \n
         * @param idx    [\b in ]  - index to Flag_ConnectionFlags.
         * @param value  [\b in ]  -  true - Flag_ObjectInSeparateFile 
         * 
         * 
         * 
         * \n
         */
        public void set_FlagObjectInSeparateFile(byte idx, bool value)
        {
            m_obj_ptr.SetFlagObjectInSeparateFile(idx, value);
        }

        /*! @brief Local perspective: Are all instances configured (i.e. by the configuration file or initialized by a config application using the OMS API)?
         * 
         * 
         * Indicates that the local configuration state (according its owned, configured attributes) is set.
         *
         * \n
         * @return  bool   - true - The attribute has the value OMS_CS_COMPLETE
         *                 - false 
         * 
         * \n
         */
        public bool IsConfiguredLocal
        {
            get
            {
                return m_obj_ptr.IsConfiguredLocal;
            }
        }

        /*! @brief Global perspective: Are all members and instances (by using this message copied through the architecture) configured?
         * 
         * 
         * Indicates that the configuration state of members and instances of a class in the distributed system (not only the values of the
         * owned, configured attributes) is set.
         *
         * \n
         * @return  bool   - true - The attribute has the value OMS_CS_COMPLETE
         *                 - false 
         * 
         * \n
         */
        public bool IsConfiguredComplete
        {
            get
            {
                return m_obj_ptr.IsConfiguredComplete;
            }
        }

        /*! @brief Provides the bitset of the ConfiguredState attribute.
         *
         * \n
         * \note
         * - The bitset is not a standard attribute. It is only a set of flags.
         * 
         * 
         * @param none
         * \n
         * @return Bitset64  bitset64
         * \n
         */
        public Bitset64 GetConfiguredState()
        {
            return new Bitset64(m_obj_ptr.ConfiguredState);
        }



        /*! @brief Strictly locks the object for reading or writing for one or more subject branches.
         * 
         * Requests the object for exclusive access. Only one thread at a time can acquire the object for exclusive access.
         * 
         * \n
         * @param lockingStrategy   [\b in]  - Describes the subject branch(es) which object needs for execute.
         * 
         * \n
         * @return  Error     
         * @retval OMS_OK  - Locking has been executed successfully.
         * @retval OMS_ERR_API  - Parameter error. Strategy already active or the strategy is not in the ordered strategy queue.
         * @retval OMS_ERR_NULL_POINTER  - object not initialized.
         * @retval OMS_ERR_INVALID_OBJECT_STATE  - object to be deleted.
         * \n
         * @note 
         * for information on Omsenums.h
         */
        public Error LockingAcquireWriteLock(LockingStrategy lockingStrategy)
        {
            // A null strategy is rejected locally. Otherwise its unmanaged object is passed as is.
            if (lockingStrategy == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1793);
            }
            return new Error(m_obj_ptr.LockingAcquireWriteLock(lockingStrategy.UnmanagedObject));
        }

        /*! @brief Strictly locks the object for reading for one or more subject branches.
         * 
         * Requests the object for non exclusive write access. Multiple threads/lockingstrategies can acquire the object for
         * non exclusive access.
         * 
         * \n
         * @param lockingStrategy   [\b in]  - Describes the subject branch(es) which object needs for execute.
         * 
         * \n
         * @return  Error     
         * @retval OMS_OK  - Locking has been executed successfully.
         * @retval OMS_ERR_API  - Parameter error. Strategy already active or the strategy is not in the ordered strategy queue.
         * @retval OMS_ERR_NULL_POINTER  - object not initialized.
         * @retval OMS_ERR_INVALID_OBJECT_STATE  - object to be deleted.
         * \n
         * @note 
         * for information on Omsenums.h
         */
        public Error LockingAcquireReadLock(LockingStrategy lockingStrategy)
        {
            if (lockingStrategy == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1801);
            }
            return new Error(m_obj_ptr.LockingAcquireReadLock(lockingStrategy.UnmanagedObject));
        }

        /*! @brief Strictly locks the object for deletion.
         * 
         * Requests a locking for deletion for this object.
         * 
         * \n
         * @param lockingStrategy   [\b in]  - Describes the subject branch(es) which object needs for execute.
         * 
         * \n
         * @return  Error     
         * @retval OMS_OK  - Locking has been executed successfully.
         * @retval OMS_ERR_API  - Parameter error. Strategy already active or the strategy is not in the ordered strategy queue.
         * @retval OMS_ERR_NULL_POINTER  - object not initialized.
         * @retval OMS_ERR_INVALID_OBJECT_STATE  - object to be deleted.
         * \n
         * @note 
         * for information on Omsenums.h
         */
        public Error LockingAcquireLockForDeletion(LockingStrategy lockingStrategy)
        {
            if (lockingStrategy == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1809);
            }
            return new Error(m_obj_ptr.LockingAcquireLockForDeletion(lockingStrategy.UnmanagedObject));
        }

        /*! @brief Checks if a specified LockingStrategy is among thoses that have been activated.
         *
         * 
         * \n
         * @param lockingStrategy   [\b in]  - Strategy to be search for
         * 
         * \n
         * @return  bool     
         * @retval True The object was associated with the corresponding lock.
         * @retval False   - if the lockingStrategy argument is null or not in the running list.
         * \n
         * @note 
         * for information on Omsenums.h
         */
        public bool LockingIsLockingStrategyActive(LockingStrategy lockingStrategy)
        {
            // A null strategy gives false instead of an error.
            if (lockingStrategy == null)
            {
                return false;
            }
            return m_obj_ptr.LockingIsLockingStrategyActive(lockingStrategy.UnmanagedObject);
        }

        /*! @brief Releases the lock of the receiver in order to be used by other threads.
         * 
         * Indicates that the object is not used anymore for exclusive access.
         * Now the lock of another strategy can be acquired.
         * \n
         * @param lockingStrategy   [\b in]  - Defines the subject branch(es) which object needs for execute.
         * 
         * \n
         * @return  Error     
         * @retval OMS_OK  - Locking has been released successfully.
         * @retval OMS_ERR_API  - Strategy is not ordered or it is ordered but not active.
         * @retval OMS_ERR_NULL_POINTER  - object not initialized.
         * \n
         * @note 
         * for information on Omsenums.h
         */
        public Error LockingReleaseWriteLock(LockingStrategy lockingStrategy)
        {
            if (lockingStrategy == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1825);
            }
            return new Error(m_obj_ptr.LockingReleaseWriteLock(lockingStrategy.UnmanagedObject));
        }

        /*! @brief Releases the atom lock of the receiver in order to be used by other threads.
         * 
         * Indicates that the object is not used anymore for non-exclusive access.
         * Now the lock of another strategy can be acquired.
         * \n
         * @param lockingStrategy   [\b in]  - Defines the subject branch(es) which object needs for execute.
         * 
         * \n
         * @return  Error     
         * @retval OMS_OK  - Locking has been released successfully.
         * @retval OMS_ERR_API  - Strategy is not ordered or it is ordered but not active.
         * @retval OMS_ERR_NULL_POINTER  - object not initialized.
         * \n
         * @note 
         * for information on Omsenums.h
         */
        public Error LockingReleaseReadLock(LockingStrategy lockingStrategy)
        {
            if (lockingStrategy == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1833);
            }
            return new Error(m_obj_ptr.LockingReleaseReadLock(lockingStrategy.UnmanagedObject));
        }

        /*! @brief Releases the deletion lock of the receiver in order to be used by other threads.
         * 
         * Indicates that the object is not going to be deleted.
         * Now the lock of another strategy can be acquired.
         * \n
         * @param lockingStrategy   [\b in]  - Defines the subject branch(es) which object needs for execute.
         * 
         * \n
         * @return  Error     
         * @retval OMS_OK  - Locking has been released successfully.
         * @retval OMS_ERR_API  - Strategy is not ordered or it is ordered but not active.
         * @retval OMS_ERR_NULL_POINTER  - object not initialized.
         * \n
         * @note 
         * for information on Omsenums.h
         */
        public Error LockingReleaseLockForDeletion(LockingStrategy lockingStrategy)
        {
            if (lockingStrategy == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1841);
            }
            return new Error(m_obj_ptr.LockingReleaseLockForDeletion(lockingStrategy.UnmanagedObject));
        }

        /*! @brief Check if a specified LockingStrategy is in the ordered list of strategies that is waiting for the lock.
         *
         * 
         * \n
         * @param lockingStrategy   [\b in]  - Describes the path of objects to lock exclusively.
         * 
         * \n
         * @return  bool     
         * @retval True The object was associated with the corresponding lock.
         * @retval False  - if the lockingStrategy argument is null or not in the waiting queue.
         * \n
         * @note 
         * for information on Omsenums.h
         */
        public bool LockingIsLockingStrategyInQueue(LockingStrategy lockingStrategy)
        {
            // A null strategy gives false instead of an error, as in
            // LockingIsLockingStrategyActive.
            if (lockingStrategy == null)
            {
                return false;
            }

            return m_obj_ptr.LockingIsLockingStrategyInQueue(lockingStrategy.UnmanagedObject);
        }

        /*! @brief Remove a Strategy from the list of ordered lock methods associated to the object.
         *
         * A strategy is removed if and only if it is being ordered or active for this object and
         * OMS_STR is set.
         * 
         * \n
         * @param lockingStrategy   [\b in]  - Describes the lock method to remove.
         * 
         * \n
         * @return  Error     
         * @retval OMS_OK The strategy was removed.
         * @retval OMS_ERR_INVALID_ARGUMENT_VALUE  - lockingStrategy is null.
         * \n
         * @note 
         * for information on Error see OMS 
         */
        public Error LockingRemoveLockingStrategy(LockingStrategy lockingStrategy)
        {
            if (lockingStrategy == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1857);
            }
            return new Error(m_obj_ptr.LockingRemoveLockingStrategy(lockingStrategy.UnmanagedObject));
        }

        /*! @brief Checks if it has a lock method currently active.
         *
         * At a given instant, only one lock method strategy is active for a given object.
         * \n
         * @return  LockingStrategy -  The pointer to the Lock Method Strategy active for this object if
         * there is one or null otherwise.
         * \n
         * @note 
         */

        public LockingStrategy LockingGetActiveLockingStrategy()
        {
            // Returns null both when no strategy is active and when the query fails. The wrapper
            // allocated for the answer is disposed in that case.
            OMSp_managed_linux.OMSpWrapper.LockingStrategy impl = new OMSp_managed_linux.OMSpWrapper.LockingStrategy(false);
            if (!m_obj_ptr.LockingGetActiveLockingStrategy(impl))
            {
                impl.Dispose();
                return null;
            }
            return new LockingStrategy(impl);
        }



        /*! @brief Reads the attribute values specified in "aidList" and stores them in "valueList".
         *
         * 
         * @param aidList [\b in ]  - Array with the attribute IDs.
         * @param valueList [\b out]  - Array receiving each value specified with the corresponding index in
         *  "aidList" parameter. "valueList" can not be null, otherwise the method returns error.
         * 
         * \n
         * @return  Error     
         * \n
         * @retval Error  -  OMS_OK  Task completed
         * @retval Error, InvalidArgumentValue  -  The parameters aidList OR valueList are null. 
         * @retval Error, ObjectStateReal  -  The method is not available for objects in real state. 
         * @retval Error, OMS_ERR_OBJECT_TO_BE_DELETED  - The method is not available for objects marked as to be deleted. 
         * @retval Error, AccessNotAllowed  - Only acessor EXTERNAL_CALL_ACCESSOR is allowed.
         * @retval Error, CannotAcquireLockForAttribute  - Attribute currently locked by another accessor. 
         * @retval Error, HandlerNotFound   - External method not registered or not configured. 
         */
        public Error GetMultiVariables(Aid[] aidList, Value[] valueList)
        {
            // valueList has to have at least aidList.Length slots. On success each slot is
            // overwritten with a new Value, so Values the caller placed there are replaced, not
            // filled.
            if (aidList == null || valueList == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1880);
            }
            return GetMultiVariablesHelper(aidList, valueList, null);
        }

        /*! @brief Reads the attribute values specified in "aidList" and stores them in "valueList".
         * 
         * @param aidList [\b in ]  - Array with the attribute IDs.
         * @param valueList [\b out]  - Newly created array receiving each value specified with the corresponding index in
         *  "aidList" parameter.
         * @param ocb   [\b in ]  -The OCB object.
         * 
         * \n
         * @return  Error
         * @retval OMS_OK - No errors.
         * @retval Error, InvalidArgumentValue - The parameters aidList OR ocb are null. 
         * @retval Error, ObjectStateReal - The method is not available for objects in real state. 
         * @retval OMS_ERR_OBJECT_TO_BE_DELETED - The method is not available for objects marked as to be deleted. 
         * @retval Error, AccessNotAllowed - Only acessor EXTERNAL_CALL_ACCESSOR is allowed.
         * @retval Error, CannotAcquireLockForAttribute - Attribute currently locked by another accessor. 
         * @retval Error, HandlerNotFound - External method not registered or not configured. 
         */
        public Error GetMultiVariables(Aid[] aidList, ref Value[] valueList, OCB ocb)
        {
            if (aidList == null || ocb == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1889);
            }
            // Allocates a fresh array sized to aidList. On failure its slots remain null.
            valueList = new Value[aidList.Length];
            return GetMultiVariablesHelper(aidList, valueList, ocb);
        }

        /// <summary>
        /// Shared by both GetMultiVariables overloads, with aidList and valueList already non-null.
        /// An empty aidList sends count 0 with empty arrays.
        /// </summary>
        private Error GetMultiVariablesHelper(Aid[] aidList, Value[] valueList, OCB ocb)
        {
            uint[] __aidList = new uint[aidList.Length];
            // One fresh native Value per id, at the same index as that id.
            OMSp_managed_linux.OMSpWrapper.Value[] __valueList = new OMSp_managed_linux.OMSpWrapper.Value[aidList.Length];
            for (int i = 0; i < aidList.Length; i++)
            {
                __aidList[i] = aidList[i].AID; //create array for c++
                __valueList[i] = new OMSp_managed_linux.OMSpWrapper.Value();
            }

            long result = m_obj_ptr.GetMultiVariables((uint)aidList.Length, __aidList, __valueList, (ocb != null) ? ocb.UnmanagedObject : null);
            Error err = new Error(result);
            for (int i = 0; i < aidList.Length; i++)
            {
                // The outcome is all or nothing per call. On success slot i receives the value for
                // aidList[i]. On failure every temporary Value is disposed and valueList is left
                // untouched.
                if (err.Succeeded)
                {
                    valueList[i] = new Value(__valueList[i]); //copy c++ array to managed array
                }
                else
                {
                    __valueList[i].Dispose();
                }
            }
            return err;
        }

        /*! @brief Sets the attribute values specified in "aidList" by providing the corresponding values in "valueList".
         *
         * @param aidList [\b in ]  - Array with the attribute IDs.
         * @param valueList [\b in]  - Array containing each value  specified with the corresponding index in
         *  "aidList" parameter. The parameters "aidList" and "valueList" must not be null and the same length, otherwise the method returns
         *  an error. Attribute IDs of 0 and null values are rejected as well.
         * 
         * \n
         * @return  Error     
         * \n
         * @retval OMS_OK   -  Task completed.
         * @retval OMS_ERR_INVALID_ARGUMENT_VALUE   - Arrays of different dimensions or NULL. 
         * @retval OMS_ERR_ATTRIBUTE_NOT_CLASSIFIED  - An attribute is not classified. 
         * @retval OMS_ERR_CANNOT_ACQUIRE_LOCK_FOR_ATTRIBUTE  - An attribute is currently locked by another accessor. 
         * @retval OMS_ERR_HANDLER_NOT_FOUND   - The External method is not registered or not configured. 
         * @retval OMS_ERR_TYPE  - An attribute to write would have incorrect type or format. 
         * @retval OMS_ERR_VALUE  - An attribute to write have incorrect value. 
         * @retval OMS_ERR_CONSTRAINT  -  An attribute to write have not matching constraints. 
         * @retval OMS_ERR_READ_ONLY_CAUSED_BY_LINK  - An Attribute is write protected by an active link. 
         * @retval OMS_ERR_READ_ONLY_CAUSED_BY_STATE  - An Attribute is write protected by its state.
         * @retval OMS_ERR_ACCESS_NOT_ALLOWED  - Attempt of using an external access on RES_WRITE attributes.
         * @retval OMSException::Id::OMS_ERR_NEXT_VERSION_RESTRICTED_PROPERTY_NOT_ALLOWED - Setting restricted properties with #m_nextVersion is set is detected.
         *  \n
         * @note 
         */
        public Error SetMultiVariables(Aid[] aidList, Value[] valueList)
        {
            // Null arrays, differing lengths, zero ids and null values are all checked in the
            // helper.
            return SetMultiVariablesHelper(aidList, valueList, null);
        }

        /*! @brief Sets the attribute values specified in "aidList" by providing the corresponding values in "valueList".
         *
         * 
         * @param aidList [\b in ]  - Array with the attribute IDs.
         * @param valueList [\b in]  - Array containing each value  specified with the corresponding index in
         *  "aidList" parameter. The parameters "aidList" and "valueList" must not be null and the same length, otherwise the method returns
         *  an error. Attribute IDs of 0 and null values are rejected as well.
         * 
         * @param ocb [\b in]  - The OCB object. Must not be null, otherwise the function will return an error.
         * 
         * \n
         * @return  Error  
         * \n
         * @retval OMS_OK   -  Task completed.
         * @retval OMS_ERR_INVALID_ARGUMENT_VALUE   - Arrays of different dimensions or NULL. 
         * @retval OMS_ERR_ATTRIBUTE_NOT_CLASSIFIED  - An attribute is not classified or NULL. 
         * @retval OMS_ERR_CANNOT_ACQUIRE_LOCK_FOR_ATTRIBUTE  - An attribute is currently locked by another accessor. 
         * @retval OMS_ERR_HANDLER_NOT_FOUND   - The External method is not registered or not configured. 
         * @retval OMS_ERR_TYPE  - An attribute to write would have incorrect type or format. 
         * @retval OMS_ERR_VALUE  - An attribute to write have incorrect value. 
         * @retval OMS_ERR_CONSTRAINT  -  An attribute to write have not matching constraints. 
         * @retval OMS_ERR_READ_ONLY_CAUSED_BY_LINK  - An Attribute is write protected by an active link. 
         * @retval OMS_ERR_READ_ONLY_CAUSED_BY_STATE  - An Attribute is write protected by its state.
         * @retval OMS_ERR_ACCESS_NOT_ALLOWED  - Attempt of using an external access on RES_WRITE attributes.
         * @retval OMSException::Id::OMS_ERR_NEXT_VERSION_RESTRICTED_PROPERTY_NOT_ALLOWED - Setting restricted properties with #m_nextVersion is set is detected.
         *  \n
         * @note 
         */
        public Error SetMultiVariables(Aid[] aidList, Value[] valueList, OCB ocb)
        {
            // ocb is checked here, and the remaining arguments in the helper.
            if (ocb == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1928);
            }
            return SetMultiVariablesHelper(aidList, valueList, ocb);
        }

        private Error SetMultiVariablesHelper(Aid[] aidList, Value[] valueList, OCB ocb)
        {
            // Everything is validated before any native call, so bad input writes nothing.
            // Example: 3 ids with 2 values are rejected, as is an id of 0 or a null value at any
            // index.
            if (aidList == null || valueList == null || aidList.Length != valueList.Length)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1936);
            }

            for (int i = 0; i < aidList.Length; i++)
            {
                if (aidList[i].AID == 0)
                {
                    return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1943);
                }
                if (valueList[i] == null)
                {
                    return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1947);
                }
            }

            uint[] __aidList = new uint[aidList.Length];
            OMSp_managed_linux.OMSpWrapper.Value[] __valueList = new OMSp_managed_linux.OMSpWrapper.Value[aidList.Length];
            for (int i = 0; i < aidList.Length; i++)
            {
                __aidList[i] = aidList[i].AID; //create array for c++
                // The array holds the caller's own unmanaged Value objects, not copies of them.
                __valueList[i] = valueList[i].UnmanagedObject;
            }

            return new Error(m_obj_ptr.SetMultiVariables((uint)aidList.Length, __aidList, __valueList, (ocb != null) ? ocb.UnmanagedObject : null));
        }

        /*! @brief Saves the memory content into a blob.
         *
         * 
         * @param blob [\b in]  - Will contain the memory image upon a successfull return.
         * \n
         * @return  Error     
         * @retval OMS_OK  -  Task completed..
         * @retval OMS_ERR_INVALID_ARGUMENT_VALUE   - blob is null. 
         * @retval OMS_ERR_OUT_OF_MEMORY  - Insufficient system memory. 
         * \n
         * @note
         *  - By saving to memory, the 1200 system restores all the values from memory, even those which one does not want to be restored.
         *    It is therefore recommended to use this method with care. For example, when a component is replaced, a write-back to memory with the goal to avoid reconfiguring the whole
         *    system (energy). In such cases, it is important to remove all unwanted attributes before writing back the object with SaveToBlob.
         */
        public Error SaveToBlob(Blob blob)
        {
            // Saves without a version, which the overload forwards as null.
            return SaveToBlob(blob, null);
        }

        /*! @brief Saves the memory content into a blob.
         * 
         * It is possible to store multiple versions of the external data format in the system at the same time.
         * The data model of the OMS internal database is only fixed at build time according to the standard configuration,
         * but it can be written in several ways and restored versions. In this way, the version can one day be changed in the data format.
         * For more information see documentation on ObjectSaveVersionToMemoryReg::ObjectSaveVersionToMemoryReg(Object*,OA_MethodHandlerRef,OA_Version,AccessMethod,ExternalizeFormat) "ObjectSaveVersionToMemoryReg"
         * in oms_regstrationntools.h and  on the intermediate format in the OMS-internal header files.
         * 
         * @param blob [\b in]  - Will contain the memory image upon a successfull return.
         * @param version [\b in]  - Defines the version  to use when storing the object.
         * \n
         * @return  Error     
         * @retval OMS_OK  -  Task completed..
         * @retval OMS_ERR_INVALID_ARGUMENT_VALUE   - blob is null. 
         * @retval OMS_ERR_OUT_OF_MEMORY  - Insufficient system memory. 
         * \n
         * @note
         *  - By saving to memory, the 1200 system restores all the values from memory, even those which one does not want to be restored.
         *    It is therefore recommended to use this method with care. For example, when a component is replaced, a write-back to memory with the goal to avoid reconfiguring the whole
         *    system (energy). In such cases, it is important to remove all unwanted attributes before writing back the object with SaveToBlob.
         */
        public Error SaveToBlob(Blob blob, OMSVersion version)
        {
            if (blob == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 1972);
            }

            // A null version is forwarded as null, unlike SaveToFile and SaveToStream, which send
            // a default-constructed OMSVersion.
            OMSp_managed_linux.OMSpWrapper.OMSVersion ptr = null;
            if (version != null)
            {
                ptr = new OMSp_managed_linux.OMSpWrapper.OMSVersion();
                // CopyOut fills the newly allocated wrapper version.
                version.CopyOut(ref ptr);
            }

            long result = m_obj_ptr.SaveToBlob(blob.UnmanagedBlob, ptr);
            if (version != null)
            {
                version.FreeMemory(ptr);
            }
            return new Error(result);
        }

        /*! @brief Loads the receiver from memory into an Oms object.
         *
         * 
         * @param blob [\b in]  - The blob containing the memory image.
         * @param obj [\b out]  - Will point to the object containing the data from the blob.
         * \n
         * @return  Error     
         * @retval InvalidArgumentValue - blob is null.
         * \n
         * @note
         *  - By saving to memory, the 1200 system restores all the values from memory, even those which one does not want to be restored.
         *    It is therefore recommended to use this method with care. For example, when a component is replaced, a write-back to memory with the goal to avoid reconfiguring the whole
         *    system (energy). In such cases, it is important to remove all unwanted attributes before writing back the object with SaveToBlob.
         */
        public Error LoadFromBlob(Blob blob, ref Object obj)
        {
            // Placement defaults to PlacementAddDontCare with no relative object.
            ObjectPlacement _placement = new ObjectPlacement();
            _placement.NewPosition = PlacementHint.PlacementAddDontCare;
            _placement.RelativeObject = null;
            return LoadFromBlob(blob, ref obj, _placement);
        }

        /*! @brief Loads the data in memory in to an OMSObject .
         *
         * Loads object from  OMS+ format data blob.
         * \n
         * @param blob [\b in ]  - Will contain the memory image upon a successfull return.
         * @param obj [\b out ]  - A reference to an OMSObject, either an empty one compatible to the format of the blob
         *   or a NULL pointer, which indicates inheritance constraints or placement. Uppon a successfull return obj will reference
         *   the object containing the contents of the blob.
         * @param placement [\b in ]  - Specifies where to insert the new object. If specified to NULL, newObject is replaced with
         *   relativeObject. The old object properties are not deleted, but will stay linked - which means that it still can be
         *   accessed via the attribute ID and the RID.
         * \n
         * @return  Error     
         * @retval Error.InvalidArgumentValue - blob is null.
         * @retval Error.NotImplemented/NotAvailable - Specified OMSObject has inheritance from an unsupported object.
         * @retval OMS_ERR_NULL_POINTER - No valid object was passed.
         * @retval OMS_ERR_OUT_OF_MEMORY  - Insufficient heap.
         * \n
         * @note
         *  - By saving to memory, the 1200 system restores all the values from memory, even those which one does not want to be restored.
         *    It is therefore recommended to use this method with care. For example, when a component is replaced, a write-back to memory with the goal to avoid reconfiguring the whole
         *    system (energy). In such cases, it is important to remove all unwanted attributes before writing back the object with SaveToBlob.
         *  - Only the serialized object and its child hierarchy is loaded into obj. If that specifies an external reference, 
         *    then that has to be resolved by the caller, i.e. by loading the external reference object.
         *    If the Blob does not contain the Rid of the object, a new Rid will be created and assigned.
         */
        public Error LoadFromBlob(Blob blob, ref Object obj, ObjectPlacement placement)
        {
            // The placement is converted before the blob check. A null blob still returns
            // InvalidArgumentValue without a native call.
            OMSp_managed_linux.OMSpWrapper.ObjectPlacement _placement = new OMSp_managed_linux.OMSpWrapper.ObjectPlacement();
            _placement.NewPosition = (int)placement.NewPosition;
            _placement.RelativeObject = (placement.RelativeObject != null) ? placement.RelativeObject.UnmanagedObject : null;
            if (blob == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 2003);
            }
            OMSp_managed_linux.OMSpWrapper.Object impl = new OMSp_managed_linux.OMSpWrapper.Object();
            long result = m_obj_ptr.LoadFromBlob(blob.UnmanagedBlob, impl, _placement);
            Error err = new Error(result);
            // obj changes only on success. On failure the temporary wrapper is disposed.
            if (err.Failed)
            {
                impl.Dispose(true);
            }
            else
            {
                obj = new Object(impl);
            }
            return err;
        }

        /*! @brief Imports the data in memory into an OMSObject .
         * 
         * @param blob [\b in ]  - Will contain the memory image upon a successfull return.
         * @param obj [\b out ]  - A reference to an OMSObject, either an empty one compatible to the format of the blob
         *   or a NULL pointer, which indicates inheritance constraints or placement. Uppon a successfull return obj will reference
         *   the object containing the contents of the blob.
         * @param placement [\b in ]  - Specifies where to insert the new object. If specified to NULL, newObject is replaced with
         *   relativeObject. The old object properties are not deleted, but will stay linked - which means that it still can be
         *   accessed via the attribute ID and the RID.
         * \n
         * @return  Error     
         * @retval Error.InvalidArgumentValue - blob is null.
         * @retval Error.NotImplemented/NotAvailable - Specified OMSObject has inheritance from an unsupported object.
         * @retval OMS_ERR_NULL_POINTER - No valid object was passed.
         * @retval OMS_ERR_OUT_OF_MEMORY  - Insufficient heap.
         * \n
         * @note
         *  - By saving to memory, the 1200 system restores all the values from memory, even those which one does not want to be restored.
         *    It is therefore recommended to use this method with care. For example, when a component is replaced, a write-back to memory with the goal to avoid reconfiguring the whole
         *    system (energy). In such cases, it is important to remove all unwanted attributes before writing back the object with SaveToBlob.
         *  - Only the serialized object and its child hierarchy is loaded into obj. If that specifies an external reference, 
         *    then that has to be resolved by the caller, i.e. by loading the external reference object.
         *    If the Blob does not contain the Rid of the object, a new Rid will be created and assigned.
         */
        public Error ImportFromBlob(Blob blob, ref Object obj, [Optional] ObjectPlacement? placement)
        {
            if (blob == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFilePath, 2019);
            }
            if (m_obj_ptr == null)
            {
                return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, SourceFilePath, 2022);
            }
            // has_placement tells the native side whether _placement carries caller data. Without
            // a placement, the default-constructed struct is sent and flagged as absent.
            bool has_placement = false;
            OMSp_managed_linux.OMSpWrapper.ObjectPlacement _placement = new OMSp_managed_linux.OMSpWrapper.ObjectPlacement();
            if (placement != null)
            {
                has_placement = true;
                _placement.NewPosition = (int)placement.Value.NewPosition;
                _placement.RelativeObject = (placement.Value.RelativeObject != null) ? placement.Value.RelativeObject.UnmanagedObject : null;
            }
            OMSp_managed_linux.OMSpWrapper.Object impl = new OMSp_managed_linux.OMSpWrapper.Object();
            long result = m_obj_ptr.ImportFromBlob(blob.UnmanagedBlob, impl, _placement, has_placement);
            Error err = new Error(result);
            // obj is left unchanged on failure, as in LoadFromBlob.
            if (err.Failed)
            {
                impl.Dispose(true);
            }
            else
            {
                obj = new Object(impl);
            }
            return err;
        }

        /*! @brief Sets a parent for passive structures
         *
         * This method enables creation of passive structure objects with an assigned parent,
         * while they are not elements of a composition.
         *
         * \n
         * @param parentObject   [\b in]  - Containing the parent object of the this object.
         * 
         * \n
         * @return  Error     
         */
        public Error SetPassiveParent(Object parentObject)
        {
            // A null parent, or one without a wrapper, yields NullPointer instead of the
            // InvalidArgumentValue used by the other argument checks.
            if (parentObject == null || parentObject.UnmanagedObject == null)
            {
                return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, SourceFilePath, 2047);
            }
            return new Error(m_obj_ptr.SetPassiveParent(parentObject.UnmanagedObject));
        }
    }
}
