using System;
namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// The data type side of a member view.
    /// </summary>
    public interface IDataType : IMemberBase, IDisposable
    {
    }
}
