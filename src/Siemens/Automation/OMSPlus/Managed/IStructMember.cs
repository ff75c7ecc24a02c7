/*
 * A member that adds a read-only PLMAccessability level and a StructOffset.
 */
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    public interface IStructMember : IMember, IMemberBase, IDisposable
    {
        PLMAccessability Accessability
        {
            get;
        }

        StructOffset Offset
        {
            get;
        }
    }
}
