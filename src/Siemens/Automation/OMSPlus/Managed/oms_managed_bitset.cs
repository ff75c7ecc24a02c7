/*
 * Four value types hold 8, 16, 32 and 64 bits of flags in one field each. Each type exposes that
 * field twice, through a width-named property and through Flags. Each can test or change bits
 * either by mask or by single-bit position. Position methods reject any position at or beyond the
 * width with an InvalidArgumentValue error and change nothing. Mask methods accept any mask and
 * return new Error(). These are structs, so setting flags on a copy, such as one read from a
 * property, leaves the original unchanged.
 */
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
#pragma warning restore 1591

    /// <summary>
    /// Eight flags in one byte; UInt8Value and Flags read and write the same field.
    /// </summary>
    public struct Bitset8
    {
        private const string SourceFile = "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_bitset.cs";

        public Bitset8(byte value)
        {
            m_value = value;
        }

        public byte UInt8Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }

        public byte Flags
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }

        /// <summary>
        /// Example: position 3 gives mask 1 &lt;&lt; 3 = 0x08, and with a value of 0x0A the result
        /// is true. Position 8 or more returns the error and leaves result untouched.
        /// </summary>
        public Error GetFlagAt(byte flagPosition, ref bool result)
        {
            if (flagPosition >= 8)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFile, 54);

            result = GetFlag((byte)(1 << flagPosition));

            return new Error();
        }

        /// <summary>
        /// flag is passed by ref only in this 8-bit version, so callers must pass a variable; the
        /// method only reads it. The range check matters because 1 &lt;&lt; 8 is 0x100, which
        /// truncates to 0 in a byte and would silently change nothing.
        /// </summary>
        public Error SetFlagAt(byte flagPosition, ref bool flag)
        {
            if (flagPosition >= 8)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFile, 66);

            return SetFlag((byte)(1 << flagPosition), flag);
        }

        /// <summary>
        /// A mask may cover several bits, and the result is true when any of them is set. Example:
        /// mask 0x06 against value 0x04 gives true.
        /// </summary>
        public bool GetFlag(byte flagMask)
        {
            return (m_value & flagMask) != 0x00;
        }

        /// <summary>
        /// Clearing ANDs with the complement: value 0x0F, mask 0x05, flag false gives 0x0F &amp;
        /// 0xFA = 0x0A. Setting ORs the mask in. Bits outside the mask never change.
        /// </summary>
        public Error SetFlag(byte flagMask, bool flag)
        {
            if (flag == false)
                m_value &= (byte)~flagMask;
            else
                m_value |= flagMask;

            return new Error();
        }

        byte m_value;
    }

    /// <summary>
    /// Sixteen flags in one ushort; SetFlagAt here takes flag by value.
    /// </summary>
    public struct Bitset16
    {
        private const string SourceFile = "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_bitset.cs";

        public Bitset16(ushort value)
        {
            m_value = value;
        }

        public ushort UInt16Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }

        public ushort Flags
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }

        public Error GetFlagAt(byte flagPosition, ref bool result)
        {
            if (flagPosition >= 16)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFile, 132);

            // The shift is done in int and then narrowed; positions 0 to 15 fit, for example 15
            // gives 0x8000.
            result = GetFlag((ushort)(1 << flagPosition));
            return new Error();
        }

        public Error SetFlagAt(byte flagPosition, bool flag)
        {
            if (flagPosition >= 16)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFile, 144);

            return SetFlag((ushort)(1 << flagPosition), flag);
        }

        public bool GetFlag(ushort flagMask)
        {
            return (m_value & flagMask) != 0x00;
        }

        public Error SetFlag(ushort flagMask, bool flag)
        {
            if (flag == false)
                m_value &= (ushort)~flagMask;
            else
                m_value |= flagMask;

            return new Error();
        }

        ushort m_value;
    }

    public struct Bitset32
    {
        private const string SourceFile = "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_bitset.cs";

        public Bitset32(uint value)
        {
            m_value = value;
        }

        public uint UInt32Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }

        public uint Flags
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }

        /// <summary>
        /// Thirty-two flags in one uint.
        /// </summary>
        public Error GetFlagAt(byte flagPosition, ref bool result)
        {
            if (flagPosition >= 32)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFile, 211);

            // 1u keeps the shift unsigned, so position 31 gives 0x80000000. C# uses only the low
            // five bits of a 32-bit shift count, so without the range check position 32 would act
            // on bit 0.
            result = GetFlag(1u << flagPosition);
            return new Error();
        }

        public Error SetFlagAt(byte flagPosition, bool flag)
        {
            if (flagPosition >= 32)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFile, 223);

            return SetFlag(1u << flagPosition, flag);
        }

        /// <summary>
        /// True when any bit of the mask is set in the value.
        /// </summary>
        public bool GetFlag(uint flagMask)
        {
            return (m_value & flagMask) != 0x00;
        }

        public Error SetFlag(uint flagMask, bool flag)
        {
            if (flag == false)
                m_value &= ~flagMask;
            else
                m_value |= flagMask;

            return new Error();
        }

        uint m_value;
    }

    public struct Bitset64
    {
        private const string SourceFile = "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_bitset.cs";

        public Bitset64(ulong value)
        {
            m_value = value;
        }

        public ulong UInt64Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }

        public ulong Flags
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }

        public Error GetFlagAt(byte flagPosition, ref bool result)
        {
            if (flagPosition >= 64)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFile, 290);

            // 1UL makes this a 64-bit shift. Only the low six bits of the count are used, so the
            // check stops position 64 from acting on bit 0.
            result = GetFlag(1UL << flagPosition);
            return new Error();
        }

        public Error SetFlagAt(byte flagPosition, bool flag)
        {
            if (flagPosition >= 64)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFile, 302);

            return SetFlag(1UL << flagPosition, flag);
        }

        public bool GetFlag(ulong flagMask)
        {
            return (m_value & flagMask) != 0x00;
        }

        /// <summary>
        /// Example: value 0xFF, mask 0x0F, flag false gives 0xF0; with flag true the value stays
        /// 0xFF.
        /// </summary>
        public Error SetFlag(ulong flagMask, bool flag)
        {
            if (flag == false)
                m_value &= ~flagMask;
            else
                m_value |= flagMask;

            return new Error();
        }

        ulong m_value;
    }
}
