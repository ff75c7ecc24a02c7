using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using OMSp_managed_linux.OMSpWrapper;
 
 namespace Siemens.Automation.OMSPlus.Managed 
 {

 /// <summary>
 /// Texts of one library entry keyed by lcid. Add reports errors as Error objects instead of
 /// throwing, and a second text for the same lcid gives TextLib_DuplicatedTextID.
 /// </summary>
 public class TextLibMultiLanguageEntry : System.Collections.Generic.Dictionary<ushort, TextLibraryEntryData>
 {
     public Error Add(ushort lcid, string text)
     {
         return add(lcid, new TextLibraryEntryData(text));
     }
     public Error Add(ushort lcid, Byte[] data)
     {
         return add(lcid, new TextLibraryEntryData(data));
     }
     private Error add(ushort lcid, TextLibraryEntryData tled)
     { 
         Error err = new Error();
         try
         {
            base.Add(lcid, tled);
         }
         catch (ArgumentNullException)
         {
            err = Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, 
                                             GenericErrorCode.InvalidArgumentValue, 
                                             "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_text_container.cs", 
                                             36);
         }
         catch (ArgumentException)
         {
            err = Error.OmsSetOmsError(ErrorCode.TextLib_DuplicatedTextID,
                                             GenericErrorCode.InvalidArgumentValue,
                                             "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_text_container.cs", 
                                             41);
         }
         return err;
     }
     /// <summary>
     /// Fills the record of one language. The wrapper receives a raw pointer into the entry's
     /// unmanaged buffer. The entry must not be disposed until the native Add that uses it has
     /// returned; the caller disposes the data record made here.
     /// </summary>
     internal unsafe void CopyOut(ref OMSp_managed_linux.OMSpWrapper.TextLibMultiLanguageEntry wentries,
                                 ushort lcid,
                                 TextLibraryEntryData v)
     {
          wentries.Mlcid = lcid;
          wentries.Mtled = new OMSp_managed_linux.OMSpWrapper.TextLibraryEntryData();
          wentries.Mtled.MData = v.getData();
          wentries.Mtled.MDataLen = v.getDataLen();
     }
 }
 
 /// <summary>
 /// Owns one native text container; Dispose releases it and later calls find it null.
 /// </summary>
 public class TextContainer :IDisposable
 {
// ----------------------------------------------------------------------
// In STEP7 the RID of Textlib Alarm Texts has this value 
      public const UInt32 sRidAlarmTextLib 		= 0x8A360000;  // 2318794752
// RID of Textlist texts
      public const UInt32 sRidTextListsLib 		= 0x8A370000;  // 2318860288
// RID of for language dependent system texts
      public const UInt32 sRidLanguageContainer 	= 0x8A380000;  // 2318925824


// Bits after the most significant 16 bits are used for specifying language
// or project specific texts or the subtype.
    const UInt32 s_MaskLCID = 0x0000FFFF;
// ----------------------------------------------------------------------
     public TextContainer()
     {
        wtxt = new OMSp_managed_linux.OMSpWrapper.TextContainer();
     }
     ~TextContainer()
     {
         Dispose(true);
     }
     public  void Dispose()
     {
         Dispose(true);
         GC.SuppressFinalize(this);
     }
     protected virtual void Dispose(bool disposing)
     {
         if (wtxt == null) return ;

         if (disposing)
         {
             wtxt.Dispose(true);
             wtxt = null;
         }
     }
     public Error Initialize(Object obj)
     {
        if (obj == null || obj.UnmanagedObject == null)
        {
             return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, 
                                              GenericErrorCode.InvalidArgumentValue, 
                                              "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_text_container.cs", 
                                              108);
        }
        return new Error(WrapperTextContainer.Initialize (obj.UnmanagedObject));
     }
     public Error CreateObjectsTree()
     {
         return new Error(WrapperTextContainer.CreateObjectsTree());
     }
     public Error GetTextsSize(ref UInt32 Size, UInt32 MallocAlign)
     { 
        return new Error(WrapperTextContainer.GetTextsSize(ref Size, MallocAlign));
     }
     public Error Add(TextLibraryType type, 
                      TextLibraryKey key, 
                      TextLibMultiLanguageEntry entries)
     {
        if (entries == null)
        {
             return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, 
                                              GenericErrorCode.InvalidArgumentValue, 
                                              "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_text_container.cs", 
                                              130);
        }
        // One native Add per language, each with its own record, which is disposed right after
        // its call, whatever its result; the first failure ends the adding.
        OMSp_managed_linux.OMSpWrapper.TextLibraryKey wkey = new OMSp_managed_linux.OMSpWrapper.TextLibraryKey();
        key.CopyOut (ref wkey);
        long er = 0;
        foreach (KeyValuePair<ushort, TextLibraryEntryData> language in entries)
        {
            OMSp_managed_linux.OMSpWrapper.TextLibMultiLanguageEntry wentries = new OMSp_managed_linux.OMSpWrapper.TextLibMultiLanguageEntry();
            entries.CopyOut (ref wentries, language.Key, language.Value);
            er = WrapperTextContainer.Add((Byte)type, wkey, wentries);
            wentries.Mtled.Dispose();
            wentries.Dispose();
            if (new Error(er).Failed)
                break;
        }
        wkey.Dispose();
        return new Error(er);
     }
     public Error Add(ushort lcid, 
                      TextLibraryType type, 
                      TextLibraryEntry entry)
     {
        if (entry == null)
        {
             return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, 
                                                GenericErrorCode.InvalidArgumentValue, 
                                                "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_text_container.cs", 
                                                150);
        }
        OMSp_managed_linux.OMSpWrapper.TextLibraryEntry wTLE = new OMSp_managed_linux.OMSpWrapper.TextLibraryEntry();
        entry.CopyOut(ref wTLE);
        long er = WrapperTextContainer.Add(lcid, (Byte)type, wTLE);
        wTLE.Dispose();
        return new Error(er);
    }
     /// <summary>
     /// A null key does nothing and reports no error.
     /// </summary>
     public void Delete(TextLibraryType type, 
                        TextLibraryKey key)
     {
         if (key != null)
         {
            OMSp_managed_linux.OMSpWrapper.TextLibraryKey wkey = new OMSp_managed_linux.OMSpWrapper.TextLibraryKey();
            key.CopyOut(ref wkey);
            WrapperTextContainer.Delete((Byte)type, wkey);
            wkey.Dispose();
         }
    }

    /// <summary>
    /// Converts HCC classId and project specific ID to ALI RID.
    /// </summary>
    /// <param name="lcid">language specific ID or project specific ID (ALI interprets this as language specific ID)</param>
    /// <param name="type">the classId of the TextLibrary for which we want to convert the IDs to ALI RID</param>
    /// <returns>RID as understood by the ALI</returns>
    public static UInt32 createRid (UInt16 lcid, TextLibraryType type)
    {
        return OMSp_managed_linux.OMSpWrapper.TextContainer.CreateRid (lcid, (byte) type);
    }

   /// <summary>
   /// Converts ALI RID to lcid and text library class id that is understood by HCC. Note that this only works for text libraries.
   /// In case the RID doesn't represent a text library, InvalidRID is returned.
   /// </summary>
   /// <param name="rid">ali rid that needs to be converted</param>
   /// <param name="lcid">language specific ID or project specific ID (ALI interprets this as language specific ID)</param>
   /// <param name="type">receives the classId of the TextLibrary</param>
   /// <returns>whether the conversion succeeded</returns>
    unsafe public static Error parseRid (UInt32 rid, ushort* lcid, TextLibraryType *type)
    {
        
            
            long er = 0;
           // Passes only when every bit of sRidAlarmTextLib is set. 0x8A370005 passes both tests,
           // since 0x8A37 & 0x8A36 = 0x8A36; its lcid part is the low 16 bits, 0x0005.
           // sRidLanguageContainer fails, since 0x8A38 & 0x8A36 = 0x8A30, and gets InvalidRID.
           if ((rid & sRidAlarmTextLib) == sRidAlarmTextLib)
           {
               *lcid = (ushort)(rid & s_MaskLCID);
               if ((rid & sRidTextListsLib) == sRidTextListsLib)
               {
                   *type = TextLibraryType.TextListLib;
               }
               else
               {
                   *type = TextLibraryType.AlarmTextLib;
               }
            }
            else
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidRID, 
                                                GenericErrorCode.InvalidID, 
                                                "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_text_container.cs", 191);
            }
            return new Error(er);        
    }

     internal OMSp_managed_linux.OMSpWrapper.TextContainer WrapperTextContainer 
     {
         get
         {
             return wtxt;
         }
     }
     private OMSp_managed_linux.OMSpWrapper.TextContainer wtxt;
}

