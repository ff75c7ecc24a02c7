using System;
namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// An array of strings.
    /// </summary>
    public interface IArrayOfString : IArray, IStringBase, IDataType, IMemberBase, IDisposable
    {
    }
}
