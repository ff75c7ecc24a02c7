using System;
namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// A member of a nested structure type.
    /// </summary>
    public interface IStructureRef : IStructureRefBase, IDataType, IMemberBase, IDisposable
    {
    }
}
