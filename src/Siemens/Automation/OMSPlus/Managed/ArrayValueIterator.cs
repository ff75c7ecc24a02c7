/*
 * Managed front for the wrapper's array value iterator. The constructor creates one wrapper
 * iterator. SetIteratingValue binds it to a Value, and Done, ElementKey, Next and ResetIterator
 * pass straight through to it. Dispose releases the wrapper object and nulls the field, so the
 * pass-through members must not be used after that.
 */
using System;
using OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
    public class ArrayValueIterator : IDisposable
    {
        private OMSp_managed_linux.OMSpWrapper.ArrayValueIterator m_iter_ptr;

        public ArrayValueIterator()
        {
            m_iter_ptr = new OMSp_managed_linux.OMSpWrapper.ArrayValueIterator();
        }
                
        ~ArrayValueIterator()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Only the disposing path releases the wrapper; a finalizer call (disposing false) leaves
        /// it alone. A second Dispose returns early on the null field.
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

        public bool Done()
        {
            return WrapperArrValIterator.Done();
        }

        public uint ElementKey
        {
            get { return WrapperArrValIterator.ElementKey; }
        }

        public void Next()
        {
            WrapperArrValIterator.Next();
        }

        public void ResetIterator()
        {
            WrapperArrValIterator.ResetIterator();
        }

        /// <summary>
        /// A null Value, or one without a wrapper object, is rejected here with
        /// InvalidArgumentValue before the wrapper is reached; otherwise the wrapper's return code
        /// becomes the Error.
        /// </summary>
        public Error SetIteratingValue(Value value)
        {
            if (value == null || value.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);

            long ret = WrapperArrValIterator.SetIteratingValue(value.UnmanagedObject);
            return new Error(ret);
        }

          
        internal OMSp_managed_linux.OMSpWrapper.ArrayValueIterator WrapperArrValIterator
        {
            get { return m_iter_ptr; }
        }
    }
}
