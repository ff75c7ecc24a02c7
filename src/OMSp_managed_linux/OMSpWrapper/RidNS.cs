/*
 * Pairs a RID with its namespace ID as one 8-byte native record, with the RID at offset 0 and the
 * namespace ID at offset 4.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// A RID with its namespace.
    /// </summary>
    internal unsafe struct RidNS
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint RID;

            [FieldOffset(4)]
            internal uint NamespaceID;
        }
    }
}
