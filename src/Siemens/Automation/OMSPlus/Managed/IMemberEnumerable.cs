/*
 * Enumerates the members of a TypeInfo as wrapper objects and yields only those whose
 * implementation class is assignable to T. MoveNext gets a native iterator from TypeInfo.GetFirst
 * on its first call and advances it on later calls, skipping every member for which
 * CreateSeekedType returns null. CreateSeekedType chooses the wrapper class from three things: the
 * iterator's member kind, whether the member is a nested structure reference, and whether its data
 * type is a string. Current attaches a copy of the iterator's current descriptor only when it is
 * read. Dispose, Reset and the finalizer each release the iterator.
 */
using OMSp_managed_linux.OMSpWrapper;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Siemens.Automation.OMSPlus.Managed
{
  internal class IMemberEnumerator<T> : IEnumerator<T>
    where T : IMemberBase
  {
    /// <summary>
    /// A Classic2OMS result equal to this constant marks the member as a nested structure
    /// reference, which selects the StructureRef wrapper classes.
    /// </summary>
    private const uint VTS_STRUCT_REF = 23;

    private TypeInfo m_TypeInfo = null;
    /// <summary>
    /// False until the first MoveNext, so that call starts at GetFirst instead of advancing; Reset
    /// clears it to start over.
    /// </summary>
    private bool m_AfterFirstMoveNext = false;
    /// <summary>
    /// Native iterator positioned on the current member; this enumerator owns it and disposes it in
    /// Dispose or Reset.
    /// </summary>
    private InternalVariableTypeSmall m_Iterator = null;
    /// <summary>
    /// Wrapper for the member the iterator is on; its descriptor is attached only when Current is
    /// first read.
    /// </summary>
    private MemberBaseImpl m_Current = null;

    public IMemberEnumerator(TypeInfo typeinfo)
    {
      m_TypeInfo = typeinfo;
    }

    /// <summary>
    /// Releases the native iterator when the enumerator was not disposed explicitly.
    /// </summary>
    ~IMemberEnumerator()
    {
      m_AfterFirstMoveNext = false;
      Dispose();
    }

    public void Dispose()
    {
      m_Current = null;
      m_TypeInfo = null;
      if (m_Iterator != null)
      {
        m_Iterator.Dispose();
        m_Iterator = null;
      }
    }

    /// <summary>
    /// Returns false when the TypeInfo is null, when it has no first member, or when no remaining
    /// member maps to a class assignable to T. For example, with T an interface implemented only by
    /// string wrappers, all non-string members are stepped over inside the loop below.
    /// </summary>
    public virtual bool MoveNext()
    {
      // Cleared first so that a false return leaves Current null.
      m_Current = null;

      if (!m_AfterFirstMoveNext)
      {
        if (m_TypeInfo == null)
          return false;

        m_AfterFirstMoveNext = true;
        m_Iterator = m_TypeInfo.GetFirst();

        if (m_Iterator == null)
          return false;

      }
      else
      {
        if (m_Iterator == null)
          return false;

        // Advance moves past the member returned last time; a false result means the list is
        // exhausted.
        if (!m_Iterator.Advance())
          return false;       // Last member
      }

      // The current position is tried before advancing, so on the first call the first member
      // itself is examined.
      do
      {
        m_Current = CreateSeekedType();

        if (m_Current != null)
          return true;

      } while (m_Iterator.Advance());

      return false;     // no more data-types found
    }   

    public virtual T Current
    {
      get
      {
        // Returns null when there is no current member, that is before MoveNext or after it
        // returned false.
        if (m_Current == null)   
          return (T)(object)m_Current;

        // The copy is taken from the iterator's current position, so it matches m_Current only
        // while no further MoveNext has run; members the caller never reads cost no native copy.
        if (m_Current.VTS == null)      // create for needed on demand only
        {
          InternalVariableTypeSmall vts = m_Iterator.CopyCurrent();
          // When the copy fails, Current reports no member until the next MoveNext.
          if (vts == null)
          {
            m_Current = null;
            return (T)(object)m_Current;
          }
          m_Current.VTS = vts;
        }

        return (T)(object)m_Current;
      }
    }

    object IEnumerator.Current
    {
      get { return Current; }
    }

    public virtual void Reset()
    {
      // Together with disposing the iterator, this makes the next MoveNext start again from
      // GetFirst.
      m_AfterFirstMoveNext = false;
      if (m_Iterator != null)
      {
        m_Iterator.Dispose();
        m_Iterator = null;
      }
      m_Current = null;
    }

    /// <summary>
    /// Maps the iterator's member kind to a wrapper class. It returns null for kinds not handled
    /// here and for classes not assignable to T, and MoveNext skips a member on a null result.
    /// </summary>
    private MemberBaseImpl CreateSeekedType()
    {
      VariableTypeSmallType vts_type = m_Iterator.VtSmallType;
      SoftDataType vts_dataType = (SoftDataType)(int)m_Iterator.SoftDataType;
      bool bIsVTSStructNested = false;

      // The classification is used only to detect nested structure references.
      uint vts_type_classic = oms_wrapper_typeinfo_specific.Classic2OMS(m_Iterator.UnmanagedObject);
      if (vts_type_classic == VTS_STRUCT_REF)
        bIsVTSStructNested = true;

      MemberBaseImpl type = null;
      Type implType = null;

      switch (vts_type)
      {
        case VariableTypeSmallType.VarTypeSmallTypeStructMember:

          // The structure-reference check comes before the string check, so a nested structure
          // never gets a string wrapper.
          if (bIsVTSStructNested)
          {
            type = new StructMember_StructureRefImpl();
            implType = typeof(StructMember_StructureRefImpl);
          }
          else if (SoftDataType.sdt_String == vts_dataType || SoftDataType.sdt_WString == vts_dataType)
          {
            type = new StructMember_StringImpl();
            implType = typeof(StructMember_StringImpl);
          }
          else
          {
            type = new StructMember_ScalarImpl();
            implType = typeof(StructMember_ScalarImpl);
          }

          break;
        // Boolean struct members always become scalars; the nesting and string checks are not
        // applied.
        case VariableTypeSmallType.VarTypeSmallTypeStructMemberBool:
            type = new StructMember_ScalarImpl();
            implType = typeof(StructMember_ScalarImpl);
            break;
        // One-dimensional and multi-dimensional arrays share the same wrapper classes.
        case VariableTypeSmallType.VarTypeSmallTypeStructMemberArray:
        case VariableTypeSmallType.VarTypeSmallTypeStructMemberMultiDimArray:

          if (bIsVTSStructNested)
          {
              type = new StructMember_ArrayOfStructureRefImpl();
              implType = typeof(StructMember_ArrayOfStructureRefImpl);
          }
          else if (SoftDataType.sdt_String == vts_dataType || SoftDataType.sdt_WString == vts_dataType)
          {
              type = new StructMember_ArrayOfStringImpl();
              implType = typeof(StructMember_ArrayOfStringImpl);
          }
          else
          {
              type = new StructMember_ArrayOfScalarImpl();
              implType = typeof(StructMember_ArrayOfScalarImpl);
          }

          break;
        case VariableTypeSmallType.VarTypeSmallTypePlainMember:

          if (bIsVTSStructNested)
          {
              type = new PlainMember_StructureRefImpl();
              implType = typeof(PlainMember_StructureRefImpl);
          }
          else if (SoftDataType.sdt_String == vts_dataType || SoftDataType.sdt_WString == vts_dataType)
          {
              type = new PlainMember_StringImpl();
              implType = typeof(PlainMember_StringImpl);
          }
          else
          {
              type = new PlainMember_ScalarImpl();
              implType = typeof(PlainMember_ScalarImpl);
          }

          break;
        case VariableTypeSmallType.VarTypeSmallTypePlainMemberBool:
            type = new PlainMember_ScalarImpl();
            implType = typeof(PlainMember_ScalarImpl);
            break;
        case VariableTypeSmallType.VarTypeSmallTypePlainMemberArray:
        case VariableTypeSmallType.VarTypeSmallTypePlainMemberMultiDimArray:

          if (bIsVTSStructNested)
          {
              type = new PlainMember_ArrayOfStructureRefImpl();
              implType = typeof(PlainMember_ArrayOfStructureRefImpl);
          }
          else if (SoftDataType.sdt_String == vts_dataType || SoftDataType.sdt_WString == vts_dataType)
          {
              type = new PlainMember_ArrayOfStringImpl();
              implType = typeof(PlainMember_ArrayOfStringImpl);
          }
          else
          {
              type = new PlainMember_ArrayOfScalarImpl();
              implType = typeof(PlainMember_ArrayOfScalarImpl);
          }

          break;
        // Multi-instance members always map to structure references, whatever the nesting flag or
        // data type.
        case VariableTypeSmallType.VarTypeSmallTypeMultiInstanceMember:
            type = new MultiInstanceMember_StructureRefImpl();
            implType = typeof(MultiInstanceMember_StructureRefImpl);
            break;

        case VariableTypeSmallType.VarTypeSmallTypeArrayOfMultiInstance:
            type = new MultiInstanceMember_ArrayOfStructureRefImpl();
            implType = typeof(MultiInstanceMember_ArrayOfStructureRefImpl);
            break;

        default:
          // Unrecognised member kinds yield null and are skipped by MoveNext.
          return null;
      }

      // Filters by T. For example, with T = IStructureRef a PlainMember_StructureRefImpl passes
      // this check, while any class that does not implement IStructureRef is rejected here.
      if (typeof(T).IsAssignableFrom(implType) == false)
        return null;

      return type;
    }
  }

  internal class IMemberEnumerable<T> : IEnumerable<T>
      where T : IMemberBase
  {
    private TypeInfo m_typeinfo;

    public IMemberEnumerable(TypeInfo typeinfo)
    {
      m_typeinfo = typeinfo;
    }
    public virtual IEnumerator<T> GetEnumerator()
    {
      // Each call creates an independent enumerator with its own native iterator, so the same
      // TypeInfo can be enumerated repeatedly.
      return new IMemberEnumerator<T>(m_typeinfo);
    }

    // IEnumerable
    System.Collections.IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
