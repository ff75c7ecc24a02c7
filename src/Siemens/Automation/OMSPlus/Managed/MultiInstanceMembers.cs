/*
 * Wraps multi-instance members of a type info and reads each property from the native descriptor
 * on every access. The base class provides the three multi-instance offsets. The array subclass
 * adds dimensions and function-block padding, and the two structure-reference classes return the
 * RID of the nested type info.
 */
using OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
  internal class MultiInstanceMemberImpl
    : FirstLevelMemberImpl, IMultiInstanceMember
  {
    public virtual MultiInstanceOffset Offset
    {
      get
      {
        uint funcBlockOffset = 0;
        uint staticFuncBlockOffset = 0;
        uint VarTypeOffset = 0;

        // The native object fills the three zero-initialised locals by reference, and each read
        // builds a new MultiInstanceOffset.
        m_VTS.UnmanagedObject.GetMultiInstanceOffset(ref funcBlockOffset, ref staticFuncBlockOffset, ref VarTypeOffset);

        return new MultiInstanceOffset(funcBlockOffset, staticFuncBlockOffset, VarTypeOffset);
      }
    }
  }

  internal class MultiInstanceMember_ArrayImpl
    : MultiInstanceMemberImpl, IArray
  {
    /// <summary>
    /// Returns null if either the counts or the lower bounds cannot be read. Otherwise entry i
    /// pairs lowerBounds[i] with counts[i]; for example, counts {3, 4} and bounds {0, 1} give a
    /// dimension starting at 0 with 3 elements and one starting at 1 with 4.
    /// </summary>
    public virtual ArrayDimension[] Dimensions
    {
      get
      {
        uint[] counts = null;
        Error error = m_VTS.GetCounts(ref counts);

        if (error.Failed || counts == null)
          return null;

        int[] lowerBounds = null;
        error = m_VTS.GetLowerBounds(ref lowerBounds);

        if (error.Failed || lowerBounds == null)
          return null;

        ArrayDimension[] dimensions = new ArrayDimension[counts.Length];

        for (int i = 0; i < counts.Length; i++)
        {
          dimensions[i] = new ArrayDimension(lowerBounds[i], counts[i]);
        }

        return dimensions;
      }
    }

    public virtual IPadding Padding
    {
      get
      {
        uint lastPadding = 0;
        uint padding = 0;
        uint nextPadding = 0;
        // The three padding values are fetched again on each access and wrapped in a new
        // FunctionBlockPaddingImpl.
        m_VTS.UnmanagedObject.GetFuncBlockPadding(ref lastPadding, ref padding, ref nextPadding);

        return new FunctionBlockPaddingImpl(lastPadding, padding, nextPadding);
      }
    }
  }

  internal class MultiInstanceMember_StructureRefImpl
    : MultiInstanceMemberImpl, IStructureRef
  {    
    /// <summary>
    /// RID of the nested type info that describes the referenced structure.
    /// </summary>
    public virtual uint RidOfNestedTypeInfo
    {
      get
      {
        return m_VTS.StructRID;
      }
    }
  }

  internal class MultiInstanceMember_ArrayOfStructureRefImpl
    : MultiInstanceMember_ArrayImpl, IArrayOfStructure
  {    
    public virtual uint RidOfNestedTypeInfo
    {
      get
      {
        return m_VTS.StructRID;
      }
    }
  }
}
