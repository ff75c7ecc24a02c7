/*
 * Serializable holder for an array of Aid values, null until assigned.
 */
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    [Serializable()]
    public class AIDList
    {    
        public Aid[] aidList;

        public AIDList()
        {
            aidList = null;
        }
    }
}
