using System;
namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// A string member.
    /// </summary>
    public interface IString : IStringBase, IDataType, IMemberBase, IDisposable
    {
    }
}
