using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// Filter structure. Define user defined filter criterion for explicit object retrieval.
    /// </summary>
    public class Filter : IDisposable
    {
        private uint[] m_address;
        private int    m_filterOperation;
        private Value  m_value;

        /// <summary>
        /// Constructor of filter structure.
        /// </summary>
        public Filter()
        {
            this.m_address = null;
            this.m_filterOperation = 0;
            this.m_value = new Value();
        }

        /// <summary>
        /// Disposes the underlying resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The value can be set to null through OperationValue, so this check keeps Dispose
            // from dereferencing null.
            if (this.m_value == null)
                return;

            this.m_value.Dispose();
        }

        /// <summary>
        /// Destructs this object.
        /// </summary>
        ~Filter()
        {
            // The finalizer disposes the Value it holds even when that Value is shared through
            // OperationValue.
            this.Dispose(true);
        }

        #region property members

        /// <summary>
        /// Returns the attribute identifier contained in the address list.
        /// </summary>
        public Aid AID
        {
            get
            {
                // With no address, AID reads as 0. Setting AID creates a one-entry address, or
                // overwrites only entry 0 of an address that already exists.
                if (this.m_address == null)
                    return new Aid(0);
                else
                    return new Aid(this.m_address[0]);
            }
            set
            {
                if (this.m_address == null)
                    this.m_address = new uint[1];
                this.m_address[0] = value.AID;
            }
        }

        /// <summary>
        /// Returns the address list for subranging of class entries.
        /// </summary>
        public uint[] AddressList
        {
            get
            {
                return this.m_address;
            }
            set
            {
                this.m_address = value;
            }
        }

        /// <summary>
        /// Returns the filter operation.
        /// </summary>
        public FilterOperation Operation
        {
            get
            {
                return (FilterOperation)this.m_filterOperation;
            }
            set
            {
                this.m_filterOperation = (int)value;
            }
        }

        /// <summary>
        /// Returns the filter value, taken as the comparison argumunt for the corresponding filter operation.
        /// </summary>
        public Value OperationValue
        {
            get
            {
                return this.m_value;
            }
            set
            {
                this.m_value = value;
            }
        }

        #endregion

        internal bool CopyOut(ref OMSp_managed_linux.OMSpWrapper.Filter filterOut)
        {
            uint addressCount = 0;
            if (this.AddressList == null)
            {
                addressCount = 0;
            }
            else
            {
                addressCount = (uint)this.AddressList.Length;
            }
            // The native filter holds at most 32 addresses. A longer list returns false and leaves
            // filterOut unchanged.
            if (addressCount > 32)
                return false;
            filterOut.AddressCount = addressCount;
            // A fixed 32-slot array is always passed. Only the first AddressCount entries are
            // meaningful, and the rest stay zero.
            uint[] addressArray = new uint[32];
            for (int i = 0; i < addressCount; i++)
                addressArray[i] = this.AddressList[i];
            filterOut.Address = addressArray;
            filterOut.Operation = (int)this.Operation;
            // A null OperationValue makes this line throw.
            filterOut.FilterValue = this.OperationValue.UnmanagedObject;

            return true;
        }
    }
}
