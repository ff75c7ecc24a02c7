/*
 * Managed iterator over the object model, passing every call to one wrapper Iterator created in
 * the constructor. A caller first starts a walk with one of the Init methods: children of an
 * object, a class's variable types, its associations or compositions, a tree scan, or the links of
 * an object along an association end. The caller then reads the matching Current property and
 * advances with Next. Each Init checks its managed arguments here and returns InvalidArgumentValue
 * before touching the wrapper; otherwise the wrapper's return code becomes an Error. Each Current
 * property builds an empty wrapper object, lets the wrapper fill it, and wraps it only on a
 * non-zero result.
 */
using OMSp_managed_linux.OMSpWrapper;
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    public class Iterator : IDisposable
    {
        /// <summary>
        /// Set in the constructor and nulled by Dispose(true). The Current properties test it for
        /// null, but Next, ResetIterator, CleanupIterator and the Init methods dereference it
        /// directly, so they must not be called after Dispose.
        /// </summary>
        private OMSp_managed_linux.OMSpWrapper.Iterator m_iter_ptr;

        public Iterator()
        {
            m_iter_ptr = new OMSp_managed_linux.OMSpWrapper.Iterator();
        }

        ~Iterator()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Releases the wrapper only when called from Dispose; the finalizer path leaves it
        /// untouched. A repeated call returns early on the null field.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_iter_ptr == null)
                return;

            if (disposing)
            {
                m_iter_ptr.Dispose(true);
                m_iter_ptr = null;
            }
        }

        /// <summary>
        /// Passes straight to the wrapper with no state check; what it advances over is set by the
        /// last Init call.
        /// </summary>
        public void Next()
        {
            WrapperIterator.Next();
        }

        /// <summary>
        /// Returns null after Dispose or when the wrapper reports zero. For example, if the
        /// wrapper's CurrentObject returns 0, the freshly made wrapper Object is disposed here and
        /// nothing escapes; a non-zero result hands that object to a new managed Object.
        /// </summary>
        public Object CurrentObject
        {
            get
            {
                if (WrapperIterator == null)
                    return null;
                
                OMSp_managed_linux.OMSpWrapper.Object unmagObj = new OMSp_managed_linux.OMSpWrapper.Object();
                if(WrapperIterator.CurrentObject(unmagObj) != 0)
                    return new Object(unmagObj);

                unmagObj.Dispose(true);
                return null;
            }
        }

        /// <summary>
        /// Same pattern as CurrentObject, wrapping a Composition.
        /// </summary>
        public Composition CurrentComposition
        {
            get
            {
                if (WrapperIterator == null)
                    return null;

                OMSp_managed_linux.OMSpWrapper.Composition cls = new OMSp_managed_linux.OMSpWrapper.Composition();

                if (WrapperIterator.CurrentComposition(cls) != 0)
                {
                    return new Composition(cls);
                }

                cls.Dispose(true);
                return null;
            }
        }

        /// <summary>
        /// Same pattern as CurrentObject, wrapping an AssociationEnd.
        /// </summary>
        public AssociationEnd CurrentAssociation
        {
            get
            {
                if (WrapperIterator == null)
                    return null;

                OMSp_managed_linux.OMSpWrapper.AssociationEnd assoc = new OMSp_managed_linux.OMSpWrapper.AssociationEnd();
                if (WrapperIterator.CurrentAssociation(assoc) != 0)
                {
                    return new AssociationEnd(assoc);
                }

                assoc.Dispose(true);
                return null;
            }
        }

        /// <summary>
        /// Same pattern as CurrentObject, wrapping a VariableType.
        /// </summary>
        public VariableType CurrentVariableType
        {
            get
            {
                if (WrapperIterator == null)
                    return null;
                
                OMSp_managed_linux.OMSpWrapper.VariableType varType = new OMSp_managed_linux.OMSpWrapper.VariableType();
                if (WrapperIterator.CurrentVariableType(varType) != 0)
                {
                    return new VariableType(varType);
                }

                varType.Dispose(true);
                return null;
            }
        }

        public void ResetIterator()
        {
            WrapperIterator.ResetIterator();
        }

        public void CleanupIterator()
        {
            WrapperIterator.CleanupIterator();
        }


        /// <summary>
        /// Passes false as the guard flag; InitForEachChildIteratorGuarded(Object) differs only in
        /// passing true.
        /// </summary>
        public Error InitForEachChildIterator(Object obj)
        {
            if (obj == null || obj.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);

            OMSp_managed_linux.OMSpWrapper.Object unmObj = obj.UnmanagedObject;
            long ret = WrapperIterator.InitForEachChildIterator(unmObj, false);

            return new Error(ret);
        }

        public Error InitForEachChildIteratorGuarded(Object obj)
        {
            if (obj == null || obj.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);

            OMSp_managed_linux.OMSpWrapper.Object unmObj = obj.UnmanagedObject;
            long ret = WrapperIterator.InitForEachChildIterator(unmObj, true);

            return new Error(ret);
        }

        /// <summary>
        /// Overload for a GuardedObject: instead of passing a flag, it calls the wrapper's separate
        /// guarded entry point with the GuardedObject's wrapper object.
        /// </summary>
        public Error InitForEachChildIteratorGuarded(GuardedObject obj)
        {
            if (obj == null || obj.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);

            OMSp_managed_linux.OMSpWrapper.GuardedObject unmObj = obj.UnmanagedObject;
            long ret = WrapperIterator.InitForEachChildIteratorGuarded(unmObj);

            return new Error(ret);
        }        

        /// <summary>
        /// Same as InitVariableTypeIterator(cls, false).
        /// </summary>
        public Error InitVariableTypeIterator(Class cls)
        {
            if (cls == null || cls.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            
            OMSp_managed_linux.OMSpWrapper.Class unmObj = cls.UnmanagedObject;
            long ret = WrapperIterator.InitVariableTypeIterator(unmObj, false);

            return new Error(ret);
        }

        public Error InitVariableTypeIterator(Class cls, bool baseClassFirst)
        {
            if (cls == null || cls.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);

            OMSp_managed_linux.OMSpWrapper.Class unmObj = cls.UnmanagedObject;
            long ret = WrapperIterator.InitVariableTypeIterator(unmObj, baseClassFirst);

            return new Error(ret);
        }        

        /// <summary>
        /// The shared wrapper call takes true for associations and false for compositions, so
        /// InitCompositionIterator below differs only in that flag.
        /// </summary>
        public Error InitAssociationIterator(Class cls)
        {
            if (cls == null || cls.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
                       
            OMSp_managed_linux.OMSpWrapper.Class unmObj = cls.UnmanagedObject;
            long ret = WrapperIterator.InitAssocOrCompIterator(unmObj, true);

            return new Error(ret);
        }

        public Error InitCompositionIterator(Class cls)
        {
            if (cls == null || cls.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);

            OMSp_managed_linux.OMSpWrapper.Class unmObj = cls.UnmanagedObject;
            long ret = WrapperIterator.InitAssocOrCompIterator(unmObj, false);

            return new Error(ret);
        }

        /// <summary>
        /// doPreorder is passed through unchanged. The third argument, false, selects the unguarded
        /// walk; InitTreeScanIteratorGuarded(Object, bool) sets it to true.
        /// </summary>
        public Error InitTreeScanIterator(Object obj, bool doPreorder)
        {
            if (obj == null || obj.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);

            OMSp_managed_linux.OMSpWrapper.Object unmObj = obj.UnmanagedObject;
            long ret = WrapperIterator.InitTreeScanIterator(unmObj, doPreorder, false);

            return new Error(ret);
        }
        
        public Error InitTreeScanIteratorGuarded(Object obj, bool doPreorder)
        {
            if (obj == null || obj.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);

            OMSp_managed_linux.OMSpWrapper.Object unmObj = obj.UnmanagedObject;
            long ret = WrapperIterator.InitTreeScanIterator(unmObj, doPreorder, true);

            return new Error(ret);
        }

        public Error InitTreeScanIteratorGuarded(GuardedObject obj, bool doPreorder)
        {
            if (obj == null || obj.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);

            OMSp_managed_linux.OMSpWrapper.GuardedObject unmObj = obj.UnmanagedObject;
            long ret = WrapperIterator.InitTreeScanIteratorGuarded(unmObj, doPreorder);

            return new Error(ret);
        }

        /// <summary>
        /// Both arguments are checked in turn. Either one being null or lacking a wrapper object
        /// yields the same InvalidArgumentValue, so the Error does not say which argument failed.
        /// </summary>
        public Error InitLinkIterator(Object obj, AssociationEnd assoc)
        {
            if (obj == null || obj.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);

            if (assoc == null || assoc.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);

            OMSp_managed_linux.OMSpWrapper.Object unmObj = obj.UnmanagedObject;
            OMSp_managed_linux.OMSpWrapper.AssociationEnd unmAssoc = assoc.UnmanagedObject;
            long ret = WrapperIterator.InitLinkIterator(unmObj, unmAssoc, false);

            return new Error(ret);
        }
        
        public Error InitLinkIteratorGuarded(Object obj, AssociationEnd assoc)
        {
            if (obj == null || obj.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);

            if (assoc == null || assoc.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);

            OMSp_managed_linux.OMSpWrapper.Object unmObj = obj.UnmanagedObject;
            OMSp_managed_linux.OMSpWrapper.AssociationEnd unmAssoc = assoc.UnmanagedObject;
            long ret = WrapperIterator.InitLinkIterator(unmObj, unmAssoc, true);

            return new Error(ret);
        }

        /// <summary>
        /// Guarded variant taking a GuardedObject; it uses the wrapper's separate guarded link call
        /// instead of a flag.
        /// </summary>
        public Error InitLinkIteratorGuarded(GuardedObject obj, AssociationEnd assoc)
        {
            if (obj == null || obj.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);

            if (assoc == null || assoc.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);

            OMSp_managed_linux.OMSpWrapper.GuardedObject unmObj = obj.UnmanagedObject;
            OMSp_managed_linux.OMSpWrapper.AssociationEnd unmAssoc = assoc.UnmanagedObject;
            long ret = WrapperIterator.InitLinkIteratorGuarded(unmObj, unmAssoc);

            return new Error(ret);
        }

        /// <summary>
        /// Gives this assembly the wrapper iterator; it is null once disposed.
        /// </summary>
        internal OMSp_managed_linux.OMSpWrapper.Iterator WrapperIterator
        {
            get { return m_iter_ptr; }
        }
    }
}
