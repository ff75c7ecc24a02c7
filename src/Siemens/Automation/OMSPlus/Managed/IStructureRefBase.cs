/*
 * A data type that adds RidOfNestedTypeInfo, a read-only uint.
 */
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    public interface IStructureRefBase : IDataType, IMemberBase, IDisposable
    {
        uint RidOfNestedTypeInfo
        {
            get;
        }
    }
}
