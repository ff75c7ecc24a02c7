using System;
using System.Text;
using OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
  /// <summary>
  /// Value encapsulates all variables which may occur in OMS data traffic.
  /// Per Value object, 64 Bit fixed memory is allocated; add value size for dynamic sized values.
  /// </summary>
  
  [Serializable]
  public class Value : IDisposable
  {
    /// <summary>
    /// The native handle is not serialized. A deserialized Value has a null handle, so every member
    /// that goes through ValuePtr throws ObjectDisposedException.
    /// </summary>
    [NonSerialized]
    private OMSp_managed_linux.OMSpWrapper.Value m_oms_value_ptr;

    // The streaming interface a value was made from lives as long as the value.
    [NonSerialized]
    private StreamingInterface m_streaming_interface;

    //
    // Constructors
    //

    #region Constructors

    /// <summary>
    /// Creates an empty instance.
    /// </summary>
    public Value()
    {
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value();
    }

    /// <summary>
    /// Internal use only.
    /// Constructs a value object from the specified parameter.
    /// </summary>
    internal Value(OMSp_managed_linux.OMSpWrapper.Value v)
    {
      // Takes over the wrapper: disposing this Value disposes v, so v must not be disposed
      // elsewhere.
      m_oms_value_ptr = v;
    }

    #endregion //Constructors;

    /// <summary>
    /// Releases the native value once. Later calls do nothing, and any member that uses ValuePtr
    /// afterwards throws ObjectDisposedException.
    /// </summary>
    public void Dispose()
    {
      if (m_oms_value_ptr != null)
      {
        m_oms_value_ptr.Dispose(true);
        m_oms_value_ptr = null;
      }
    }

    ~Value()
    {
      Dispose();
    }

    /// <summary>
    /// Single guard for use after Dispose. All value access goes through here, apart from
    /// GetStruct, which checks the field itself.
    /// </summary>
    private OMSp_managed_linux.OMSpWrapper.Value ValuePtr
    {
      get 
      {
        if (m_oms_value_ptr == null)
          throw new ObjectDisposedException(this.GetType().FullName);

        return m_oms_value_ptr; 
      }
    }

    //
    // Constructors
    //

    #region Constructors

    /// <summary>
    /// Constructs a boolean value object from the specified parameter.
    /// </summary>
    public Value(bool v)
    {
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(v);
    }

    /// <summary>
    /// Constructs an unsigned int 16 value object from the specified parameter.
    /// </summary>
    public Value(UInt16 v)
    {
      // Unsigned and 64-bit integers go through the opcode constructor with ValueDefault. Bool,
      // Int16, Int32, float and double use the untagged constructors.
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(ValueOpcode.ValueDefault, v);
    }

    /// <summary>
    /// Constructs a byte value object from the specified parameter.
    /// </summary>
    public Value(byte v)
    {
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(ValueOpcode.ValueDefault, v);
    }

    /// <summary>
    /// Constructs an int 32 value object from the specified parameter.
    /// </summary>
    public Value(Int32 v)
    {
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(v);
    }

    /// <summary>
    /// Constructs a short value object from the specified parameter.
    /// </summary>
    public Value(Int16 v)
    {
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(v);
    }

    /// <summary>
    /// Constructs a 64 bit unsigned value object from the specified parameter.
    /// </summary>
    public Value(UInt64 v)
    {
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(ValueOpcode.ValueDefault, v);
    }

    /// <summary>
    /// Constructs an unsigned int 32 value object from the specified parameter.
    /// </summary>
    public Value(UInt32 v)
    {
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(ValueOpcode.ValueDefault, v);
    }

    /// <summary>
    /// Constructs an rid value object from the specified parameter.
    /// </summary>
    public Value(Rid v)
    {
      // Rid and Aid are stored with their own opcodes, so the stored kind stays distinct from a
      // plain unsigned integer.
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(ValueOpcode.ValueRID, v.RID);
    }

    /// <summary>
    /// Constructs a sbyte (signed char) value object from the specified parameter.
    /// </summary>
    public Value(Int8 v)
    {
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(v.Int8Value);
    }

    /// <summary>
    /// Constructs an aid value object from the specified parameter.
    /// </summary>
    public Value(Aid v)
    {
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(ValueOpcode.ValueAID, v.AID);
    }

    /// <summary>
    /// Constructs a float value object from the specified parameter.
    /// </summary>
    public Value(float v)
    {
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(v);
    }

    /// <summary>
    /// Constructs a double value object from the specified parameter.
    /// </summary>
    public Value(double v)
    {
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(v);
    }

    /// <summary>
    /// Constructs an unsigned 8 Bit bitset value object from the specified parameter.
    /// </summary>

    public Value(Bitset8 v)
    {
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(ValueOpcode.ValueBitset8, v.UInt8Value);
    }

    /// <summary>
    /// Constructs an unsigned 16 Bit bitset value object from the specified parameter.
    /// </summary>
    public Value(Bitset16 v)
    {
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(ValueOpcode.ValueBitset16, v.UInt16Value);
    }

    /// <summary>
    /// Constructs an unsigned 32 Bit bitset value object from the specified parameter.
    /// </summary>
    public Value(Bitset32 v)
    {
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(ValueOpcode.ValueBitset32, v.UInt32Value);
    }

    /// <summary>
    /// Constructs an unsigned 64 Bit bitset value object from the specified parameter.
    /// </summary>
    public Value(Bitset64 v)
    {
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(ValueOpcode.ValueBitset64, v.UInt64Value);
    }

    /// <summary>
    /// Constructs a Timespan value object from the specified parameter.
    /// </summary>
    public Value(Timespan v)
    {
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(ValueOpcode.ValueTimespan, v.Int64Value);
    }

    /// <summary>
    /// Constructs a Timestamp value object from the specified parameter.
    /// </summary>
    public Value(Timestamp v)
    {
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(ValueOpcode.ValueTimestamp, v.Int64Value);
    }

    /// <summary>
    /// Constructs from an IStreamingInterface.
    /// </summary>
    public Value(StreamingInterface v)
    {
      // A null StreamingInterface passes a null handle to the native constructor.
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value((v != null) ? v.UnmanagedObject : null);
      m_streaming_interface = v;
    }

    /// <summary>
    /// Constructs a 64 bit signed value object from the specified parameter.
    /// </summary>
    public Value(Int64 v)
    {
      m_oms_value_ptr = new OMSp_managed_linux.OMSpWrapper.Value(ValueOpcode.ValueDefault, v);
    }

    #endregion //Constructors;

    //
    // Public Methods
    //

    #region Public Methods

    // GetValue Methods
    //
    // from v3 these methods return errors (not bool TRUE/FALSE as in v2;
    // a bool TRUE always should have returned error code ValueOk (Warning)

    /// <summary>
    /// Gets the value item as boolean.
    /// </summary>
    public Error GetValue(ref bool v)
    {
      return new Error(ValuePtr.GetValue(ref v));
    }

    /// <summary>
    /// Gets the value item as byte.
    /// </summary>
    public unsafe Error GetValue(ref byte v)
    {
      // A ref parameter cannot be passed as a pointer without pinning, so the native call writes
      // into a local, which is then copied to v.
      byte t = 0;
      Error res = new Error(this.UnmanagedObject.GetValue(&t));
      v = t;
      return res;
    }

    /// <summary>
    /// Gets the value item as short.
    /// </summary>
    public Error GetValue(ref short v)
    {
      return new Error(ValuePtr.GetValue(ref v));
    }

    /// <summary>
    /// Gets the value item as UInt16.
    /// </summary>
    public Error GetValue(ref UInt16 v)
    {
      return new Error(ValuePtr.GetValue(ref v));
    }

    /// <summary>
    /// Gets the value item as int.
    /// </summary>
    public Error GetValue(ref Int32 v)
    {
      return new Error(ValuePtr.GetValue(ref v));
    }

    /// <summary>
    /// Gets the value item as UIn32.
    /// </summary>
    public Error GetValue(ref UInt32 v)
    {
      return new Error(ValuePtr.GetValue(ref v));
    }

    /// <summary>
    /// Gets the value item as Int64.
    /// </summary>
    public Error GetValue(ref Int64 v)
    {
      return new Error(ValuePtr.GetValue(ref v));
    }

    /// <summary>
    /// Gets the value item as UInt64.
    /// </summary>
    public Error GetValue(ref UInt64 v)
    {
      return new Error(ValuePtr.GetValue(ref v));
    }

    /// <summary>
    /// Gets the value item as byte array.
    /// </summary>
    public Error GetValue(ref Blob v)
    {
      // v is always replaced with a fresh Blob, even when the native call fails.
      v = new Blob();
      return new Error(this.ValuePtr.GetValue(v.UnmanagedBlob));
    }

    /// <summary>
    /// Gets the value item as float.
    /// </summary>
    public Error GetValue(ref float v)
    {
      return new Error(ValuePtr.GetValue(ref v));
    }

    /// <summary>
    /// Gets the value item as double.
    /// </summary>
    public Error GetValue(ref double v)
    {
      return new Error(ValuePtr.GetValue(ref v));
    }


    /// <summary>
    /// Gets the value item as Timespan.
    /// </summary>
    public Error GetValue(ref Timespan v)
    {
      // v is overwritten even on failure, with 0 unless the native call wrote something, so check
      // the returned Error first.
      Int64 value = 0;
      Error rc = new Error(this.ValuePtr.GetTimespanValue(ref value));
      v.Int64Value = value;
      return rc;
    }

    /// <summary>
    /// Gets the value item as Timestamp.
    /// </summary>
    public Error GetValue(ref Timestamp v)
    {
      Int64 value = 0;
      Error rc = new Error(this.ValuePtr.GetTimestampValue(ref value));
      v.Int64Value = value;
      return rc;
    }

    /// <summary>
    /// Gets the value item as AID.
    /// </summary>
    public Error GetValue(ref Aid v)
    {
      // The ValueAID opcode asks the native side for an AID, so a value stored as another kind is
      // read under that opcode rather than as a plain integer.
      uint value = 0;
      Error rc = new Error(this.ValuePtr.GetValue(ValueOpcode.ValueAID, ref value));
      v = new Aid(value);
      return rc;
    }

    /// <summary>
    /// Gets the value item as RID.
    /// </summary>
    public Error GetValue(ref Rid v)
    {
      uint value = 0;
      Error rc = new Error(this.ValuePtr.GetValue(ValueOpcode.ValueRID, ref value));
      v = new Rid(value);
      return rc;
    }

    /// <summary>
    /// Gets the property value item for the specified key.<br />
    /// GetValue(key) can also be used to traverse the set of values associated with a VT_LIST,
    /// by using the key of the first element (which is 1) as the starting point for traversal.
    /// Then pass the key value returned (ESM2.GetKey()) as the key with each successive call.
    /// One drawback of traversing the list this way is that the set of Values returned by
    /// GetValue() is automatically destroyed when CallJob() is called.
    /// </summary>
    public Error GetValue(UInt32 key, ref Value value)
    {
      // value is replaced with a new wrapper even on failure, and that wrapper is then owned by
      // the new Value.
      OMSp_managed_linux.OMSpWrapper.Value v = new OMSp_managed_linux.OMSpWrapper.Value();
      Error rc = new Error(this.UnmanagedObject.GetValue(key, v));
      value = new Value(v);
      return rc;
    }

    /// <summary>
    /// Gets the value item as a string.
    /// </summary>
    public unsafe Error GetValue(ref String value)
    {
      byte* buffer = null;
      uint size = 0;
      // The buffer is UTF-8 with an explicit byte count. It is decoded and released only on
      // success; otherwise value is left unchanged.
      Error rc = new Error(this.ValuePtr.GetStringValue(&buffer, ref size));
      if (rc.Succeeded)
      {
        value = UTF8ToString(buffer, size);
        OMSp_managed_linux.OMSpWrapper.Value.ReleaseString(buffer);
      }
      return rc;
    }

    /// <summary>
    /// Gets the value item as a byte array. Internal allocated buffer is copied to the given array.<br />
    /// </summary>
    /// <param name="v">the byte array to be filled.</param>
    public unsafe Error GetValue(ref byte[] v)
    {
      sbyte* buffer = null;
      uint size = 0;
      Error rc = new Error(this.ValuePtr.GetValue(&buffer, ref size));
      // The bytes are copied into a managed array before ReleaseGetValue, so v stays valid after
      // the native buffer is released.
      v = new byte[size];
      for (int i = 0; i < size; ++i)
      {
        v[i] = (byte)buffer[i];
      }
      this.ValuePtr.ReleaseGetValue(buffer);
      return rc;
    }

    /// <summary>
    ///  Gets the value item as sbyte.
    /// </summary>
    ///  <param name="v">the signed char value.</param>
    public unsafe Error GetValue(ref sbyte v)
    {
      sbyte t = 0;
      Error res = new Error(this.ValuePtr.GetValue(&t));
      v = t;
      return res;
    }

    /// <summary>
    /// Gets the value item as Bitset8.
    /// </summary>
    public Error GetValue(ref Bitset8 v)
    {
      // The unsafe block is needed to take the address of the local for the native call.
      unsafe
      {
        byte value;
        Error res = new Error(ValuePtr.GetBitset8Value(&value));
        v.UInt8Value = value;
        return res;
      }
    }

    /// <summary>
    /// Gets the value item as Bitset16.
    /// </summary>
    public Error GetValue(ref Bitset16 v)
    {
      UInt16 value = 0;
      Error rc = new Error(this.ValuePtr.GetBitset16Value(ref value));
      v.UInt16Value = value;
      return rc;
    }

    /// <summary>
    /// Gets the value item as Bitset32.
    /// </summary>
    public Error GetValue(ref Bitset32 v)
    {
      UInt32 value = 0;
      Error rc = new Error(this.ValuePtr.GetBitset32Value(ref value));
      v.UInt32Value = value;
      return rc;
    }

    /// <summary>
    /// Gets the value item as Bitset64.
    /// </summary>
    public Error GetValue(ref Bitset64 v)
    {
      UInt64 value = 0;
      Error rc = new Error(this.ValuePtr.GetBitset64Value(ref value));
      v.UInt64Value = value;
      return rc;
    }

    //////////////////////

    // SetValue Methods 

    ////////////////////

    /// <summary>
    /// Sets the value item to a byte array.<br />
    /// Values are treate differently from Arguments: when a byte array is set, the
    /// bytearray is copied into internal memory.
    /// </summary>
    public unsafe Error SetValue(byte[] v)
    {
      // The array is pinned only for the duration of the native call, which copies the bytes. A
      // null array throws NullReferenceException at v.Length.
      fixed (byte* bytes = v)
      {
        return new Error(this.ValuePtr.SetValue(bytes, v.Length));
      }
    }

    /// <summary>
    /// Sets the value item to a boolean.
    /// </summary>
    public Error SetValue(bool v)
    {
      return new Error(this.ValuePtr.SetValue(v));
    }

    /// <summary>
    /// Sets the value item to a byte.
    /// </summary>
    public Error SetValue(byte v)
    {
      return new Error(this.ValuePtr.SetValue(v));
    }

    /// <summary>
    /// Sets the value item to a short.
    /// </summary>
    public Error SetValue(UInt16 v)
    {
      return new Error(this.ValuePtr.SetValue(v));
    }
    /// <summary>
    /// Sets the value item to an int.
    /// </summary>
    public Error SetValue(Int32 v)
    {
      return new Error(this.ValuePtr.SetValue(v));
    }

    /// <summary>
    /// Sets the value item to an unsigned int.
    /// </summary>
    public Error SetValue(UInt32 v)
    {
      return new Error(this.ValuePtr.SetValue(v));
    }

    /// <summary>
    /// Sets the value item to a Int64.
    /// </summary>
    public Error SetValue(Int64 v)
    {
      return new Error(this.ValuePtr.SetValue(v));
    }

    /// <summary>
    /// Sets the value item to an UInt64.
    /// </summary>
    public Error SetValue(UInt64 v)
    {
      return new Error(this.ValuePtr.SetValue(v));
    }

    /// <summary>
    /// Sets the value item to a float.
    /// </summary>
    public Error SetValue(float v)
    {
      return new Error(this.ValuePtr.SetValue(v));
    }

    /// <summary>
    /// Sets the value item to a double.
    /// </summary>
    public Error SetValue(double v)
    {
      return new Error(this.ValuePtr.SetValue(v));
    }

    /// <summary>
    /// Sets the value item to the Timespan.
    /// </summary>
    public Error SetValue(Timespan v)
    {
      return new Error(this.ValuePtr.SetTimespanValue(v.Int64Value));
    }

    /// <summary>
    /// Sets the value item to the Timestamp.
    /// </summary>
    public Error SetValue(Timestamp v)
    {
      return new Error(this.ValuePtr.SetTimestampValue(v.Int64Value));
    }

    /// <summary>
    /// Sets the value item to the Aid.
    /// </summary>
    public Error SetValue(Aid v)
    {
      return new Error(this.ValuePtr.SetValue(ValueOpcode.ValueAID, v.AID));
    }

    /// <summary>
    /// Sets the value item to the Blob.
    /// </summary>
    public Error SetValue(Blob v)
    {
      return new Error(this.ValuePtr.SetValue(v.UnmanagedBlob));
    }

    /// <summary>
    /// Sets the value item to the Rid.
    /// </summary>
    public Error SetValue(Rid v)
    {
      return new Error(this.ValuePtr.SetValue(ValueOpcode.ValueRID, v.RID));
    }

    /// <summary>
    /// Sets the value item to the Bitset16.
    /// </summary>
    public Error SetValue(Bitset16 v)
    {
      return new Error(this.ValuePtr.SetBitset16Value(v.UInt16Value));
    }

    /// <summary>
    /// Sets the value item to the Bitset32.
    /// </summary>
    public Error SetValue(Bitset32 v)
    {
      return new Error(this.ValuePtr.SetBitset32Value(v.UInt32Value));
    }

    /// <summary>
    /// Sets the value item to the Bitset64.
    /// </summary>
    public Error SetValue(Bitset64 v)
    {
      return new Error(this.ValuePtr.SetBitset64Value(v.UInt64Value));
    }

    /// <summary>
    /// Sets  the value item to the Bitset8.
    /// </summary>
    public Error SetValue(Bitset8 v)
    {
      return new Error(this.ValuePtr.SetBitset8Value(v.UInt8Value));
    }

    /// <summary>
    /// Sets the value item to the String.<br />
    /// According style, all OMS+ string values are 0-terminated.
    /// </summary>
    public Error SetValue(String v)
    {
      // The length passed excludes the terminating zero and counts bytes, not characters. "hello"
      // gives 6 bytes and length 5, "é" gives 3 bytes and length 2, and null gives 1 byte and
      // length 0.
      byte[] chars = StringToUTF8(v);
      return new Error(this.ValuePtr.SetStringValue(chars, (uint)chars.Length - 1));
    }

    /// <summary>
    /// Always returns at least one byte, the terminating zero. A null string encodes the same as an
    /// empty one.
    /// </summary>
    static internal byte[] StringToUTF8(string str)
    {
      //Encode string in UTF-8 sequence and zero terminate the buffer
      byte[] bytes = null;
      if (str == null)
      {
          bytes = new byte[1] { 0 };
          return bytes;
      }

      byte[] utf8 = Encoding.UTF8.GetBytes(str);
      int len = utf8.Length;
      bytes = new byte[len + 1];
      Array.Copy(utf8, bytes, len);
      bytes[len] = 0;

      return bytes;
    }

    /// <summary>
    /// len is a byte count, not a character count. A null pointer yields null, and len 0 with a
    /// non-null pointer yields "".
    /// </summary>
    static internal unsafe string UTF8ToString(byte* utf8bytes, uint len)
    {
      //strings coming from OMS always are utf-8 coded
      if (utf8bytes == null)
        return null;

      byte[] bytes = new byte[len];
      
      for (int i = 0; i < len; ++i)
      {
          bytes[i] = utf8bytes[i];
      }

      return Encoding.UTF8.GetString(bytes);
    }

    /// <summary>
    /// Sets the value item to the specified property value for the specified key.<br />
    /// SetValue(key, value) can also be used to add elements to a VT_LIST Value,
    /// by using the same (improper) key value ( = current number of elements + 1).<br />
    /// To add another key, pass a different key value each time.<br />
    /// </summary>
    public Error SetValue(UInt32 key, Value value)
    {
      // value must be non-null and not disposed, because its handle is read directly.
      return new Error(this.ValuePtr.SetValue(key, value.UnmanagedObject));
    }

    /// <summary>
    /// Gets the the element count of this Value which is 1, except for VT_LIST Values,
    /// in which case ElementCount() gives the number of list elements in this Value.
    /// </summary>
    public UInt32 ElementCount
    {
      get
      {
        return this.ValuePtr.ElementCount;
      }
    }

    /// <summary>
    /// Gets the data size of the element specified with <paramref name="elementIndex"/> (VT_LIST only). 
    /// Otherwise <paramref name="elementIndex"/> is not relevant and 1 corresponds to the complete value size 
    /// (or to 0, if the item's value type is invalid).
    /// </summary>
    public UInt32 GetElementSize(UInt32 elementIndex)
    {
      return this.ValuePtr.GetElementSize(elementIndex);
    }

    public Error SetEmptyArrayValue(ValueType vt, UInt32 elementCount)
    {
      return new Error(this.ValuePtr.SetEmptyArrayValue(vt.CompleteVT, elementCount));
    }

    /// <summary>
    /// A null structure returns an InvalidArgumentValue error instead of throwing; the other
    /// overloads taking a structure or VariableType follow the same rule.
    /// </summary>
    public Error SetEmptyArrayValue(ValueType vt, UInt32 elementCount, Struct structPtr, UInt64 structModificationTime, bool isClassic)
    {
      if (structPtr == null)
      {
        return Error.OmsSetOmsError (ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue,
          @"D:\2427\19371\Sources\_SrcComponents\\OMSP\omsp\oms\source\OMSp_managed_linux\src\oms_managed_value.cs", 528);
      }
      return new Error(this.ValuePtr.SetEmptyArrayValue(vt.CompleteVT, elementCount, structPtr.UnmanagedObject, structModificationTime, isClassic));
    }

    public Error SetEmptyValueScalar(ScalarValueType scalarType)
    {
      // The enum-to-enum cast converts by numeric value, so both ScalarValueType enums must keep
      // the same numbering.
      return new Error(this.ValuePtr.SetEmptyValueScalar((OMSp_managed_linux.OMSpWrapper.ScalarValueType)scalarType));
    }

    /// <summary>
    ///  Determines if argument 'value' is equal to 'this'.<br />
    ///  Two instances of the Value class are equal if their value items are equal. <br />
    ///  This comparison includes the comparison of bound variables in both instances 
    ///  (CVariant in ESM-layer c++).
    /// </summary>
    public bool Equals(Value value)
    {
      // value must be non-null and not disposed. Its handle is read before the native comparison.
      return this.ValuePtr.Equals(value.UnmanagedObject);
    }

    /// <summary>
    /// Gets the value type for this value.
    /// </summary>
    public ValueType ValType
    {
      get
      {
        return new ValueType(this.ValuePtr.ValType);
      }
    }

    /// <summary>
    ///   Get the value type of this value, independently of the Set functions used to operate on the ValueArray.<br />
    ///   Therefore the values stored in a "flexible" array by calls like "array[5] = 5;" or "array(<5 | 5  >) = 5;" 
    ///   are assumed to be DWORD. Nevertheless actual value type is returned when using this function.<br />
    ///   A value type is the value of an OMS+ varType (bitmask for basic type) or CST (compound data type).
    /// </summary>
    public ValueType VariantType
    {
      get
      {
        return new ValueType(ValuePtr.VariantType);
      }
    }

    /// <summary>
    /// Gets the (pure) Variant Type of this Value in the Mode with VariantTypePolicy.
    /// </summary>
    public UInt32 VT
    {
      get
      {
        return this.ValuePtr.VT;
      }
    }

    public Error SetEmptyValue(ValueType vt)
    {
      return new Error(this.ValuePtr.SetEmptyValue(vt.CompleteVT));
    }

    #endregion

    internal OMSp_managed_linux.OMSpWrapper.Value UnmanagedObject
    {
      get
      {
        return ValuePtr;
      }
    }

    public Error DeleteValue(UInt32 key)
    {
      return new Error(this.ValuePtr.DeleteValue(key));
    }

    /// <summary>
    /// Copies/Clones another value into this one. Any existing content will be override.
    /// </summary>
    public Error CopyValue(Value value)
    {
      // A null source returns InvalidArgumentValue instead of throwing.
      if (value == null)
      {
        return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue,
            @"D:\2427\19371\Sources\_SrcComponents\\OMSP\omsp\oms\source\OMSp_managed_linux\src\oms_managed_value.cs", 590);
      }
      return new Error(this.ValuePtr.CopyValue(value.UnmanagedObject));
    }

    /// <summary>
    /// Checks the empty, potentially not filled status for the current value.
    /// It is IsValid() false if only internal mem allocation was done OR
    /// the VT subtype was changed while a serialized(MISO for example) value was given at hand.
    /// 
    /// Empty values are emitted when a complete value tree (CVariant tree under this Value is made) 
    /// but the content it not yet filled in. This allows minor/major purposes but is not recommended
    /// by the current API since complete trees are evaluated inside and IsValid will return false.
    /// </summary>    
    public bool IsValid
    {
      get
      {
        return this.ValuePtr.IsValid;
      }
    }

    public Error SetEmptyArrayValue(ValueType vt, UInt32 elementCount, Struct structPtr)
    {
      if (structPtr == null)
      {
        return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue,
            @"D:\2427\19371\Sources\_SrcComponents\\OMSP\omsp\oms\source\OMSp_managed_linux\src\oms_managed_value.cs", 606);
      }
      return new Error(this.ValuePtr.SetEmptyArrayValue(vt.CompleteVT, elementCount, structPtr.UnmanagedObject));
    }

    public Error SetValue(StructValue structPtr)
    {
      if (structPtr == null)
      {
        return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue,
            @"D:\2427\19371\Sources\_SrcComponents\\OMSP\omsp\oms\source\OMSp_managed_linux\src\oms_managed_value.cs", 615);
      }
      return new Error(this.ValuePtr.SetValue(structPtr.UnmanagedObject));
    }

    public Error GetValue(ref StructValue structPtr)
    {
      // structPtr is always replaced with a new StructValue, even when the native call fails.
      structPtr = new StructValue();
      return new Error(this.ValuePtr.GetValue(structPtr.UnmanagedObject));
    }

    public Error SetValue(Int8 iValue)
    {
      return new Error(this.ValuePtr.SetValue(iValue.Int8Value));
    }

    public unsafe Error GetValue(ref Int8 iValue)
    {
      sbyte val = 0;
      Error res =  new Error(this.ValuePtr.GetValue(&val));
      iValue.Int8Value = val;
      return res;
    }

    public Error SetEmptyArrayValue(ValueType vt, UInt32 elementCount, VariableType varType, UInt64 structModificationTime, bool isClassic)
    {
      if (varType == null)
      {
        return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue,
            @"D:\2427\19371\Sources\_SrcComponents\\OMSP\omsp\oms\source\OMSp_managed_linux\src\oms_managed_value.cs", 645);
      }
      return new Error(this.ValuePtr.SetEmptyArrayValue(vt.CompleteVT, elementCount, varType.UnmanagedVarType, structModificationTime, isClassic));
    }
    /// <summary>
    /// Shorthand that uses modification time 0 and a non-classic layout.
    /// </summary>
    public Error SetEmptyArrayValue(ValueType vt, UInt32 elementCount, VariableType varType)
    {
      return this.SetEmptyArrayValue(vt, elementCount, varType, 0, false);
    }

    public Error SetEmptyArrayValue(ValueType vt, UInt32 elementCount, Struct structPtr, UInt64 structModificationTime, bool isClassic, UInt32 paddedSize, bool nenaEndiannessIsLE )
    {
      if (structPtr == null)
      {
        return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue,
            @"D:\2427\19371\Sources\_SrcComponents\\OMSP\omsp\oms\source\OMSp_managed_linux\src\oms_managed_value.cs", 660);
      }
      return new Error(this.ValuePtr.SetEmptyArrayValue(vt.CompleteVT, elementCount, structPtr.UnmanagedObject, structModificationTime, isClassic, paddedSize, nenaEndiannessIsLE));
    }

    public bool IsClassicStruct
    {
      get
      {
        return this.ValuePtr.IsClassicStruct;
      }
    }

    public UInt64 StructModificationTime
    {
      get
      {
        return this.ValuePtr.StructModificationTime;
      }
      set
      {
        this.ValuePtr.StructModificationTime = value; 
      }
    }

    public Struct GetStruct()
    {
      // Checks the field directly, so a disposed Value returns null here instead of throwing.
      if (m_oms_value_ptr == null)
          return null;

      OMSp_managed_linux.OMSpWrapper.Struct str = new OMSp_managed_linux.OMSpWrapper.Struct();
      // A nonzero native result means a structure was attached. On zero, the unused wrapper is
      // disposed right away so it does not hold native memory.
      if (this.ValuePtr.GetStruct(str) != 0)
        return new Struct(str);
      else
      {
        str.Dispose(true);
        return null;
      }
    }

    public UInt32 GetTypeinfoRID()
    {
      return ValuePtr.TypeinfoRID;
    }

    public void DeleteValue()
    {
      this.ValuePtr.DeleteValue();
    }

    public void Validate()
    {
      this.ValuePtr.Validate();
    }

    public Error SetValue(UInt32[] addresList, Value value)
    {
      if (value == null || addresList == null)
      {
        return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue,
            @"D:\2427\19371\Sources\_SrcComponents\\OMSP\omsp\oms\source\OMSp_managed_linux\src\oms_managed_value.cs", 718);
      }

      // The list length is passed as the element count, so an empty list passes count 0.
      return new Error(this.ValuePtr.SetValue(addresList, (UInt32)addresList.Length, value.UnmanagedObject));
    }

    public Error SetEmptyValue(ValueType vt, VariableType varType)
    {
      if (varType == null)
      {
        return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue,
            @"D:\2427\19371\Sources\_SrcComponents\\OMSP\omsp\oms\source\OMSp_managed_linux\src\oms_managed_value.cs", 728);
      }

      return new Error(this.ValuePtr.SetEmptyValue(vt.CompleteVT, varType.UnmanagedVarType));
    }

    public Error GetValue(UInt32[] addressList, ref Value value)
    {
      if (addressList == null)
      {
        return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue,
            @"D:\2427\19371\Sources\_SrcComponents\\OMSP\omsp\oms\source\OMSp_managed_linux\src\oms_managed_value.cs", 738);
      }

      OMSp_managed_linux.OMSpWrapper.Value v = new OMSp_managed_linux.OMSpWrapper.Value();
      Error err = new Error(this.ValuePtr.GetValue(addressList, (UInt32)addressList.Length, v));
      if (err.Succeeded)
      {
        // On success the new Value owns v and disposes it.
        value = new Value(v);
      }
      else
      {
        // must destroy on call failure (further usage of object disallowed, see ESM2 documentation
        value = new Value();
        v.Dispose(true);
      }
      return err;
    }

    public Error SetValue(Int16 value)
    {
      return new Error(this.ValuePtr.SetValue(value));
    }

    public Error SetEmptyBlobWithTypeInfoRid(UInt32 TypeInfoRid, UInt32 BlobLength, UInt64 TypeInfoModificationTime, bool isClassic)
    {
      return new Error(this.ValuePtr.SetEmptyBlobWithTypeInfoRid(TypeInfoRid, BlobLength, TypeInfoModificationTime, isClassic));
    }

    /// <summary>
    /// Sets its current internal type to a scalar type that corresponds to nothing and with no memory.
    /// If there was already a scalar set, the scalar is kept and the type valid.
    /// That function breaks every structures, silos, blobs sets in Value.
    /// </summary>
    /// <returns>SUCCESS code or an error code Error::InvalidArgument.</returns>
    public Error SetValue()
    {
      return new Error(ValuePtr.SetValue());
    }

    /// <summary>
    /// Sets a Value item to the ScalarValueType.
    /// </summary>
    public Error SetEmptyValueScalar(ScalarValueTypeV2 scalarType)
    {
      // Passes the raw numeric value of the enum, so its numbering must match what the native side
      // expects.
      return new Error(this.ValuePtr.SetEmptyValueScalar((int)scalarType));
    }

  }
  /// <summary>
  /// Refactor equivalent for class Value to be used with TypemapsThreadLocal.
  /// </summary>
  public class Variant : Value
  {
    public Variant() : base() { }
    internal Variant(OMSp_managed_linux.OMSpWrapper.Value wvalue) : base(wvalue) { }
  }
}
