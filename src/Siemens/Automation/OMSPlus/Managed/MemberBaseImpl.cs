using System;

namespace Siemens.Automation.OMSPlus.Managed
{
  /// <summary>
  /// Root of the member views. Everything is read from the member's description (the VTS) when
  /// a property is read; nothing is cached here.
  /// </summary>
  internal class MemberBaseImpl : IMember
  {
    private const uint HmiAccessibleFlag = 0x100000;
    private const uint HmiCachedFlag = 0x200000;
    private const uint HmiReadOnlyFlag = 0x400000;
    private const uint HmiVisibleFlag = 0x800000;

    protected InternalVariableTypeSmall m_VTS;

    internal InternalVariableTypeSmall VTS
    {
      get { return m_VTS; }
      set { m_VTS = value; }
    }

    public virtual void Dispose()
    {
      if (m_VTS != null)
      {
        m_VTS.Dispose();
        m_VTS = null;
      }
    }

    public virtual bool HmiAccessible
    {
      get { return (m_VTS.InstanceFlags.UInt32Value & HmiAccessibleFlag) != 0; }
    }

    public virtual bool HmiCached
    {
      get { return (m_VTS.InstanceFlags.UInt32Value & HmiCachedFlag) != 0; }
    }

    public virtual bool HmiReadOnly
    {
      get { return (m_VTS.InstanceFlags.UInt32Value & HmiReadOnlyFlag) != 0; }
    }

    public virtual bool HmiVisible
    {
      get { return (m_VTS.InstanceFlags.UInt32Value & HmiVisibleFlag) != 0; }
    }

    public virtual uint Lid
    {
      get { return m_VTS.LID; }
    }

    public virtual string Name
    {
      get { return m_VTS.MemberName; }
    }

    public virtual VariableTypeSmallType SmallType
    {
      get { return m_VTS.VtSmallType; }
    }

    public virtual uint CRC
    {
      get { return m_VTS.MemberCRC2; }
    }

    public virtual uint CompleteValueType
    {
      get { return m_VTS.CompleteValueType; }
    }

    /// <summary>
    /// One dimension per count, with the lower bound of the same index; null when either list
    /// cannot be read.
    /// </summary>
    protected ArrayDimension[] GetDimensions()
    {
      uint[] counts = null;
      int[] lowerBounds = null;
      if (m_VTS.GetCounts(ref counts).Failed || counts == null)
        return null;
      if (m_VTS.GetLowerBounds(ref lowerBounds).Failed || lowerBounds == null)
        return null;

      ArrayDimension[] dimensions = new ArrayDimension[counts.Length];
      for (int i = 0; i < counts.Length; i++)
        dimensions[i] = new ArrayDimension(lowerBounds[i], counts[i]);
      return dimensions;
    }
  }

  /// <summary>
  /// A member that sits directly in a block (plain and multi-instance members).
  /// </summary>
  internal class FirstLevelMemberImpl
    : MemberBaseImpl, IFirstLevelMember
  {
  }
}
