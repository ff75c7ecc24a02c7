/*
 * Holds three 32-bit values, ParentRID, CompositionAID and Key, at offsets 0, 4 and 8 of a 12-byte
 * record laid out to match native code. The properties read and write the embedded record
 * directly, with no checks, and __Instance returns a copy of it. As a value type, each assignment
 * or argument copies all 12 bytes, so setting a property on a copy leaves the original unchanged.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Value-type copy of the native qualifier of a remote object: parent, composition and key.
    /// </summary>
    internal unsafe struct ObjectQualifier
    {
        [StructLayout(LayoutKind.Explicit, Size = 12)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint ParentRID;

            [FieldOffset(4)]
            internal uint CompositionAID;

            [FieldOffset(8)]
            internal uint Key;
        }

        private __Internal __instance;

        internal __Internal __Instance => __instance;

        public uint CompositionAID
        {
            get
            {
                return __instance.CompositionAID;
            }

            set
            {
                __instance.CompositionAID = value;
            }
        }

        public uint Key
        {
            get
            {
                return __instance.Key;
            }

            set
            {
                __instance.Key = value;
            }
        }

        public uint ParentRID
        {
            get
            {
                return __instance.ParentRID;
            }

            set
            {
                __instance.ParentRID = value;
            }
        }
    }
}
