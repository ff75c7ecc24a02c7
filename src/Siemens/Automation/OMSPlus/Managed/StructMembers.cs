/*
 * Structure members answer accessibility, classic and optimized offsets, string length, nested
 * type RID and array dimensions by reading the member's description each time. The subclasses only
 * add the interface for their kind of member.
 */
namespace Siemens.Automation.OMSPlus.Managed
{
  /// <summary>
  /// A member of a structure: its accessibility and its offsets in the classic and the optimized
  /// layout.
  /// </summary>
  internal class StructMemberImpl
    : MemberBaseImpl, IStructMember
  {
    public virtual PLMAccessability Accessability
    {
      // The native accessibility value is cast to the enum as it is.
      get { return (PLMAccessability)m_VTS.UnmanagedObject.Accessability; }
    }

    public virtual StructOffset Offset
    {
      get
      {
        uint classic = 0;
        uint nena = 0;
        byte bitClassic = 0;
        byte bitNena = 0;
        // The call fills the classic byte offset, the optimized byte offset, then the two bit
        // offsets, the same order StructOffset takes them in.
        m_VTS.UnmanagedObject.GetStructMemberOffset(ref classic, ref nena, ref bitClassic, ref bitNena);
        return new StructOffset(classic, nena, bitClassic, bitNena);
      }
    }
  }

  internal class StructMember_ScalarImpl
    : StructMemberImpl
  {
  }

  internal class StructMember_StringImpl
    : StructMemberImpl, IString
  {
    public virtual uint StringLength
    {
      get { return m_VTS.MaxStringLength; }
    }
  }

  internal class StructMember_StructureRefImpl
    : StructMemberImpl, IStructureRef
  {
    public virtual uint RidOfNestedTypeInfo
    {
      get { return m_VTS.StructRID; }
    }
  }

  internal class StructMember_ArrayImpl
    : StructMemberImpl, IArray
  {
    public virtual ArrayDimension[] Dimensions
    {
      get { return GetDimensions(); }
    }
  }

  internal class StructMember_ArrayOfScalarImpl
    : StructMember_ArrayImpl
  {
  }

  internal class StructMember_ArrayOfStringImpl
    : StructMember_ArrayImpl, IArrayOfString
  {
    public virtual uint StringLength
    {
      // The maximum length of each string element is read the same way as for the scalar string
      // member.
      get { return m_VTS.MaxStringLength; }
    }
  }

  internal class StructMember_ArrayOfStructureRefImpl
    : StructMember_ArrayImpl, IArrayOfStructure
  {
    public virtual uint RidOfNestedTypeInfo
    {
      get { return m_VTS.StructRID; }
    }
  }
}
