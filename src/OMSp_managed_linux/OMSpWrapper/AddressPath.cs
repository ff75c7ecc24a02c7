/*
 * Mirrors a native variable address as a fixed 24-byte block: the object RID and CRC, then a
 * pointer to the LID path and the number of LIDs in it.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Address of a variable: object RID, CRC and LID path.
    /// </summary>
    internal unsafe struct AddressPath
    {
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint m_rid;

            [FieldOffset(4)]
            internal uint m_CRC;

            /// <summary>
            /// The path pointer at offset 8 and the count at 16 assume 8-byte pointers; the 4 bytes
            /// after the count pad the layout to 24.
            /// </summary>
            [FieldOffset(8)]
            internal global::System.IntPtr m_LIDPath;

            [FieldOffset(16)]
            internal uint m_LIDCount;
        }
    }
}
