/*
 * Records a multi-instance member's access value, section and offsets. Three separate offsets fill
 * bytes 12 to 23, so the record ends at 24, matching where it sits at the end of
 * InternalMemberCreation.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Offset record of a multi-instance member, per section.
    /// </summary>
    internal unsafe struct InternalOffsetInfoMultiInstanceMember
    {
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint Accessability;

            [FieldOffset(4)]
            internal uint Section;

            [FieldOffset(8)]
            internal uint TComOffset;

            /// <summary>
            /// OffsetClassic, OffsetRetain and OffsetVolatile are the same three values that
            /// InternalVariableTypeSmall.GetMultiInstanceOffset writes out.
            /// </summary>
            [FieldOffset(12)]
            internal uint OffsetClassic;

            [FieldOffset(16)]
            internal uint OffsetRetain;

            [FieldOffset(20)]
            internal uint OffsetVolatile;
        }
    }
}
