namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Padding after a member, in the classic and the optimized layout.
    /// </summary>
    internal unsafe struct SimplePadding
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint SizeClassic;

            [FieldOffset(4)]
            internal uint SizeNena;
        }
    }
}
