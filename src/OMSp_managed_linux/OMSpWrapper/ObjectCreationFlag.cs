/*
 * Keeps the flags for a new object in a 12-byte value laid out to match a native record, and hands
 * that record out through __Instance. Two one-byte flags sit at offsets 0 and 1, and two 32-bit
 * words sit at offsets 4 and 8; bytes 2 and 3 go unused. The bool properties read any nonzero byte
 * as true, and they store true as 1 and false as 0. The uint properties pass values through
 * unchanged.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Value-type copy of the flags a new object is created with.
    /// </summary>
    internal unsafe struct ObjectCreationFlag
    {
        [StructLayout(LayoutKind.Explicit, Size = 12)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal byte DontMakePersistent;

            [FieldOffset(1)]
            internal byte NativePlugged;

            [FieldOffset(4)]
            internal uint Reserved;

            [FieldOffset(8)]
            internal uint UserFlags;
        }

        private __Internal __instance;

        /// <summary>
        /// Returns a copy of the record, so changing the copy does not change this struct.
        /// </summary>
        internal __Internal __Instance => __instance;

        public bool DontMakePersistent
        {
            get
            {
                // A native byte of 2, for example, still reads as true here, but writing it back
                // through the setter stores 1.
                return __instance.DontMakePersistent != 0;
            }

            set
            {
                __instance.DontMakePersistent = (byte) (value ? 1 : 0);
            }
        }

        public bool NativePlugged
        {
            get
            {
                return __instance.NativePlugged != 0;
            }

            set
            {
                __instance.NativePlugged = (byte) (value ? 1 : 0);
            }
        }

        public uint Reserved
        {
            get
            {
                return __instance.Reserved;
            }

            set
            {
                __instance.Reserved = value;
            }
        }

        public uint UserFlags
        {
            get
            {
                return __instance.UserFlags;
            }

            set
            {
                __instance.UserFlags = value;
            }
        }
    }
}
