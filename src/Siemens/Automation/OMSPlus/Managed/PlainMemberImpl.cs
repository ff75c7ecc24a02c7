/*
 * Plain block members read their classic and retain flags, their byte and bit offset and, for
 * arrays, their dimensions from the member's description on every access.
 */
namespace Siemens.Automation.OMSPlus.Managed
{
  /// <summary>
  /// A plain member of a block. The classic and retain flags come from its instance flags.
  /// </summary>
  internal class PlainMemberImpl
    : FirstLevelMemberImpl, IPlainMember
  {
    public virtual bool IsClassic
    {
      get { return (m_VTS.InstanceFlags.UInt32Value & (uint)FlagsVariable.FlagVariablePlainMemberClassic) != 0; }
    }

    public virtual bool IsRetain
    {
      get { return (m_VTS.InstanceFlags.UInt32Value & (uint)FlagsVariable.FlagVariablePlainMemberRetain) != 0; }
    }

    public virtual PlainOffset Offset
    {
      get
      {
        // Both start at zero because ref arguments must be assigned before the call;
        // GetPlainMemberOffset fills them.
        uint offset = 0;
        byte bitOffset = 0;
        m_VTS.UnmanagedObject.GetPlainMemberOffset(ref offset, ref bitOffset);
        return new PlainOffset(offset, bitOffset);
      }
    }
  }

  internal class PlainMember_ScalarImpl
    : PlainMemberImpl
  {
  }

  internal class PlainMember_ArrayImpl
    : PlainMemberImpl, IArray
  {
    public virtual ArrayDimension[] Dimensions
    {
      // A new array is built on each read, or null when the counts or lower bounds cannot be read.
      get { return GetDimensions(); }
    }
  }

  internal class PlainMember_ArrayOfScalarImpl
    : PlainMember_ArrayImpl
  {
  }
}
