/*
 * Records a bool plain member's location as a byte offset plus a bit offset, alongside its access
 * value, section and TCom offset.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Offset record of a bool plain member.
    /// </summary>
    internal unsafe struct InternalOffsetInfoPlainMemberBool
    {
        /// <summary>
        /// Size 20 covers the two trailing bytes at 16 and 17 plus two padding bytes, which keeps
        /// the record a multiple of 4.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 20)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint Accessability;

            [FieldOffset(4)]
            internal uint Section;

            [FieldOffset(8)]
            internal uint TComOffset;

            /// <summary>
            /// Offset and BitOffset pair up the way GetPlainMemberOffset returns its offset and
            /// bitOffset.
            /// </summary>
            [FieldOffset(12)]
            internal uint Offset;

            [FieldOffset(16)]
            internal byte BitOffset;

            [FieldOffset(17)]
            internal byte TComBitOffset;
        }
    }
}
