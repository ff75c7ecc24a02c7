/*
 * Managed wrappers around a native struct value. StructOffsetInfo holds four offsets, byte and bit
 * for the Classic and Nena layouts, and CopyOut writes them into the wrapper's offset record.
 * StructValue owns a wrapper StructValue in m_struct_ptr and forwards each call to it, turning the
 * wrapper's long results into Error objects. The argument checks here return an
 * InvalidArgumentValue error without calling the wrapper. Values read out are wrapped in new
 * managed objects, and a wrapper object made for a failed read is disposed at once.
 */
using System;
using OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
  [Serializable]
  public class StructOffsetInfo
  {
     private uint m_OffsetClassic;
     private uint m_OffsetNena;
     private uint m_BitOffsetClassic;
     private uint m_BitOffsetNena;
     public StructOffsetInfo() 
     {
        // All four offsets start at zero, so an unchanged StructOffsetInfo copies zero offsets
        // into the wrapper.
        m_OffsetClassic = m_OffsetNena =  m_BitOffsetClassic = m_BitOffsetNena = 0;
     }

     public uint OffsetClassic
     {
         get
         {
             return m_OffsetClassic;
         }

         set
         {
             m_OffsetClassic = value;
         }
     }

     public uint BitOffsetClassic
     {
         get
         {
             return m_BitOffsetClassic;
         }

         set
         {
             m_BitOffsetClassic = value;
         }
     }

     public uint OffsetNena
     {
         get
         {
             return m_OffsetNena;
         }

         set
         {
             m_OffsetNena = value;
         }
     }

     public uint BitOffsetNena
     {
         get
         {
             return m_BitOffsetNena;
         }

         set
         {
             m_BitOffsetNena = value;
         }
     }


     /// <summary>
     /// Copies each of the four values into the caller's wrapper record. The target must already
     /// exist, because only its members are set.
     /// </summary>
     internal void CopyOut(OMSp_managed_linux.OMSpWrapper.StructOffsetInfo v)
     {
         v.MBitOffsetClassic = this.BitOffsetClassic;
         v.MBitOffsetNena = this.BitOffsetNena;
         v.MOffsetClassic = this.OffsetClassic;
         v.MOffsetNena = this.OffsetNena;
     }

  } /* End of class StructOffsetInfo */
  
  
  
  [Serializable]
  public class StructValue : IDisposable
  {
     /// <summary>
     /// Wrapper object that the members below forward to. Dispose(bool) sets it to null.
     /// </summary>
     internal OMSp_managed_linux.OMSpWrapper.StructValue m_struct_ptr;
     internal StructValue(OMSp_managed_linux.OMSpWrapper.StructValue struc)
     {
        m_struct_ptr = struc;
     }
     internal OMSp_managed_linux.OMSpWrapper.StructValue UnmanagedObject
     {
         get
         {
             return m_struct_ptr;
         }
     }
     public StructValue()
     {
        m_struct_ptr = new OMSp_managed_linux.OMSpWrapper.StructValue();
     }
     /// <summary>
     /// A null structoffsetInfo is allowed. The wrapper then gets a newly made offset record with
     /// nothing copied into it.
     /// </summary>
     public StructValue(StructOffsetInfo structoffsetInfo)
     {
        OMSp_managed_linux.OMSpWrapper.StructOffsetInfo wsoi = new OMSp_managed_linux.OMSpWrapper.StructOffsetInfo();
        if (structoffsetInfo != null)
        {
            structoffsetInfo.CopyOut(wsoi);
        }
        m_struct_ptr = new OMSp_managed_linux.OMSpWrapper.StructValue(wsoi);
     }
     ~StructValue()
     {
        Dispose(true);
        GC.SuppressFinalize(this);
     }
     public virtual void Dispose()
     {
         Dispose(true);
         GC.SuppressFinalize(this);
     }
     /// <summary>
     /// Only the disposing path releases the wrapper, and with disposing false nothing is done. The
     /// null check makes a repeated call return at once.
     /// </summary>
     protected virtual void Dispose(bool disposing)
     {
         if (m_struct_ptr == null) return ;
        
         if (disposing)
         {
             m_struct_ptr.Dispose(true);
             m_struct_ptr = null;
         }
     }
     public Error SetStruct(Struct structPtr)
     {
         if (structPtr == null || structPtr .UnmanagedObject == null)
         {
             return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue,GenericErrorCode.InvalidArgumentValue,"D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_struct_value.cs",147);
         }

         return new Error(m_struct_ptr.SetStruct(structPtr.UnmanagedObject));
     }
     public Error SetStruct(Struct structPtr, UInt64 structModificationTime, bool isClassic)
     {
        if (structPtr == null || structPtr .UnmanagedObject == null)
        {
            return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue,GenericErrorCode.InvalidArgumentValue,"D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_struct_value.cs",155);
        }

        return new Error(m_struct_ptr.SetStruct(structPtr.UnmanagedObject, structModificationTime, isClassic));
     }
     public Error SetStruct(UInt32 TypeInfoRid, UInt32 BlobLength, UInt64 TypeInfoModificationTime,
                            bool isClassic)
     { 
        return new Error(m_struct_ptr.SetStruct(TypeInfoRid, BlobLength, TypeInfoModificationTime, 
                                    isClassic));
     }
     /// <summary>
     /// The array's length is passed to the wrapper alongside it. On success value is replaced by a
     /// new Value around the wrapper result. On failure value keeps what the caller passed, and the
     /// wrapper value is disposed.
     /// </summary>
     public Error GetValue ( UInt32[] addressList, ref Value value)
     {
        if (addressList == null)
        {
            return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue,GenericErrorCode.InvalidArgumentValue,"D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_struct_value.cs",168);
        }

        OMSp_managed_linux.OMSpWrapper.Value w = new OMSp_managed_linux.OMSpWrapper.Value();
        Error e = new Error(m_struct_ptr.GetValue(addressList, (uint)addressList.Length, w));
        if (e.Failed)
        {
            w.Dispose();
        }
        else
        {
            value = new Value(w);
        }
        return e;
     }

     public Error SetValue ( UInt32[] addressList, Value value)
     {
         // A null list or a null value returns an error before the wrapper is called.
         if (addressList == null || value == null)
         {
             return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue,GenericErrorCode.InvalidArgumentValue,"D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_struct_value.cs",184);
         }
         return new Error(m_struct_ptr.SetValue(addressList, (uint)addressList.Length, value.UnmanagedObject));
     }
     public bool IsClassic
     {
        get
        {
            return m_struct_ptr.IsClassic;
        }
     }
     public bool GetFlag(uint flagMask)
     {
        return m_struct_ptr.GetFlag(flagMask);
     }
     public Error SetFlag(uint flagMask, bool value)
     {
        return  new Error(m_struct_ptr.SetFlag(flagMask,value));
     }
     public uint Flags
     {
         get
         {
             return m_struct_ptr.Flags;
         }
         set
         {
             m_struct_ptr.Flags = value;
         }
     }
     public UInt64 StructModificationTime
     {
         get
         {
             return m_struct_ptr.StructModificationTime;
         }
         set
         {
             m_struct_ptr.StructModificationTime=  value;
         }
     }
     public UInt32 GetTypeinfoRID() 
     {
        return m_struct_ptr.TypeinfoRID;
     }
     /// <summary>
     /// The wrapper's GetStruct result counts as success when it is non-zero, not through an Error.
     /// When it is zero, the wrapper Struct is disposed and null is returned.
     /// </summary>
     public Struct GetStruct()
     {
        OMSp_managed_linux.OMSpWrapper.Struct w = new OMSp_managed_linux.OMSpWrapper.Struct();
        if (UnmanagedObject.GetStruct(w)!=0)
        {
            return new Struct(w);
        }
        else
        {
            w.Dispose();
            return null;
        }
     }
  }/* End of class StructValue */

} /* End of namespace Siemens.Automation.OMSPlus.Managed */ 
