using System;
namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// Padding that follows a member.
    /// </summary>
    public interface IPadding
    {
    }
}
