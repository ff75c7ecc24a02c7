/*
 * Builds keyed text entries whose key elements live in unmanaged memory and passes them to a
 * wrapper text library. TextLibraryKey allocates a uint buffer with Marshal.AllocHGlobal, compares
 * keys element by element, and frees the buffer on Dispose. TextLibraryEntry adds a data payload
 * to a key. TextLibrary forwards Initialize, GetBlobsSize and SetTexts to its wrapper object and
 * converts each Int64 result into an Error. SetTexts copies each entry's raw pointers, not its
 * data, into wrapper entries, so the managed entries must stay alive and undisposed until the call
 * returns.
 */
using System;
using System.Runtime.InteropServices;
using OMSpWrapper = OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// Owns mKey, an unmanaged array of mKeyLength uint elements, and a range size. getKeySizeInBit
    /// treats key[id] + range - 1 as the largest value an element reaches.
    /// </summary>
    public class TextLibraryKey : IComparable, IDisposable
    {
        /// <summary>
        /// Copies key into a new unmanaged buffer, so the caller's array can change afterwards
        /// without affecting this key.
        /// </summary>
        public TextLibraryKey(uint[] key, uint range)
        {
            this.mRangeSize = range;
            this.setKey(key);
        }

        /// <summary>
        /// Uses a range size of 1, under which getKeySizeInBit sizes each element by its own value.
        /// </summary>
        public TextLibraryKey(uint[] key)
        {
            this.mRangeSize = 1;
            this.setKey(key);
        }

        /// <summary>
        /// Makes a deep copy into a separate buffer, so disposing either key leaves the other
        /// intact. A null org returns early and leaves a key with no buffer, length 0 and range 0.
        /// </summary>
        public unsafe TextLibraryKey(TextLibraryKey org)
        {
            if (org == null)
            {
                return;
            }
            this.mRangeSize = org.mRangeSize;
            this.setKey(org.mKey, org.mKeyLength);
        }

        /// <summary>
        /// Copies keyLen elements from key; the caller keeps ownership of the memory it passed in.
        /// </summary>
        public unsafe TextLibraryKey(uint* key, UInt16 keyLen, uint range)
        {
            this.mRangeSize = range;
            this.setKey(key, keyLen);
        }

        /// <summary>
        /// Passes true, so the finalizer also releases the unmanaged buffer when Dispose was never
        /// called.
        /// </summary>
        ~TextLibraryKey()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// A second call does nothing, because Dispose(bool) returns once mKey is null.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe virtual void Dispose(bool disposing)
        {
            if (mKey == (void*)0)
            {
                return;
            }
            if (disposing)
            {
                Marshal.FreeHGlobal(new IntPtr(mKey));
                // Cleared so that a later Dispose or setKey does not free the same block again.
                this.mKey = (uint*)0;
            }
        }

        /// <summary>
        /// Orders keys lexicographically over the shorter length only, so a key that is a prefix of
        /// another compares equal. For example, {1,2} against {1,2,3} gives 0, and {1,3} against
        /// {1,2,9} gives 1. A null obj returns 1. Any object that is not a TextLibraryKey throws
        /// InvalidCastException at the cast.
        /// </summary>
        public unsafe virtual int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }
            TextLibraryKey comp = (TextLibraryKey)obj;
            UInt16 cKeyLength = comp.getKeyLenth();
            uint* cKey = comp.getKey();
            if (this.mKeyLength < cKeyLength)
            {
                cKeyLength = this.mKeyLength;
            }
            for (UInt16 i = 0; i < cKeyLength; i++)
            {
                if (this.mKey[i] < cKey[i])
                {
                    return -1;
                }
                if (this.mKey[i] > cKey[i])
                {
                    return 1;
                }
            }
            return 0;
        }

        public uint getRangeSize()
        {
            return this.mRangeSize;
        }

        public void incRangeSize()
        {
            this.mRangeSize++;
        }

        public unsafe uint* getKey()
        {
            return this.mKey;
        }

        public UInt16 getKeyLenth()
        {
            return this.mKeyLength;
        }

        /// <summary>
        /// Returns 8, 16 or 32, the width needed for key[id] + range - 1. For example, key 250 with
        /// range 10 reaches 259, which is above 0xFF, so the result is 16. With range 1 the value
        /// stays 250, so the result is 8. An id at or past the key length returns 0.
        /// </summary>
        public unsafe byte getKeySizeInBit(UInt16 id)
        {
            byte result = 0;
            if (id < this.mKeyLength)
            {
                if (this.mKey[id] + this.mRangeSize - 1 > 0xFFFF)
                {
                    result = 32;
                }
                else
                {
                    if (this.mKey[id] + this.mRangeSize - 1 > 0xFF)
                    {
                        result = 16;
                    }
                    else
                    {
                        result = 8;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Raises each element of maxKey to at least this key's element, so repeated calls build an
        /// element-wise maximum over many keys. maxKey's buffer is written in place. A null maxKey
        /// or one of a different length is left unchanged.
        /// </summary>
        public unsafe void adaptMaxKey(TextLibraryKey maxKey)
        {
            if (maxKey != null && maxKey.getKeyLenth() == this.mKeyLength)
            {
                for (UInt16 i = 0; i < this.mKeyLength; i++)
                {
                    if (this.mKey[i] > maxKey.mKey[i])
                    {
                        maxKey.mKey[i] = this.mKey[i];
                    }
                }
            }
        }

        /// <summary>
        /// Frees the old block first, then fills a new one of 4 bytes per element. A null or empty
        /// array leaves mKey null and the length 0. The length is held in a UInt16.
        /// </summary>
        protected unsafe void setKey(uint[] key)
        {
            if (mKey != (void*)0)
            {
                Marshal.FreeHGlobal(new IntPtr(mKey));
                this.mKey = (uint*)0;
            }
            if ((key) != null)
            {
                mKeyLength = ((UInt16)(key.Length));
                if (this.mKeyLength > 0)
                {
                    this.mKey = (uint*)Marshal.AllocHGlobal(this.mKeyLength * 4).ToPointer();
                }
                if (mKey != (void*)0)
                {
                    for (UInt16 i = 0; i < this.mKeyLength; i++)
                    {
                        mKey[i] = key[i];
                    }
                }
            }
            if (mKey == (void*)0)
            {
                this.mKeyLength = 0;
            }
        }

        /// <summary>
        /// Does not free an existing buffer; both callers here are constructors, where mKey is
        /// still null. A keyLen of 0 allocates nothing and leaves mKey null.
        /// </summary>
        protected unsafe void setKey(uint* key, UInt16 keyLen)
        {
            this.mKeyLength = keyLen;
            if (this.mKeyLength > 0)
            {
                mKey = (uint*)Marshal.AllocHGlobal(this.mKeyLength * 4).ToPointer();
                if (mKey != (void*)0)
                {
                    for (UInt16 i = 0; i < this.mKeyLength; i++)
                    {
                        mKey[i] = key[i];
                    }
                    return;
                }
                this.mKeyLength = 0;
            }
        }

        /// <summary>
        /// Copies the pointer, not the elements, so the wrapper key reads this object's buffer and
        /// stays usable only while this key is alive and not disposed.
        /// </summary>
        internal unsafe void CopyOut(ref OMSpWrapper.TextLibraryKey wkey)
        {
            wkey.MKey = mKey;
            wkey.MKeyLength = mKeyLength;
            wkey.MRangeSize = mRangeSize;
        }

        protected unsafe uint* mKey;
        protected uint mRangeSize;
        protected UInt16 mKeyLength;
    }

    /// <summary>
    /// A key with an attached TextLibraryEntryData payload; in the constructors, cnt becomes the
    /// range size.
    /// </summary>
    public class TextLibraryEntry : TextLibraryKey
    {
        public TextLibraryEntry(uint[] k, uint cnt, String text) : base(k, cnt)
        {
            this.mData = new TextLibraryEntryData(text);
        }

        public TextLibraryEntry(uint[] k, uint cnt, byte[] data) : base(k, cnt)
        {
            this.mData = new TextLibraryEntryData(data);
        }

        public unsafe TextLibraryEntry(uint[] k, uint cnt, byte* data, UInt16 dataLen) : base(k, cnt)
        {
            this.mData = new TextLibraryEntryData(data, dataLen);
        }

        /// <summary>
        /// Copies the key out of k through the copy constructor, so k may be disposed afterwards.
        /// </summary>
        public unsafe TextLibraryEntry(TextLibraryKey k, byte* data, UInt16 dataLen) : base(k)
        {
            this.mData = new TextLibraryEntryData(data, dataLen);
        }

        public unsafe TextLibraryEntry(uint* key, UInt16 keyLen, uint range, byte* data, UInt16 dataLen) : base(key, keyLen, range)
        {
            this.mData = new TextLibraryEntryData(data, dataLen);
        }

        /// <summary>
        /// Calls the public Dispose, which frees the key buffer through Dispose(true) and
        /// suppresses further finalization.
        /// </summary>
        ~TextLibraryEntry()
        {
            this.Dispose();
        }

        public unsafe byte* getData()
        {
            return this.mData.getData();
        }

        public UInt16 getDataLen()
        {
            return this.mData.getDataLen();
        }

        /// <summary>
        /// Fills the wrapper entry with this entry's lengths and with pointers to the key buffer
        /// and the data, not copies of them.
        /// </summary>
        internal unsafe void CopyOut(ref OMSpWrapper.TextLibraryEntry wtxt)
        {
            wtxt.DataLen = this.getDataLen();
            wtxt.RangeSize = this.getRangeSize();
            wtxt.KeyLength = this.getKeyLenth();

            wtxt.Data = this.getData();
            wtxt.Key = this.getKey();
        }

        private TextLibraryEntryData mData;
    }

    /// <summary>
    /// Managed front for a wrapper text library stored in the base class's m_obj_ptr.
    /// </summary>
    public class TextLibrary : Object
    {
        /// <summary>
        /// The base class receives null, and the wrapper is created here afterwards.
        /// </summary>
        public TextLibrary() : base((OMSpWrapper.Object)null)
        {
            m_obj_ptr = new OMSpWrapper.TextLibrary();
        }

        internal TextLibrary(OMSpWrapper.TextLibrary txt) : base(txt)
        {

        }

        ~TextLibrary()
        {
            Dispose(false);
        }

        /// <summary>
        /// Sends the byte array and its length to the wrapper. A null array fails with
        /// InvalidArgumentValue before the wrapper is reached.
        /// </summary>
        public Error Initialize(byte[] key_sizes)
        {
            if (key_sizes == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_text_library.cs", 368);
            }
            int size = key_sizes.Length;
            return new Error(WrapperTextLibObject.Initialize(key_sizes, size));
        }

        /// <summary>
        /// The wrapper fills Size, and MallocAlign and trimBlobs are passed through unchanged.
        /// Fails with InvalidArgumentValue when no wrapper object exists.
        /// </summary>
        public Error GetBlobsSize(ref uint Size, uint MallocAlign, bool trimBlobs)
        {
            if (WrapperTextLibObject == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_text_library.cs", 377);
            }
            return new Error(WrapperTextLibObject.GetBlobsSize(ref Size, MallocAlign, trimBlobs));
        }

        /// <summary>
        /// Rejects null with NullPointer and an empty array with InvalidArgumentValue. Null slots
        /// stay null in the wrapper array but still count toward the count passed on.
        /// </summary>
        public Error SetTexts(TextLibraryEntry[] entries)
        {
            if (entries == null)
            {
                return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_text_library.cs", 386);
            }
            int count = entries.Length;
            if (count < 1)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_text_library.cs", 392);
            }
            OMSpWrapper.TextLibraryEntry[] textEntry = new OMSpWrapper.TextLibraryEntry[count];

            long result = 0;

            for (int i=0;i<count;i++)
            {
                if (entries[i] != null)
                {
                    textEntry[i] = new OMSpWrapper.TextLibraryEntry();
                    // Shares pointers with entries[i], so the managed entry must not be disposed
                    // before SetTexts below returns.
                    entries[i].CopyOut(ref textEntry[i]);
                }
            }
            result = WrapperTextLibObject.SetTexts(textEntry, (UInt32)count);

            // Wrapper entries are disposed after the call whether it succeeded or failed; null
            // slots are skipped.
            for (int i=0; i<count; i++)
            {
                if (textEntry[i] != null)
                {
                    textEntry[i].Dispose();
                }
            }
            return new Error(result);
        }

        /// <summary>
        /// Casting through object throws InvalidCastException if m_obj_ptr holds another wrapper
        /// type. A null m_obj_ptr returns null.
        /// </summary>
        internal OMSpWrapper.TextLibrary WrapperTextLibObject
        {
            get
            {
                return ((OMSpWrapper.TextLibrary)(object)(m_obj_ptr));
            }
        }
    }
}
