using System;
namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// An array of a nested structure type.
    /// </summary>
    public interface IArrayOfStructure : IArray, IStructureRefBase, IDataType, IMemberBase, IDisposable
    {
    }
}
