/*
 * A first-level member that adds read-only IsClassic and IsRetain flags and a PlainOffset.
 */
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    public interface IPlainMember : IFirstLevelMember, IMember, IMemberBase, IDisposable
    {
        bool IsClassic
        {
            get;
        }
        bool IsRetain
        {
            get;
        }
        PlainOffset Offset
        {
            get;
        }
    }
}
