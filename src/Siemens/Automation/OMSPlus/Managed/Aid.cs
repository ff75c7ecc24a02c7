/*
 * Copyable value holding one uint identifier; default instances hold 0, and AID reads or replaces
 * it.
 */
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    [Serializable]
    public struct Aid
    {
        public Aid(uint aid)
        {
            m_aid = aid;
        }

        public uint AID
        {
            get
            {
                return m_aid;
            }
            set
            {
                m_aid = value;
            }
        }

        uint m_aid;
    }
}