/// <summary>
/// Owns an unmanaged buffer from AllocHGlobal. getData hands out the raw pointer, which stays valid
/// only until Dispose or the next setText.
/// </summary>
public class TextLibraryEntryData : IDisposable
{
    public unsafe TextLibraryEntryData(String text)
    {
        setText(text);
    }
    public unsafe TextLibraryEntryData(Byte[] data)
    {
        setText(data);
    }

    public unsafe TextLibraryEntryData(Byte* data, ushort dataLength)
    {
        setText(data,dataLength);
    }

    ~TextLibraryEntryData()
    {
        Dispose(true);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual unsafe void Dispose(bool disposing)
    {
        // A null buffer means nothing to free, which also makes repeated Dispose calls harmless.
        if (mData == null ) return;
        
        if (disposing)
        {
           Marshal.FreeHGlobal((IntPtr)mData);
           mData = null;
        }
    }
    public unsafe byte* getData()
    {
        return mData;
    }

    public ushort getDataLen()
    {
        return mDataLen;
    }
    protected unsafe void setText(Byte[] data)
    {
        // A null or empty array leaves no buffer and length 0, unlike the pointer overload, which
        // allocates one zero byte.
        if (data == null  || data.Length == 0)
        {
            clearData();
        }
        else
        {
            // The array is pinned only for the copy; the bytes are duplicated, so the caller may
            // reuse the array afterwards.
            fixed (Byte* p = data)
            {
                // Lengths above 65535 wrap: a 70000-byte array is copied as 4464 bytes.
                setText(p, (ushort)data.Length);
            }
        }
    }
    protected unsafe void setText(String text)
    {
        // Frees any earlier buffer first, so setting a new text does not leak the old one.
        clearData();
        if (text != null)
        {
           // The UTF-8 bytes are copied with the terminator that StringToUTF8 adds; the length
           // counts the bytes without it.
           Byte[] strb = Value.StringToUTF8(text);
           mData = (Byte*)Marshal.AllocHGlobal(strb.Length).ToPointer();
           Marshal.Copy(strb, 0, (IntPtr)mData,strb.Length);
           mDataLen = (ushort)(strb.Length - 1);
        }
    }

    protected unsafe void setText(Byte *data, ushort dataLen)
    {
        clearData();
        // Empty or null input still gets a one-byte buffer holding 0, so mData is non-null while
        // mDataLen stays 0.
        if (dataLen < 1 || data == null)
        {
            data = null;
            mData = (Byte *)Marshal.AllocHGlobal(1).ToPointer();
        }
        else
        {
            mDataLen = dataLen;
            mData = (Byte*)Marshal.AllocHGlobal(mDataLen).ToPointer();
        }

        if (mData != null)
        {
            if (data != null)
            { 
                for (ushort i= 0; i<dataLen; i++)
                {
                    mData[i] = data[i];
                }
            }
            else
            {
                mData[0] =  (Byte)0;
            }
        }
        else
        {
            mDataLen = 0 ;
        }
    }

    protected unsafe void clearData()
    {
        if(mData != null)
        {
            Marshal.FreeHGlobal ((IntPtr)mData);            
            mData = null;

        }    
        mDataLen = 0;
    }

    protected unsafe Byte* mData;
    protected ushort mDataLen; //hcc data length
}
}
