using System;
namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// An array member: one dimension per index, each with its lower bound and count.
    /// </summary>
    public interface IArray : IDataType, IMemberBase, IDisposable
    {
        ArrayDimension[] Dimensions
        {
            get;
        }
    }
}
