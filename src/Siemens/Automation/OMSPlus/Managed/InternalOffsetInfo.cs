/*
 * Field-only structs that hold offset data for each member layout and have no behaviour of their
 * own. Plain and multi-instance members carry an accessibility, a PLMSection and a TComOffset,
 * plus either one Offset or three (Classic, Retain, Volatile). Struct members carry a Classic and
 * a Nena offset instead. The Bool variants add a byte bit offset beside each uint offset.
 */
namespace Siemens.Automation.OMSPlus.Managed
{
    internal struct InternalOffsetInfoMultiInstanceMember
    {
        public PLMAccessability Accessability;
        public PLMSection Section;
        public uint TComOffset;
        public uint OffsetClassic;
        public uint OffsetRetain;
        public uint OffsetVolatile;
    }

    internal struct InternalOffsetInfoPlainMember
    {
        public PLMAccessability Accessability;
        public PLMSection Section;
        public uint TComOffset;
        public uint Offset;
    }

    internal struct InternalOffsetInfoPlainMemberBool
    {
        public PLMAccessability Accessability;
        public PLMSection Section;
        public uint TComOffset;
        public uint Offset;
        public byte BitOffset;
        public byte TComBitOffset;
    }

    internal struct InternalOffsetInfoStructMember
    {
        public PLMAccessability Accessability;
        public uint OffsetClassic;
        public uint OffsetNena;
    }

    internal struct InternalOffsetInfoStructMemberBool
    {
        public PLMAccessability Accessability;
        public uint OffsetClassic;
        public uint OffsetNena;
        public byte BitOffsetClassic;
        public byte BitOffsetNena;
    }
}
