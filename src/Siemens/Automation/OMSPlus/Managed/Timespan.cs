/*
 * Wraps a signed 64-bit count in a serializable value type; the constructor and the Int64Value
 * property store and return it unchanged, with no unit conversion.
 */
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    [Serializable]
    public struct Timespan
    {
        public Timespan(Int64 timespan)        
        {
            this.m_timespan = timespan;
        }

        public Int64 Int64Value
        {
            get
            {
                return this.m_timespan;
            }
            set
            {
                this.m_timespan = value;
            }
        }

        /// <summary>
        /// A default-constructed Timespan holds zero.
        /// </summary>
        private Int64 m_timespan;
    }
}
