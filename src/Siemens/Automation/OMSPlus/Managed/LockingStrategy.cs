/*
 * Managed locking strategy over a wrapper LockingStrategy. IsActive and LockReason are read or
 * written through the wrapper, and once disposed they fall back to false, 0 or a no-op. Read and
 * write lock callbacks are registered by holding the user delegate in a GCHandle and passing its
 * pointer to the wrapper along with a fixed internal handler. That handler later recovers the
 * delegate from the pointer and calls it.
 */
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    [Serializable()]
    public class LockingStrategy : IDisposable
    {
        private OMSp_managed_linux.OMSpWrapper.LockingStrategy m_wrapper_ls;
        /// <summary>
        /// Created once per instance in both constructors and kept in fields, so the delegates
        /// handed to the wrapper stay referenced as long as this object lives.
        /// </summary>
        private OMSp_managed_linux.OMSpWrapper.LockingStrategy.WriteLockCBHandler m_WriteLockCBHandler;
        private OMSp_managed_linux.OMSpWrapper.LockingStrategy.ReadLockCBHandler m_ReadLockCBHandler;

        public LockingStrategy()
        {
            m_wrapper_ls = new OMSp_managed_linux.OMSpWrapper.LockingStrategy();
            m_WriteLockCBHandler = new OMSp_managed_linux.OMSpWrapper.LockingStrategy.WriteLockCBHandler(InternalWriteLockCBHandler);
            m_ReadLockCBHandler = new OMSp_managed_linux.OMSpWrapper.LockingStrategy.ReadLockCBHandler(InternalReadLockCBHandler);
        }

        internal LockingStrategy(OMSp_managed_linux.OMSpWrapper.LockingStrategy wls)
        {
            m_wrapper_ls = wls;
            m_WriteLockCBHandler = new OMSp_managed_linux.OMSpWrapper.LockingStrategy.WriteLockCBHandler(InternalWriteLockCBHandler);
            m_ReadLockCBHandler = new OMSp_managed_linux.OMSpWrapper.LockingStrategy.ReadLockCBHandler(InternalReadLockCBHandler);
        }


        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unlike ArrayValueIterator, GuardedObject and Iterator, this passes the disposing flag on
        /// to the wrapper on both paths and clears the field either way.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_wrapper_ls == null)
                return;

            m_wrapper_ls.Dispose(disposing);
            m_wrapper_ls = null;
        }


        ~LockingStrategy()
        {
            Dispose(false);
        }

        public bool IsActive
        {
            get
            {
                if (m_wrapper_ls == null)
                    return false;

                return m_wrapper_ls.IsActive;
            }
        }

        public uint LockReason
        {
            get
            {
                if (m_wrapper_ls == null)
                    return 0;

                return m_wrapper_ls.LockReason;
            }
            set
            {
                if (m_wrapper_ls != null) m_wrapper_ls.LockReason = value;
            }
        }
        public delegate void WriteLockCBHandler();

        /// <summary>
        /// Allocates a normal GCHandle that keeps the user delegate alive until
        /// InternalWriteLockCBHandler frees it; the wrapper only sees the handle's IntPtr.
        /// m_wrapper_ls is not checked, so this must not be called after Dispose.
        /// </summary>
        public Error SetWriteLockCallback(WriteLockCBHandler writeLockCB)
        {
            System.IntPtr userDelegatePtr = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(writeLockCB));

            long ret = m_wrapper_ls.SetWriteLockCallback(m_WriteLockCBHandler, userDelegatePtr);
            return new Error(ret);
        }


        public delegate void ReadLockCBHandler();

        public Error SetReadLockCallback(ReadLockCBHandler readLockCB)
        {
            IntPtr userDelegatePtr = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(readLockCB));

            long ret = m_wrapper_ls.SetReadLockCallback(m_ReadLockCBHandler, userDelegatePtr);
            return new Error(ret);
        }

        /// <summary>
        /// Turns the IntPtr back into the handle, calls the user delegate, then frees the handle,
        /// so a given pointer can be used for only one call.
        /// </summary>
        private void InternalWriteLockCBHandler(IntPtr userDelegatePtr) 
        {
            System.Runtime.InteropServices.GCHandle gch = System.Runtime.InteropServices.GCHandle.FromIntPtr(userDelegatePtr);

            WriteLockCBHandler handler = (WriteLockCBHandler)gch.Target;
            handler();

            gch.Free();
        }
        

        /// <summary>
        /// Mirror of InternalWriteLockCBHandler for read locks.
        /// </summary>
        private void InternalReadLockCBHandler(IntPtr userDelegatePtr) 
        {
            System.Runtime.InteropServices.GCHandle gch = System.Runtime.InteropServices.GCHandle.FromIntPtr(userDelegatePtr);

            ReadLockCBHandler handler = (ReadLockCBHandler)gch.Target;
            handler();

            gch.Free();
        }


        internal OMSp_managed_linux.OMSpWrapper.LockingStrategy UnmanagedObject
        {
            get { return m_wrapper_ls; }
        }
    }
}
