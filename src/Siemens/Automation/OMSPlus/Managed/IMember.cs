/*
 * Read-only view of one member: four Hmi flags, Lid, Name, SmallType, CRC and CompleteValueType,
 * all getters only; through IDisposable, holders call Dispose when they are done with it.
 */
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    public interface IMember
        : IMemberBase, IDisposable
    {
        bool HmiAccessible
        {
            get;
        }
        bool HmiCached
        {
            get;
        }
        bool HmiReadOnly
        {
            get;
        }
        bool HmiVisible
        {
            get;
        }
        uint Lid
        {
            get;
        }
        string Name
        {
            get;
        }
        VariableTypeSmallType SmallType
        {
            get;
        }
        uint CRC
        {
            get;
        }
        uint CompleteValueType
        {
            get;
        }
    }
}
