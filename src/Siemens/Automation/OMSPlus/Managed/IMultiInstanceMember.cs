/*
 * A first-level member whose only addition is a read-only MultiInstanceOffset.
 */
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    public interface IMultiInstanceMember : IFirstLevelMember, IMember, IMemberBase, IDisposable
    {
        MultiInstanceOffset Offset
        {
            get;
        }
    }
}
