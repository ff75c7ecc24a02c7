/*
 * Wraps a signed 64-bit value in a serializable value type; the constructor and the Int64Value
 * property store and return it unchanged, with no conversion.
 */
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    [Serializable]
    public struct Timestamp
    {
        public Timestamp (Int64 timestamp)
        {
            this.m_timestamp = timestamp;
        }

        public Int64 Int64Value
        {
            get
            {
                return this.m_timestamp;
            }
            set
            {
                this.m_timestamp = value;
            }
        }

        /// <summary>
        /// A default-constructed Timestamp holds zero.
        /// </summary>
        private Int64 m_timestamp;
    }
}
