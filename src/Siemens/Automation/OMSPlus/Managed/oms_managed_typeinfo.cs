/*
 * Gives managed callers a typed front over wrapper type-information objects, plus a set of plain
 * size and offset holders. TypeInfo and its derived blocks keep the wrapper in m_obj_ptr and cast
 * it back on each access. They forward sizes, CRC calculation and member creation to the wrapper
 * and turn each Int64 status into an Error. Members are added one at a time through AddMember,
 * which maps the member kind to an op code, copies the member into a wrapper record, and hands
 * that record to FreeMemory after the native call. The padding, offset and Member types only hold
 * values, and Member also packs its HMI flags into bits.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using OMSpWrapper = OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// Read-only padding sizes for the classic and Nena layouts, fixed at construction.
    /// </summary>
    internal class SimplePaddingImpl : ISimplePadding, IPadding
    {
        public SimplePaddingImpl(UInt32 sizeClassic, UInt32 sizeNena)
        {
            m_SizeClassic = sizeClassic;
            m_SizeNena = sizeNena;
        }

        public virtual UInt32 SizeClassic
        {
            get
            {
                return m_SizeClassic;
            }
        }

        public virtual UInt32 SizeNena
        {
            get
            {
                return m_SizeNena;
            }
        }

        private UInt32 m_SizeClassic;
        private UInt32 m_SizeNena;
    }

    /// <summary>
    /// Mutable value-type counterpart of SimplePaddingImpl, with the same two sizes.
    /// </summary>
    public struct SimplePadding
    {
        public UInt32 SizeClassic
        {
            get
            {
                return m_SizeClassic;
            }
            set
            {
                m_SizeClassic = value;
            }
        }

        public UInt32 SizeNena
        {
            get
            {
                return m_SizeNena;
            }
            set
            {
                m_SizeNena = value;
            }
        }

        private UInt32 m_SizeClassic;
        private UInt32 m_SizeNena;
    }

    /// <summary>
    /// Mutable triple of classic, retain and volatile sizes. SizeWithReserve returns one boxed, and
    /// SetSizeWithReserve reads one.
    /// </summary>
    public struct FunctionBlockPadding
    {
        public UInt32 SizeClassic
        {
            get
            {
                return m_SizeClassic;
            }
            set
            {
                m_SizeClassic = value;
            }
        }

        public UInt32 SizeRetain
        {
            get
            {
                return m_SizeRetain;
            }
            set
            {
                m_SizeRetain = value;
            }
        }

        public UInt32 SizeVolatile
        {
            get
            {
                return m_SizeVolatile;
            }
            set
            {
                m_SizeVolatile = value;
            }
        }

        private UInt32 m_SizeClassic;
        private UInt32 m_SizeRetain;
        private UInt32 m_SizeVolatile;

    }

    /// <summary>
    /// Read-only form of FunctionBlockPadding's three sizes, fixed at construction.
    /// </summary>
    internal class FunctionBlockPaddingImpl : IFunctionBlockPadding, IPadding
    {
        public FunctionBlockPaddingImpl(UInt32 sizeClassic, UInt32 sizeRetain, UInt32 sizeVolatile)
        {
            m_SizeClassic = sizeClassic;
            m_SizeRetain = sizeRetain;
            m_SizeVolatile = sizeVolatile;
        }

        public virtual UInt32 SizeClassic
        {
            get
            {
                return m_SizeClassic;
            }
        }

        public virtual UInt32 SizeRetain
        {
            get
            {
                return m_SizeRetain;
            }
        }

        public virtual UInt32 SizeVolatile
        {
            get
            {
                return m_SizeVolatile;
            }
        }
        private UInt32 m_SizeClassic;
        private UInt32 m_SizeRetain;
        private UInt32 m_SizeVolatile;
    }

    /// <summary>
    /// Most members forward to UnmanagedObject, so calling them on an instance whose m_obj_ptr is
    /// null throws NullReferenceException.
    /// </summary>
    [Serializable]
    public class TypeInfo : Struct
    {
        /// <summary>
        /// The base class receives null and the wrapper is created afterwards; the internal
        /// constructor instead wraps a wrapper object that already exists.
        /// </summary>
        public TypeInfo() : base((OMSpWrapper.Struct)null)
        {
            m_obj_ptr = new OMSpWrapper.TypeInfo();
        }

        internal TypeInfo(OMSpWrapper.TypeInfo ti) : base(ti)
        {
        }

        /// <summary>
        /// Casting through object throws InvalidCastException if m_obj_ptr holds a different
        /// wrapper type.
        /// </summary>
        internal OMSpWrapper.TypeInfo UnmanagedObject
        {
            get
            {
                return (OMSpWrapper.TypeInfo)(object)m_obj_ptr;
            }
        }

        /// <summary>
        /// Without a usable source object, the base class handles the call. Otherwise the wrapper
        /// takes obj's unmanaged object, and its status becomes an Error.
        /// </summary>
        public override Error SetObject(Object obj)
        {
            if (obj == null || obj.UnmanagedObject == null)
            {
                return base.SetObject(obj);
            }
            return new Error(UnmanagedObject.SetObject(obj.UnmanagedObject));
        }

        public UInt32 TComSize
        {
            get
            {
                return UnmanagedObject.TComSize;
            }
            set
            {
                UnmanagedObject.TComSize = value;
            }
        }


        /// <summary>
        /// Casts the wrapper's numeric value straight to the enum, so a value outside the enum's
        /// members is kept as it is.
        /// </summary>
        public TypeInfoStructureType StuctureType
        {
            get
            {
                return (TypeInfoStructureType)UnmanagedObject.StuctureType;
            }
        }

        public UInt64 ReserveDataModified
        {
            get
            {
                return UnmanagedObject.ReserveDataModified;
            }
            set
            {
                UnmanagedObject.ReserveDataModified = value;
            }
        }

        public bool CanChangeStructureType
        {
            get
            {
                return UnmanagedObject.CanChangeStructureType;
            }
        }

        public UInt32 GetTypeInfoLength(bool isClassic)
        {
            return UnmanagedObject.GetTypeInfoLength(isClassic);
        }

        /// <summary>
        /// Fills the classic, retain and volatile sizes through the refs and returns the wrapper
        /// status.
        /// </summary>
        public Error GetTypeInfoLength(ref UInt32 classicSize, ref UInt32 retainSize, ref UInt32 volatileSize)
        {
            return new Error(UnmanagedObject.GetTypeInfoLength(ref classicSize, ref retainSize, ref volatileSize));
        }

        /// <summary>
        /// Returns a boxed FunctionBlockPadding, or null when the wrapper reports failure, so
        /// callers must test for null before unboxing. All three sizes start at zero and are filled
        /// by the wrapper call.
        /// </summary>
        public System.ValueType SizeWithReserve
        {
            get
            {
                UInt32 classic = 0;
                UInt32 retain = 0;
                UInt32 volatileMem = 0;

                Int64 val = UnmanagedObject.GetSizeWithReserve(ref classic, ref retain, ref volatileMem);

                Error error = new Error(val);
                if (error.Failed)
                {
                    return null;
                }
                System.ValueType padding = new FunctionBlockPadding() { SizeClassic = classic, SizeRetain = retain, SizeVolatile = volatileMem };
                return padding;
            }
        }

        public Error SetSizeWithReserve(ref FunctionBlockPadding fbp)
        {
            return new Error(UnmanagedObject.SetSizeWithReserve(fbp.SizeClassic, fbp.SizeRetain, fbp.SizeVolatile));
        }

        /// <summary>
        /// Passes only the raw 16-bit value of addinfo.
        /// </summary>
        public Error SetAdditionalInfo(Bitset16 addinfo)
        {
            return new Error(UnmanagedObject.SetAdditionalInfo(addinfo.UInt16Value));
        }

        /// <summary>
        /// Returns a boxed Bitset16 when the wrapper call returns true, otherwise null.
        /// </summary>
        public System.ValueType AdditionalInfo
        {
            get
            {
                UInt16 val = 0;
                if (UnmanagedObject.GetAdditionalInfo(ref val))
                {
                    return new Bitset16(val);
                }
                else
                {
                    return null;
                }
            }
        }

        public UInt32 GetVolatileHeaderSize()
        {
            return UnmanagedObject.VolatileHeaderSize;
        }

        /// <summary>
        /// Unlike GetVolatileHeaderSize, the setter returns the wrapper status as an Error.
        /// </summary>
        public Error SetVolatileHeaderSize(UInt32 size)
        {
            return new Error(UnmanagedObject.SetVolatileHeaderSize(size));
        }

        /// <summary>
        /// Rejects a null or empty lidPath with InvalidArgumentValue. Otherwise the wrapper works
        /// on the path and its length with crc by reference and the final flag false;
        /// CalculateCRC_V2 differs only in passing true.
        /// </summary>
        public Error CalculateCRC(UInt32[] lidPath, ref UInt32 crc)
        {
            if (lidPath == null || lidPath.Length == 0)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_typeinfo.cs", 277);
            }
            return new Error(UnmanagedObject.CalculateCRC(lidPath, (UInt32)lidPath.Length, ref crc, false));
        }

        public Error CalculateCRC_V2(UInt32[] lidPath, ref UInt32 crc)
        {
            if (lidPath == null || lidPath.Length == 0)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_typeinfo.cs", 285);
            }
            return new Error(UnmanagedObject.CalculateCRC(lidPath, (UInt32)lidPath.Length, ref crc, true));
        }

        /// <summary>
        /// Picks the op code from the member's small type: plain bool, plain (scalar or arrays),
        /// multi-instance (single or array), struct (scalar or arrays), or struct bool. A kind
        /// outside these lists skips CopyOut, and the record goes to the wrapper as newly
        /// constructed. A null m fails with InvalidArgumentValue.
        /// </summary>
        internal virtual Error AddMember(InternalMemberCreation m)
        {
            if (m == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_typeinfo.cs", 293);
            }
            OMSpWrapper.InternalMemberCreation member = new OMSpWrapper.InternalMemberCreation();
            if (m.vtSmallType.Equals(VariableTypeSmallType.VarTypeSmallTypePlainMemberBool))
            {
                m.CopyOut(TypeInfoStructOpCode.PlainMemberBool, ref member);
            }

            if (m.vtSmallType.Equals(VariableTypeSmallType.VarTypeSmallTypePlainMember) ||
                m.vtSmallType.Equals(VariableTypeSmallType.VarTypeSmallTypePlainMemberArray) ||
                m.vtSmallType.Equals(VariableTypeSmallType.VarTypeSmallTypePlainMemberMultiDimArray))
            {
                m.CopyOut(TypeInfoStructOpCode.PlainMember, ref member);
            }
            if (m.vtSmallType.Equals(VariableTypeSmallType.VarTypeSmallTypeMultiInstanceMember) ||
                m.vtSmallType.Equals(VariableTypeSmallType.VarTypeSmallTypeArrayOfMultiInstance))
            {
                m.CopyOut(TypeInfoStructOpCode.MultiInstanceMember, ref member);
            }
            if (m.vtSmallType.Equals(VariableTypeSmallType.VarTypeSmallTypeStructMember) ||
                m.vtSmallType.Equals(VariableTypeSmallType.VarTypeSmallTypeStructMemberArray) ||
                m.vtSmallType.Equals(VariableTypeSmallType.VarTypeSmallTypeStructMemberMultiDimArray))
            {
                m.CopyOut(TypeInfoStructOpCode.StructMember, ref member);
            }
            if (m.vtSmallType.Equals(VariableTypeSmallType.VarTypeSmallTypeStructMemberBool))
            {
                m.CopyOut(TypeInfoStructOpCode.StructMemberBool, ref member);
            }

            // The record is passed to FreeMemory only after the native AddMember has used it,
            // whatever status that call returns.
            Int64 retVal = UnmanagedObject.AddMember(member);
            m.FreeMemory(ref member);
            return new Error(retVal);
        }

        /// <summary>
        /// Wraps the record in InternalVariableTypeSmall when the wrapper returns nonzero.
        /// Otherwise the unused record is disposed and null is returned.
        /// </summary>
        internal InternalVariableTypeSmall GetFirst()
        {
            OMSpWrapper.InternalVariableTypeSmall member = new OMSpWrapper.InternalVariableTypeSmall();
            if (UnmanagedObject.GetFirst(member) != 0)
            {
                return new InternalVariableTypeSmall(member);
            }
            else
            {
                member.Dispose();
                return null;
            }
        }

        public virtual Error AddMemberEnd()
        {
            return new Error(UnmanagedObject.AddMemberEnd());
        }

        /// <summary>
        /// Returns an IMemberEnumerable&lt;T&gt; bound to this instance; no members are read here.
        /// </summary>
        public System.Collections.Generic.IEnumerable<T> GetMembers<T>() where T : IMemberBase
        {
            return new IMemberEnumerable<T>(this);
        }

        /// <summary>
        /// The wrapper hands back a native lidpath buffer and its length. On success the buffer is
        /// copied into a new managed array, and ReleaseAnyPtrPlus is called on it after both
        /// success and failure. A null input fails with InvalidArgumentValue without calling the
        /// wrapper, and lidpathAddr is null on every failure.
        /// </summary>
        public static unsafe Error AnyPtrPlus_to_OMS(UInt32[] anyPtrPlusAddr, out UInt32[] lidpathAddr)
        {
            UInt32 addrLen = 0;
            UInt32* lidpath = null;
            if (anyPtrPlusAddr == null)
            {
                lidpathAddr = null;
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_typeinfo.cs", 357);
            }
            Int64 retVal = OMSpWrapper.TypeInfo.AnyPtrPlus_toOMS(anyPtrPlusAddr, (UInt32)anyPtrPlusAddr.Length, &lidpath, ref addrLen);
            Error err = new Error(retVal);
            if (err.Succeeded)
            {
                // An addrLen of 0 on success yields an empty array, not null.
                lidpathAddr = new UInt32[addrLen];
                for (int i = 0; i < addrLen; i++)
                {
                    lidpathAddr[i] = lidpath[i];
                }
            }
            else
            {
                lidpathAddr = null;
            }
            OMSpWrapper.TypeInfo.ReleaseAnyPtrPlus(new IntPtr(lidpath));
            return err;
        }

    }

    /// <summary>
    /// Classic and Nena values together with their bit values; the parameterless constructor leaves
    /// all four at zero.
    /// </summary>
    public class StructOffset
    {
        internal StructOffset()
        {
        }

        internal StructOffset(UInt32 classic, UInt32 nena, UInt32 bitclassic, UInt32 bitNena)
        {
            this.m_Classic = classic;
            this.m_Nena = nena;
            this.m_BitClassic = bitclassic;
            this.m_BitNena = bitNena;
        }

        public virtual UInt32 Classic
        {
            get
            {
                return this.m_Classic;
            }
        }
        public virtual UInt32 Nena
        {
            get
            {
                return this.m_Nena;
            }
        }
        public virtual UInt32 BitClassic
        {
            get
            {
                return this.m_BitClassic;
            }
        }
        public virtual UInt32 BitNena
        {
            get
            {
                return this.m_BitNena;
            }
        }
        private UInt32 m_Classic;
        private UInt32 m_Nena;
        private UInt32 m_BitClassic;
        private UInt32 m_BitNena;
    }

    /// <summary>
    /// Holds an absolute value and a bit value; both are zero when built with the parameterless
    /// constructor.
    /// </summary>
    public class PlainOffset
    {
        internal PlainOffset()
        {
        }

        internal PlainOffset(UInt32 absolute, byte bitAbsolute)
        {
            this.m_Absolute = absolute;
            this.m_BitAbsolute = bitAbsolute;
        }
        public virtual UInt32 Absolute
        {
            get
            {
                return this.m_Absolute;
            }
        }
        public virtual byte BitAbsolute
        {
            get
            {
                return this.m_BitAbsolute;
            }
        }
        private UInt32 m_Absolute;
        private byte m_BitAbsolute;
    }

    /// <summary>
    /// Holds classic, retain and volatile values; all are zero when built with the parameterless
    /// constructor.
    /// </summary>
    public class MultiInstanceOffset
    {
        internal MultiInstanceOffset()
        {
        }

        internal MultiInstanceOffset(UInt32 classic, UInt32 retain, UInt32 volatil)
        {
            this.m_Classic = classic;
            this.m_Retain = retain;
            this.m_Volatile = volatil;
        }

        public virtual UInt32 Classic
        {
            get
            {
                return this.m_Classic;
            }
        }

        public virtual UInt32 Retain
        {
            get
            {
                return this.m_Retain;
            }
        }

        public virtual UInt32 Volatile
        {
            get
            {
                return this.m_Volatile;
            }
        }
        private UInt32 m_Classic;
        private UInt32 m_Retain;
        private UInt32 m_Volatile;
    }

    /// <summary>
    /// Public fields describing one member; protected constructors mean only derived types create
    /// it.
    /// </summary>
    public class Member
    {
        public string Name;
        public UInt32 Lid;
        public SoftDataType Sdt;
        public bool HmiAccessible;
        public bool HmiVisible;
        public bool HmiReadOnly;
        public bool HmiCached;
        protected Member(string name, UInt32 lid, SoftDataType sdt, bool hmiAccessible, bool hmiVisible, bool hmiReadOnly, bool hmiCached)
        {
            Name = name;
            Lid = lid;
            Sdt = sdt;
            HmiAccessible = hmiAccessible;
            HmiVisible = hmiVisible;
            HmiReadOnly = hmiReadOnly;
            HmiCached = hmiCached;
        }

        protected Member()
        {
        }

        /// <summary>
        /// Packs the HMI booleans into flag bits: accessible 0x100000, cached 0x200000, read-only
        /// 0x400000, visible 0x800000. For example, accessible and visible alone give 0x900000, and
        /// all four give 0xF00000.
        /// </summary>
        internal UInt32 InstanceFlags
        {
            get
            {
                uint retVal = 0;
                if (HmiAccessible)
                    retVal |= 0x100000;

                if (HmiVisible)
                    retVal |= 0x800000;

                if (HmiReadOnly)
                    retVal |= 0x400000;

                if (HmiCached)
                    retVal |= 0x200000;
                return retVal;
            }
        }

        /// <summary>
        /// Copies the name, lid, data type and packed flags into the creation record; the method is
        /// virtual so derived members can add their own fields.
        /// </summary>
        internal virtual void convertToLegacyMemberFormat(ref InternalMemberCreation member)
        {
            member.Name = Name;
            member.Lid = Lid;
            member.Sdt = Sdt;
            member.InstanceFlags = InstanceFlags;
        }
    }


    /// <summary>
    /// The default constructor creates its own wrapper, and the internal one wraps a wrapper object
    /// that already exists.
    /// </summary>
    [Serializable]
    public class SharedDataBlock : FirstLevelTypeInfo
    {
        public SharedDataBlock()
        {
            m_obj_ptr = new OMSpWrapper.SharedDataBlock();
        }

        internal SharedDataBlock(OMSpWrapper.SharedDataBlock sd) : base(sd)
        {

        }

        internal OMSpWrapper.SharedDataBlock UnmanagedObject
        {
            get
            {
                return (OMSpWrapper.SharedDataBlock)(object)m_obj_ptr;
            }
        }

        /// <summary>
        /// Follows the same rule as TypeInfo.SetObject, forwarded to this block's wrapper.
        /// </summary>
        public override Error SetObject(Object obj)
        {
            if (obj == null || obj.UnmanagedObject == null)
            {
                return base.SetObject(obj);
            }
            return new Error(UnmanagedObject.SetObject(obj.UnmanagedObject));
        }
    }

    /// <summary>
    /// Follows the same pattern as SharedDataBlock, holding a wrapper FunctionBlockInterface.
    /// </summary>
    [Serializable]
    public class FunctionBlockInterface : FirstLevelTypeInfo
    {
        public FunctionBlockInterface()
        {
            m_obj_ptr = new OMSpWrapper.FunctionBlockInterface();
        }

        internal FunctionBlockInterface(OMSpWrapper.FunctionBlockInterface fbi) : base(fbi)
        {
        }

        internal OMSpWrapper.FunctionBlockInterface UnmanagedObject
        {
            get
            {
                return (OMSpWrapper.FunctionBlockInterface)(object)m_obj_ptr;
            }
        }

        public override Error SetObject(Object obj)
        {
            if (obj == null || obj.UnmanagedObject == null)
            {
                return base.SetObject(obj);
            }
            return new Error(UnmanagedObject.SetObject(obj.UnmanagedObject));
        }
    }

    /// <summary>
    /// Holds a wrapper TypeInfoContainer in m_obj_ptr, created by the constructor.
    /// </summary>
    [Serializable]
    public class TypeInfoContainer : Object
    {
        public TypeInfoContainer() : base((OMSpWrapper.Object)null)
        {
            m_obj_ptr = new OMSpWrapper.TypeInfoContainer();            
        }

        /// <summary>
        /// Unlike the type-info classes, a null or wrapper-less source is refused with
        /// ClassNotAllowed instead of being passed to the base class.
        /// </summary>
        public override Error SetObject(Object obj)
        {
            if (obj == null || obj.UnmanagedObject == null)
            {
                return Error.OmsSetOmsError(ErrorCode.ClassNotAllowed, GenericErrorCode.ClassNotAllowed, "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_typeinfo.cs", 393);
            }
            return new Error(m_obj_ptr.SetObject(obj.UnmanagedObject));
        }

        /// <summary>
        /// With no wrapper object the mode reads as KeepOrder. Otherwise the wrapper's numeric mode
        /// is cast to the enum.
        /// </summary>
        public TypeInfoMemberSortMode GetMemberSortMode()
        {
            if (m_obj_ptr == null)
            {
                return TypeInfoMemberSortMode.KeepOrder;
            }
            return (TypeInfoMemberSortMode)(((OMSpWrapper.TypeInfoContainer)(object)(m_obj_ptr)).MemberSortMode);
        }

        public Error SetMemberSortMode(TypeInfoMemberSortMode mode)
        {
            // The enum is sent to the wrapper as its UInt32 value.
            return new Error(((OMSpWrapper.TypeInfoContainer)(object)(m_obj_ptr)).SetMemberSortMode((UInt32)mode));
        }
    }
}
