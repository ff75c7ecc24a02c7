/*
 * Describes the members of a flat structure type and passes them to a wrapped unmanaged structure
 * object. Callers build member descriptions from the nested classes: scalars, strings, references
 * to other structures, and arrays of these, each with an optional OffsetInfo. An AddMember
 * overload checks the description, picks its small-type kind, lets the member's
 * convertToLegacyMemberFormat chain fill an InternalMemberCreation record, and hands that record
 * to the AddMember overload that takes it. The conversion chain runs base-first, so each subclass
 * adds only its own fields. Input these overloads reject comes back as an InvalidArgumentValue
 * Error.
 */
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// The structure's state lives in the unmanaged PlainStructure held in the inherited m_obj_ptr
    /// field; the managed side checks and translates member descriptions before passing them on.
    /// </summary>
    [Serializable]
    public class PlainStructure : TypeInfo
    {
        public PlainStructure()
            : base()
        {
            // Creates a fresh unmanaged structure, so UnmanagedObject has an object to cast right
            // after construction.
            m_obj_ptr = new OMSp_managed_linux.OMSpWrapper.PlainStructure();
        }
        /// <summary>
        /// Wraps an existing unmanaged structure by passing it to the base constructor instead of
        /// creating a new one.
        /// </summary>
        internal PlainStructure(OMSp_managed_linux.OMSpWrapper.PlainStructure ps)
            : base(ps)
        {
        }
        /// <summary>
        /// Typed view of m_obj_ptr; the cast throws InvalidCastException if the field holds a
        /// different wrapper type.
        /// </summary>
        internal OMSp_managed_linux.OMSpWrapper.PlainStructure UnmanagedObject
        {
            get { return (OMSp_managed_linux.OMSpWrapper.PlainStructure)m_obj_ptr; }
        }

        /// <summary>
        /// Calls the unmanaged SetObject only when both the argument and its unmanaged object
        /// exist; for a null or unbacked object the base class decides the result. The native
        /// result code is wrapped in an Error.
        /// </summary>
        public override Error SetObject(Object obj)
        {
            if ((obj == null) || (obj.UnmanagedObject == null))
            {
                return base.SetObject(obj);
            }
            return new Error(this.UnmanagedObject.SetObject(obj.UnmanagedObject));
        }
        /// <summary>
        /// Scalars are the only overload that sets vtSmallType after conversion.
        /// Member.convertToLegacyMemberFormat checks only that the kind is not an array kind, so a
        /// Bool or BBOOL scalar with offsets gets the bit-offset record. Setting the kind
        /// afterwards then marks it as a bool struct member.
        /// </summary>
        public virtual Error AddMember(Scalar member)
        {
            if (member == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            InternalMemberCreation m_member = new InternalMemberCreation();
            member.convertToLegacyMemberFormat(ref m_member);
            // Bool and BBOOL share the bool struct-member kind; every other soft data type becomes
            // a plain struct member.
            if (SoftDataType.sdt_Bool == member.Sdt || SoftDataType.sdt_BBOOL == member.Sdt)
            {
                m_member.vtSmallType = VariableTypeSmallType.VarTypeSmallTypeStructMemberBool;
            }
            else
            {
                m_member.vtSmallType = VariableTypeSmallType.VarTypeSmallTypeStructMember; 
            }
            return AddMember(m_member);
        }
        /// <summary>
        /// String here is the nested member class, which hides System.String inside PlainStructure;
        /// its conversion adds StringLength as AdditionalInfo.
        /// </summary>
        public virtual Error AddMember(String member)
        {
            if (member == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            InternalMemberCreation m_member = new InternalMemberCreation();
            member.convertToLegacyMemberFormat(ref m_member);
            m_member.vtSmallType = VariableTypeSmallType.VarTypeSmallTypeStructMember;
            return AddMember(m_member);
        }
        public virtual Error AddMember(StructureRef member)
        {
            if (member == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            // The nested type id must be non-zero; a zero id is rejected before any record is
            // built.
            if (member.RidOfNestedTypeInfo == 0)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            InternalMemberCreation m_member = new InternalMemberCreation();
            member.convertToLegacyMemberFormat(ref m_member);
            m_member.vtSmallType = VariableTypeSmallType.VarTypeSmallTypeStructMember;
            return AddMember(m_member);
        }

        /// <summary>
        /// The array overloads set the kind before conversion. For a Bool array,
        /// Member.convertToLegacyMemberFormat therefore sees an array kind and writes the plain
        /// offset record without bit offsets.
        /// </summary>
        public virtual Error AddMember(ArrayOfScalar member)
        {
            if (member == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            // An array needs at least one dimension. This check also keeps
            // Array.convertToLegacyMemberFormat from reading Length on a null Dimensions.
            if (member.Dimensions == null || member.Dimensions.Length == 0)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            InternalMemberCreation m_member = new InternalMemberCreation();
            // One dimension selects the array kind, and two or more select the multi-dimensional
            // kind; for example, Dimensions of length 2 gives
            // VarTypeSmallTypeStructMemberMultiDimArray.
            if (1 < member.Dimensions.Length)
            {
                m_member.vtSmallType = VariableTypeSmallType.VarTypeSmallTypeStructMemberMultiDimArray;
            }
            else
            {
                m_member.vtSmallType = VariableTypeSmallType.VarTypeSmallTypeStructMemberArray;
            }
            member.convertToLegacyMemberFormat(ref m_member);
            return AddMember(m_member);
        }
        /// <summary>
        /// Uses the same checks and kind choice as scalar arrays; PaddedArray adds the padding and
        /// ArrayOfString adds StringLength during conversion.
        /// </summary>
        public virtual Error AddMember(ArrayOfString member)
        {
            if (member == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            if (member.Dimensions == null || member.Dimensions.Length == 0)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            InternalMemberCreation m_member = new InternalMemberCreation();
            if (1 < member.Dimensions.Length)
            {
                m_member.vtSmallType = VariableTypeSmallType.VarTypeSmallTypeStructMemberMultiDimArray;
            }
            else
            {
                m_member.vtSmallType = VariableTypeSmallType.VarTypeSmallTypeStructMemberArray;
            }
            member.convertToLegacyMemberFormat(ref m_member);
            return AddMember(m_member);
        }
        /// <summary>
        /// Combines the array checks with the non-zero nested type id check used for StructureRef;
        /// all three must pass before a record is built.
        /// </summary>
        public virtual Error AddMember(ArrayOfStructure member)
        {
            if (member == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            if (member.Dimensions == null || member.Dimensions.Length == 0)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            if (member.RidOfNestedTypeInfo == 0)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            InternalMemberCreation m_member = new InternalMemberCreation();
            if (1 < member.Dimensions.Length)
            {
                m_member.vtSmallType = VariableTypeSmallType.VarTypeSmallTypeStructMemberMultiDimArray;
            }
            else
            {
                m_member.vtSmallType = VariableTypeSmallType.VarTypeSmallTypeStructMemberArray;
            }
            member.convertToLegacyMemberFormat(ref m_member);
            return AddMember(m_member);
        }

        /// <summary>
        /// Base for all member descriptions. It extends the namespace-level Member, whose name it
        /// hides inside PlainStructure, and adds optional offset information.
        /// </summary>
        public class Member : Siemens.Automation.OMSPlus.Managed.Member
        {
            /// <summary>
            /// When null, the converted member gets no offset record at all.
            /// </summary>
            public OffsetInfo Offset;

            /// <summary>
            /// Both constructors are protected, so Member can only be created as a base of the
            /// concrete member classes.
            /// </summary>
            protected Member(string name, uint lid, SoftDataType sdt, bool hmiAccessible, bool hmiVisible, bool hmiReadOnly, bool hmiCached, OffsetInfo offsetInfo) :
            base(name, lid, sdt, hmiAccessible, hmiVisible, hmiReadOnly, hmiCached)
            {
                this.Offset = offsetInfo;
            }
            protected Member() { }
            /// <summary>
            /// Runs the base conversion first, then attaches one of two offset records, chosen by
            /// data type and by the kind already set on the record.
            /// </summary>
            internal override void convertToLegacyMemberFormat(ref InternalMemberCreation member)
            {
                base.convertToLegacyMemberFormat(ref member);
                if (this.Offset == null)
                {
                    return;
                }

                // Bit offsets are kept only for a single Bool or BBOOL member. Arrays of bools
                // fall through to the plain record, so their BitOffset values are dropped.
                if (SoftDataType.sdt_Bool == this.Sdt || SoftDataType.sdt_BBOOL == this.Sdt)
                {
                    if (   (member.vtSmallType != VariableTypeSmallType.VarTypeSmallTypeStructMemberMultiDimArray)
                        && (member.vtSmallType != VariableTypeSmallType.VarTypeSmallTypeStructMemberArray))
                    {
                        InternalOffsetInfoStructMemberBool osib = new InternalOffsetInfoStructMemberBool();
                        osib.OffsetClassic = this.Offset.OffsetClassic;
                        osib.OffsetNena = this.Offset.OffsetNena;
                        osib.BitOffsetClassic = this.Offset.BitOffsetClassic;
                        osib.BitOffsetNena = this.Offset.BitOffsetNena;
                        osib.Accessability = Offset.Accessability;
                        // smbPtr and smPtr are alternatives: the bool path sets smbPtr and
                        // returns, and every other path sets smPtr.
                        member.smbPtr = osib;
                        return;
                    }
                }
                InternalOffsetInfoStructMember osi = new InternalOffsetInfoStructMember();
                osi.OffsetClassic = this.Offset.OffsetClassic;
                osi.OffsetNena = this.Offset.OffsetNena;
                osi.Accessability = Offset.Accessability;
                member.smPtr = osi;
            }

            /// <summary>
            /// Offsets under the Classic and Nena names, plus accessibility. BitOffsetClassic and
            /// BitOffsetNena are read only for single bool members.
            /// </summary>
            public class OffsetInfo
            {
                public PLMAccessability Accessability;
                public uint OffsetClassic;
                public uint OffsetNena;
                public byte BitOffsetClassic;
                public byte BitOffsetNena;

                public OffsetInfo() { }
                /// <summary>
                /// Leaves both bit offsets at 0, which is enough for members that never reach the
                /// bool offset record.
                /// </summary>
                public OffsetInfo(uint offsetClassic, uint offsetNena, PLMAccessability accessability)
                {
                    OffsetClassic = offsetClassic;
                    OffsetNena = offsetNena;
                    Accessability = accessability;
                }
                public OffsetInfo(uint offsetClassic, uint offsetNena, byte bitOffsetClassic, byte bitOffsetNena, PLMAccessability accessability)
                {
                    OffsetClassic = offsetClassic;
                    OffsetNena = offsetNena;
                    BitOffsetClassic = bitOffsetClassic;
                    BitOffsetNena = bitOffsetNena;
                    Accessability = accessability;
                }
            }
        }
        /// <summary>
        /// Adds nothing to Member, so its conversion is Member's base conversion plus offsets.
        /// </summary>
        public class Scalar : Member
        {
            public Scalar(string name, uint lid, SoftDataType sdt, bool hmiAccessible, bool hmiVisible, bool hmiReadOnly, bool hmiCached, OffsetInfo offsetInfo) :
                base(name, lid, sdt, hmiAccessible, hmiVisible, hmiReadOnly, hmiCached, offsetInfo)
            {
            }
            public Scalar() { }
        }
        public class String : Member
        {
            /// <summary>
            /// Passed as AdditionalInfo, the same field that carries the nested type id for
            /// structure members.
            /// </summary>
            public uint StringLength;

            public String(string name, uint lid, SoftDataType sdt, bool hmiAccessible, bool hmiVisible, bool hmiReadOnly, bool hmiCached, OffsetInfo offsetInfo, uint stringLength) :
                base(name, lid, sdt, hmiAccessible, hmiVisible, hmiReadOnly, hmiCached, offsetInfo)
            {
                StringLength = stringLength;
            }
            public String() { }
            internal override void convertToLegacyMemberFormat(ref InternalMemberCreation member)
            {
                base.convertToLegacyMemberFormat(ref member);
                member.AdditionalInfo = StringLength;
            }
        }
        public class StructureRef : Member
        {
            public uint RidOfNestedTypeInfo;

            public StructureRef(string name, uint lid, SoftDataType sdt, bool hmiAccessible, bool hmiVisible, bool hmiReadOnly, bool hmiCached, OffsetInfo offsetInfo, uint ridOfNestedTypeInfo) :
                base(name, lid, sdt, hmiAccessible, hmiVisible, hmiReadOnly, hmiCached, offsetInfo)
            {
                RidOfNestedTypeInfo = ridOfNestedTypeInfo;
            }
            public StructureRef() { }
            internal override void convertToLegacyMemberFormat(ref InternalMemberCreation member)
            {
                base.convertToLegacyMemberFormat(ref member);
                member.AdditionalInfo = RidOfNestedTypeInfo;
            }
        }
        public class Array : Member
        {
            /// <summary>
            /// Each entry contributes one Count and one LowerBound, and the entry count becomes
            /// Dim.
            /// </summary>
            public ArrayDimension[] Dimensions;

            protected Array(string name, uint lid, SoftDataType sdt, bool hmiAccessible, bool hmiVisible, bool hmiReadOnly, bool hmiCached, OffsetInfo offsetInfo, 
                ArrayDimension[] dimensions) :
                base(name, lid, sdt, hmiAccessible, hmiVisible, hmiReadOnly, hmiCached, offsetInfo)
            {
                Dimensions = dimensions;
            }
            protected Array() { }
            /// <summary>
            /// Copies the dimensions into parallel arrays. For example, dimensions {Count 3,
            /// LowerBound 0} and {Count 4, LowerBound 1} give Dim 2, Counts [3, 4] and LowerBounds
            /// [0, 1].
            /// </summary>
            internal override void convertToLegacyMemberFormat(ref InternalMemberCreation member)
            {
                base.convertToLegacyMemberFormat(ref member);
                member.Counts = new uint[Dimensions.Length];
                member.LowerBounds = new int[Dimensions.Length];
                member.Dim = (uint)Dimensions.Length;
                for (int i = 0; i < Dimensions.Length; i++)
                {
                    member.Counts[i] = Dimensions[i].Count;
                    member.LowerBounds[i] = Dimensions[i].LowerBound;
                }
            }
        }
        public class PaddedArray : Array
        {
            /// <summary>
            /// Stored unchanged as spPtr by the conversion below.
            /// </summary>
            public SimplePadding Padding;

            protected PaddedArray(string name, uint lid, SoftDataType sdt, bool hmiAccessible, bool hmiVisible, bool hmiReadOnly, bool hmiCached, 
                PlainStructure.Member.OffsetInfo offsetInfo, ArrayDimension[] dimensions, SimplePadding padding) :
                base(name, lid, sdt, hmiAccessible, hmiVisible, hmiReadOnly, hmiCached, offsetInfo, dimensions)
            {
                Padding = padding;
            }
            protected PaddedArray() { }
            /// <summary>
            /// Runs after the Array conversion, so counts and bounds are already filled when the
            /// padding is attached.
            /// </summary>
            internal override void convertToLegacyMemberFormat(ref InternalMemberCreation member)
            {
                base.convertToLegacyMemberFormat(ref member);
                member.spPtr = Padding;
            }
        }
        public class ArrayOfScalar : Array
        {
            public ArrayOfScalar(string name, uint lid, SoftDataType sdt, bool hmiAccessible, bool hmiVisible, bool hmiReadOnly, bool hmiCached, OffsetInfo offsetInfo, 
                ArrayDimension[] dimensions) :
                base(name, lid, sdt, hmiAccessible, hmiVisible, hmiReadOnly, hmiCached, offsetInfo, dimensions)
            {
            }
            public ArrayOfScalar() { }
        }
        /// <summary>
        /// Its conversion chain fills offsets, then dimensions, then padding, then StringLength as
        /// AdditionalInfo.
        /// </summary>
        public class ArrayOfString : PaddedArray
        {
            public uint StringLength;

            public ArrayOfString(string name, uint lid, SoftDataType sdt, bool hmiAccessible, bool hmiVisible, bool hmiReadOnly, bool hmiCached, OffsetInfo offsetInfo, 
                ArrayDimension[] dimensions, SimplePadding padding, uint stringLength) :
                base(name, lid, sdt, hmiAccessible, hmiVisible, hmiReadOnly, hmiCached, offsetInfo, dimensions, padding)
            {
                StringLength = stringLength;
            }
            public ArrayOfString() { }
            internal override void convertToLegacyMemberFormat(ref InternalMemberCreation member)
            {
                base.convertToLegacyMemberFormat(ref member);
                member.AdditionalInfo = StringLength;
            }
        }
        /// <summary>
        /// Same chain as ArrayOfString, except that AdditionalInfo carries the nested type id
        /// instead of a string length.
        /// </summary>
        public class ArrayOfStructure : PaddedArray
        {
            public uint RidOfNestedTypeInfo;

            public ArrayOfStructure(string name, uint lid, SoftDataType sdt, bool hmiAccessible, bool hmiVisible, bool hmiReadOnly, bool hmiCached, OffsetInfo offsetInfo,
                ArrayDimension[] dimensions, SimplePadding padding, uint ridOfNestedTypeInfo) :
                base(name, lid, sdt, hmiAccessible, hmiVisible, hmiReadOnly, hmiCached, offsetInfo, dimensions, padding)
            {
                RidOfNestedTypeInfo = ridOfNestedTypeInfo;
            }
            public ArrayOfStructure() { }
            internal override void convertToLegacyMemberFormat(ref InternalMemberCreation member)
            {
                base.convertToLegacyMemberFormat(ref member);
                member.AdditionalInfo = RidOfNestedTypeInfo;
            }
        }
    }
}
