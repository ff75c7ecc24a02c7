namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Padding after a function block member, per section.
    /// </summary>
    internal unsafe struct FunctionBlockPadding
    {
        /// <summary>
        /// The record is 12 bytes, three uints in a row; InternalMemberCreation embeds it at offset
        /// 76.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 12)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint SizeClassic;

            [FieldOffset(4)]
            internal uint SizeRetain;

            [FieldOffset(8)]
            internal uint SizeVolatile;
        }
    }
}
