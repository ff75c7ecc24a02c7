namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// A link whose targets are not all loaded: the link AID and the RIDs it names.
    /// </summary>
    internal unsafe struct IncompleteLink
    {
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint AIDLink;

            [FieldOffset(8)]
            internal global::System.IntPtr RIDList;

            [FieldOffset(16)]
            internal uint RIDListCount;
        }

        [SuppressUnmanagedCodeSecurity]
        [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="?DeleteIncompleteLinks@IncompleteLink@OMSpWrapper@@SAXPEAU12@@Z")]
        private static extern void __DeleteIncompleteLinks(global::System.IntPtr list);

        /// <summary>
        /// Frees a list returned by Object.GetIncompleteLinks.
        /// </summary>
        public static void DeleteIncompleteLinks(global::System.IntPtr list)
        {
            __DeleteIncompleteLinks(list);
        }
    }
}
