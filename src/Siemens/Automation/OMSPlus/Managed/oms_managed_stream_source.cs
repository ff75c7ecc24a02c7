using System;
using System.Runtime.InteropServices;

namespace Siemens.Automation.OMSPlus.Managed
{
    public partial class StreamSource
    {
        /// <summary>
        /// Native side of GetLength: the overridable GetLength fills the length, which is written
        /// back through the pointer.
        /// </summary>
        private unsafe Int64 MyGetLengthHandler(uint* length)
        {
            UInt32 managedLength = *length;
            Error e = GetLength(ref managedLength);
            *length = managedLength;
            return e.CompleteCode;
        }

        /// <summary>
        /// Native side of Read: the overridable Read fills a managed array of the asked size, whose
        /// first count bytes are copied into the native buffer.
        /// </summary>
        private unsafe Int64 MyReadHandler(IntPtr buffer, uint* count)
        {
            byte[] dotNetBuffer = new byte[*count];
            UInt32 managedCount = *count;
            Error e = Read(dotNetBuffer, ref managedCount);
            managedCount = Math.Min(managedCount, (UInt32)dotNetBuffer.Length);
            Marshal.Copy(dotNetBuffer, 0, buffer, (int)managedCount);
            *count = managedCount;
            return e.CompleteCode;
        }
    }
}
