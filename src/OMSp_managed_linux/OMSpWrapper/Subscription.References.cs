/*
 * Forwards queries and reference registration on a native subscription object to matching
 * __Internal entry points. Each call passes the object address shifted by __PointerAdjustment.
 * Managed ref arguments are pinned with fixed so the native side can write results straight into
 * the caller's variables, such as the cycle time, a new reference handle or the fields of an
 * existing reference. Each method returns the native long result unchanged.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    internal unsafe partial class Subscription
    {
        public long GetCycleTime(ref uint cycle_time)
        {
            // The pinned address is valid only inside this block, so the native call must not keep
            // it after returning.
            fixed (uint* __cycle_time = &cycle_time)
            {
                return __Internal.GetCycleTime((__Instance + __PointerAdjustment), __cycle_time);
            }
        }

        public long AddAttributeReference(ref uint subscriptionReferenceHandle, uint targetRID, uint targetAID, uint containerRID, byte triggerAndTransmitMode, ulong userID, uint crc)
        {
            fixed (uint* __handle = &subscriptionReferenceHandle)
            {
                return __Internal.AddAttributeReference((__Instance + __PointerAdjustment), __handle, targetRID, targetAID, containerRID, triggerAndTransmitMode, userID, crc);
            }
        }

        public long AddAttributeSubrangeReference(ref uint subscriptionReferenceHandle, uint targetRID, uint[] targetAddress, uint count, uint containerRID, byte triggerAndTransmitMode, ulong userID, uint crc)
        {
            fixed (uint* __handle = &subscriptionReferenceHandle)
            {
                // targetAddress is marshaled as a pointer to its first element, and count travels
                // separately, so count should not exceed targetAddress.Length.
                return __Internal.AddAttributeSubrangeReference((__Instance + __PointerAdjustment), __handle, targetRID, targetAddress, count, containerRID, triggerAndTransmitMode, userID, crc);
            }
        }

        public long GetAttributeSubrangeReference(uint subscriptionReferenceHandle, ref uint targetRID, uint** targetAddress, ref uint count, ref uint containerRID, byte* triggerAndTransmitMode, ref ulong userID, ref uint crc)
        {
            fixed (uint* __targetRID = &targetRID)
            fixed (uint* __count = &count)
            fixed (uint* __containerRID = &containerRID)
            fixed (ulong* __userID = &userID)
            fixed (uint* __crc = &crc)
            {
                // Only the ref arguments are pinned here; targetAddress and triggerAndTransmitMode
                // are raw pointers the caller must keep valid for the call.
                return __Internal.GetAttributeSubrangeReference((__Instance + __PointerAdjustment), subscriptionReferenceHandle, __targetRID, targetAddress, __count, __containerRID, triggerAndTransmitMode, __userID, __crc);
            }
        }

        public long UnlinkReceivedObjects(void** objectList, ref ushort storedObjectCount)
        {
            fixed (ushort* __count = &storedObjectCount)
            {
                return __Internal.UnlinkReceivedObjects((__Instance + __PointerAdjustment), objectList, __count);
            }
        }
    }
}
