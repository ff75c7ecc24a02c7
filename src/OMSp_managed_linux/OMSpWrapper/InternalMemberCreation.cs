/*
 * Keeps the description of one member in a single 184-byte block with explicit offsets, and gives
 * get/set properties over that block. There is a property for every scalar and pointer field. The
 * seven embedded offset records have no property and are reached only through __Instance. The
 * managed struct holds __Internal by value, so assigning or passing an InternalMemberCreation
 * copies every field, and setting a property on a copy leaves the original unchanged. Pointer
 * fields store addresses only, so the arrays and name bytes they point to must stay alive and
 * unmoved until native code has read them.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Description of a member handed to TypeInfo.AddMember: name, LID, types, bounds and the offset record of its kind.
    /// </summary>
    internal unsafe struct InternalMemberCreation
    {
        /// <summary>
        /// Size 184 must match the native structure byte for byte. The last record, mmPtr, starts
        /// at 160 and is 24 bytes long, so it ends exactly at 184.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 184)]
        public struct __Internal
        {
            /// <summary>
            /// Only the address is kept here. NameLen at offset 8 carries the count that goes with
            /// it.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr Name;

            [FieldOffset(8)]
            internal uint NameLen;

            [FieldOffset(12)]
            internal uint Lid;

            [FieldOffset(16)]
            internal uint Sdt;

            [FieldOffset(20)]
            internal int Svt;

            [FieldOffset(24)]
            internal uint InstanceFlags;

            [FieldOffset(28)]
            internal uint AdditionalInfo;

            [FieldOffset(32)]
            internal uint Dim;

            /// <summary>
            /// The four flags at offsets 36 to 39 are single bytes packed back to back. Their
            /// properties read any nonzero byte as true and write 1 or 0.
            /// </summary>
            [FieldOffset(36)]
            internal byte IsAtMember;

            [FieldOffset(37)]
            internal byte IsUsedByAtMember;

            [FieldOffset(38)]
            internal byte IsConfigured;

            [FieldOffset(39)]
            internal byte IsLittleEndian;

            [FieldOffset(40)]
            internal uint VtSmallType;

            /// <summary>
            /// StructTypeFlag takes byte 44 alone. Bytes 45 to 47 are padding that brings
            /// LowerBounds to the 8-byte boundary at 48.
            /// </summary>
            [FieldOffset(44)]
            internal byte StructTypeFlag;

            [FieldOffset(48)]
            internal global::System.IntPtr LowerBounds;

            /// <summary>
            /// SizeLowerBounds is a 4-byte count at 56, and bytes 60 to 63 pad Counts up to 64.
            /// Nothing in this struct ties either count to its array, so callers set both the
            /// pointer and its count.
            /// </summary>
            [FieldOffset(56)]
            internal uint SizeLowerBounds;

            [FieldOffset(64)]
            internal global::System.IntPtr Counts;

            [FieldOffset(72)]
            internal uint SizeCounts;

            /// <summary>
            /// From here on the fields hold offset records inline, not pointers, at the offsets
            /// shown. For example, pmbPtr spans 112 to 131 because its record is 20 bytes, and
            /// smPtr begins right after it at 132.
            /// </summary>
            [FieldOffset(76)]
            internal global::OMSp_managed_linux.OMSpWrapper.FunctionBlockPadding.__Internal fbpPtr;

            [FieldOffset(88)]
            internal global::OMSp_managed_linux.OMSpWrapper.SimplePadding.__Internal spPtr;

            [FieldOffset(96)]
            internal global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoPlainMember.__Internal pmPtr;

            [FieldOffset(112)]
            internal global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoPlainMemberBool.__Internal pmbPtr;

            [FieldOffset(132)]
            internal global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMember.__Internal smPtr;

            [FieldOffset(144)]
            internal global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoStructMemberBool.__Internal smbPtr;

            [FieldOffset(160)]
            internal global::OMSp_managed_linux.OMSpWrapper.InternalOffsetInfoMultiInstanceMember.__Internal mmPtr;
        }

        /// <summary>
        /// The whole block lives here by value, and every property reads or writes this copy
        /// directly.
        /// </summary>
        internal __Internal __Instance;

        internal static InternalMemberCreation __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // Copies 184 bytes out of native memory into a new value. native must be non-null and
            // point to a full block, and later writes on either side are not shared.
            return new InternalMemberCreation { __Instance = *(InternalMemberCreation.__Internal*) native };
        }

        internal static InternalMemberCreation __CreateInstance(InternalMemberCreation.__Internal native, bool skipVTables = false)
        {
            // Stores an already marshalled block by copying it into __Instance.
            return new InternalMemberCreation { __Instance = native };
        }

        public uint AdditionalInfo
        {
            get
            {
                return __Instance.AdditionalInfo;
            }

            set
            {
                __Instance.AdditionalInfo = value;
            }
        }

        /// <summary>
        /// Counts and LowerBounds only cast between IntPtr and a typed pointer. No memory is
        /// allocated, copied or freed, so ownership of the arrays stays with the caller.
        /// </summary>
        public uint* Counts
        {
            get
            {
                return (uint*) __Instance.Counts;
            }

            set
            {
                __Instance.Counts = (global::System.IntPtr) value;
            }
        }

        public uint Dim
        {
            get
            {
                return __Instance.Dim;
            }

            set
            {
                __Instance.Dim = value;
            }
        }

        public uint InstanceFlags
        {
            get
            {
                return __Instance.InstanceFlags;
            }

            set
            {
                __Instance.InstanceFlags = value;
            }
        }

        /// <summary>
        /// Any nonzero byte reads as true, and setting writes exactly 1 or 0; for example, a stored
        /// 2 reads back as true and is rewritten as 1.
        /// </summary>
        public bool IsAtMember
        {
            get
            {
                return __Instance.IsAtMember != 0;
            }

            set
            {
                __Instance.IsAtMember = (byte) (value ? 1 : 0);
            }
        }

        public bool IsConfigured
        {
            get
            {
                return __Instance.IsConfigured != 0;
            }

            set
            {
                __Instance.IsConfigured = (byte) (value ? 1 : 0);
            }
        }

        public bool IsLittleEndian
        {
            get
            {
                return __Instance.IsLittleEndian != 0;
            }

            set
            {
                __Instance.IsLittleEndian = (byte) (value ? 1 : 0);
            }
        }

        public bool IsUsedByAtMember
        {
            get
            {
                return __Instance.IsUsedByAtMember != 0;
            }

            set
            {
                __Instance.IsUsedByAtMember = (byte) (value ? 1 : 0);
            }
        }

        public uint Lid
        {
            get
            {
                return __Instance.Lid;
            }

            set
            {
                __Instance.Lid = value;
            }
        }

        public int* LowerBounds
        {
            get
            {
                return (int*) __Instance.LowerBounds;
            }

            set
            {
                __Instance.LowerBounds = (global::System.IntPtr) value;
            }
        }

        /// <summary>
        /// Setting Name keeps only the raw address. The bytes must stay in native or pinned memory
        /// while the block is in use, and NameLen is set to match.
        /// </summary>
        public byte* Name
        {
            get
            {
                return (byte*) __Instance.Name;
            }

            set
            {
                __Instance.Name = (global::System.IntPtr) value;
            }
        }

        public uint NameLen
        {
            get
            {
                return __Instance.NameLen;
            }

            set
            {
                __Instance.NameLen = value;
            }
        }

        public uint Sdt
        {
            get
            {
                return __Instance.Sdt;
            }

            set
            {
                __Instance.Sdt = value;
            }
        }

        public uint SizeCounts
        {
            get
            {
                return __Instance.SizeCounts;
            }

            set
            {
                __Instance.SizeCounts = value;
            }
        }

        public uint SizeLowerBounds
        {
            get
            {
                return __Instance.SizeLowerBounds;
            }

            set
            {
                __Instance.SizeLowerBounds = value;
            }
        }

        public byte StructTypeFlag
        {
            get
            {
                return __Instance.StructTypeFlag;
            }

            set
            {
                __Instance.StructTypeFlag = value;
            }
        }

        public int Svt
        {
            get
            {
                return __Instance.Svt;
            }

            set
            {
                __Instance.Svt = value;
            }
        }

        public uint VtSmallType
        {
            get
            {
                return __Instance.VtSmallType;
            }

            set
            {
                __Instance.VtSmallType = value;
            }
        }
    }
}
