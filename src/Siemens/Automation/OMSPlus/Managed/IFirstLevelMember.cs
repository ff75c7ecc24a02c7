using System;
namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// A member that sits directly in a block rather than in a structure.
    /// </summary>
    public interface IFirstLevelMember : IMember, IMemberBase, IDisposable
    {
    }
}
