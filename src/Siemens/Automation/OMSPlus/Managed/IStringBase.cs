/*
 * A data type that adds a read-only uint StringLength.
 */
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    public interface IStringBase : IDataType, IMemberBase, IDisposable
    {
        uint StringLength
        {
            get;
        }
    }
}
