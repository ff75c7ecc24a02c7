/*
 * Managed handle around the wrapper's guarded object, pairing a Serializable class with a
 * NonSerialized wrapper field. SetGuardedObject hands the wrapper object of a managed Object to
 * the wrapper, ObjectGuarded reads it back into a new managed Object, and ReleaseGuard passes
 * straight through. Iterator's guarded Init overloads reach the wrapper through UnmanagedObject.
 */
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    [Serializable()]
    public class GuardedObject : IDisposable
    {
        /// <summary>
        /// Not serialized, so after deserialization this is null and SetGuardedObject returns
        /// NullPointer instead of calling the wrapper.
        /// </summary>
        [NonSerialized]
        private OMSp_managed_linux.OMSpWrapper.GuardedObject m_guardedObj;
        
        public GuardedObject()
        {
            m_guardedObj = new OMSp_managed_linux.OMSpWrapper.GuardedObject();
        }

        internal GuardedObject(OMSp_managed_linux.OMSpWrapper.GuardedObject obj)
        {
            m_guardedObj = obj;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (m_guardedObj == null)
                return;

            if (disposing)
            {
                m_guardedObj.Dispose(true);
                m_guardedObj = null;
            }
        }

        ~GuardedObject()
        {
            Dispose(true);
        }

        public Error SetGuardedObject(Object obj)
        {
            if (m_guardedObj == null)
                return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference);

            // A null obj is passed on as null rather than rejected.
            long ret;
            if (obj != null)            
                ret = m_guardedObj.SetGuardedObject(obj.UnmanagedObject);            
            else            
                ret = m_guardedObj.SetGuardedObject(null);
            
            return new Error(ret);
        }

        public Error ReleaseGuard()
        {
            long ret = m_guardedObj.ReleaseGuard();
            return new Error(ret);
        }

        /// <summary>
        /// Allocates an empty wrapper Object for the wrapper to fill. On failure that object is
        /// disposed here and null is returned, so the caller only ever receives a filled object.
        /// </summary>
        public Object ObjectGuarded
        {
            get
            {
                OMSp_managed_linux.OMSpWrapper.Object obj = new OMSp_managed_linux.OMSpWrapper.Object();
                
                long ret = m_guardedObj.GetGuardedObject(obj);
                if (new Error(ret).Succeeded)
                    return new Object(obj);

                obj.Dispose(true);
                return null;
            }
        }

        internal OMSp_managed_linux.OMSpWrapper.GuardedObject UnmanagedObject
        {
            get { return m_guardedObj; }
        }
    }
}
