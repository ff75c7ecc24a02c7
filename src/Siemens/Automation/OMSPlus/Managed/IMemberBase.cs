using System;
namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// Root of the member views that TypeInfo.GetMembers yields.
    /// </summary>
    public interface IMemberBase : IDisposable
    {
    }
}
